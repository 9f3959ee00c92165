using System;
using System.Collections.Generic;
using UnityEngine;

public enum MissionRelateWindows
{
	MissionAccept,
	MissionFailed_Retry,
	MissionFailed_RetryContinue,
	MissionGiveUp,
	MissionSuccess,
}
