using System;
using System.Collections.Generic;
using UnityEngine;

public class ColliderMissionParam
{
	public int missionID;
	public MissionUnlockType missionType;
}
