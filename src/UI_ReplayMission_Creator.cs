using System;
using System.Collections.Generic;
using UnityEngine;

public class UI_ReplayMission_Creator : MonoBehaviour
{
	public void UpdateState() { throw new System.NotImplementedException(); }
}
