using System;
using System.Collections.Generic;
using UnityEngine;

public class MyCtrlPlayerData
{
	public MyCtrlPlayerData(Player player, Player horse) { throw new System.NotImplementedException(); }
	public MyCtrlPlayerStates.GetOffHorseStates currentGetOffHorseStates;
	public MyCtrlPlayerStates.GetOnHorseStates currentGetOnHorseStates;
	public GetOnHorseType m_dHorseOnType;
	public PropertyAdd m_dPropertyAdd;
	public StateMachine<MyCtrlPlayer> m_pStateMachine;
	public HorseTimeCtrl m_tHorseTimeCtrl;
	public FlexibleTimeRegulator m_tTimeAimLoseTime;
	public FlexibleTimeRegulator m_tTimeRegulator;
	public FlexibleTimeRegulator m_tTimeUpdateShootPos;
}
