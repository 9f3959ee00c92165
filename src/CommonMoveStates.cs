using System;
using System.Collections.Generic;
using UnityEngine;

public static class CommonMoveStates
{
	public enum MoveType
	{
		Null,
		ArriveBackNoNav,
		ArriveNoNav,
		Idle,
		RockCtrl,
	}
}
