/*
 * Holds MoveType, which is reached as CommonMoveStates.MoveType.
 */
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
