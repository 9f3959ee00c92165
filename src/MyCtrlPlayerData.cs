using UnityEngine;

/// <summary>
/// What the player controller keeps: its state machine, timers, equipment bonuses and the steps of
/// getting on and off the horse.
/// </summary>
public class MyCtrlPlayerData
{
	public MyCtrlPlayerData(Player player, Player horse)
	{
		m_dPropertyAdd = new PropertyAdd();
		m_tHorseTimeCtrl = new HorseTimeCtrl();
		m_tTimeAimLoseTime = new FlexibleTimeRegulator();
		m_tTimeRegulator = new FlexibleTimeRegulator();
		m_tTimeUpdateShootPos = new FlexibleTimeRegulator();
		m_tTimeUpdateShootPos.ResetPeriodTime(2f);
		m_tTimeHurtSound = new FlexibleTimeRegulator();
		m_tTimeHurtSound.ResetPeriodTime(2f);
		m_tTimeWeapon = new FlexibleTimeRegulator();
	}
	public MyCtrlPlayerStates.GetOffHorseStates currentGetOffHorseStates;
	public MyCtrlPlayerStates.GetOnHorseStates currentGetOnHorseStates;
	public GetOnHorseType m_dHorseOnType;
	public PropertyAdd m_dPropertyAdd;
	public StateMachine<MyCtrlPlayer> m_pStateMachine;
	public HorseTimeCtrl m_tHorseTimeCtrl;
	public FlexibleTimeRegulator m_tTimeAimLoseTime;
	public FlexibleTimeRegulator m_tTimeRegulator;
	public FlexibleTimeRegulator m_tTimeUpdateShootPos;
	public FlexibleTimeRegulator m_tTimeHurtSound;
	// The wait after a shot, a knife attack or the start of a reload.
	public FlexibleTimeRegulator m_tTimeWeapon;
	public bool isReloading;
	// The hand the next shot of a double gun comes from.
	public bool isRightShoot = true;
}
