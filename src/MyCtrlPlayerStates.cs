using System;
using System.Collections.Generic;
using UnityEngine;

public static class MyCtrlPlayerStates
{
	public enum GetOffHorseStates
	{
		Null,
		Finished,
		PlayingGetOffAnimation,
	}
	public enum GetOnHorseStates
	{
		Null,
		Finished,
		GetOnDirectInit,
		GetOnFromBackOutInit,
		PlayerAdjustPos,
		PlayingGetOnHorse,
		ReadyGetOnHorse,
	}
	public class GlobalPlayerState : State<MyCtrlPlayer>
	{
		public static MyCtrlPlayerStates.GlobalPlayerState Instance { get { throw new System.NotImplementedException(); } }
	}
}
