using UnityEngine;

/// <summary>
/// The player's states: on foot, getting on the horse, riding, getting off, dying and recovering;
/// the global state takes the messages of death, the horse's death and recovery.
/// </summary>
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
		private static GlobalPlayerState instance = new GlobalPlayerState();
		public static MyCtrlPlayerStates.GlobalPlayerState Instance { get { return instance; } }

		public override bool OnMessage(MyCtrlPlayer owner, Telegram msg)
		{
			switch(msg.Msg)
			{
				case FSMMessageType.MyCtrl_ReadyToDie:
					if(owner.GetFSM().GetCurrentState() != PlayerDyingState.Instance)
					{
						owner.GetFSM().ChangeState(PlayerDyingState.Instance);
					}
					return true;
				case FSMMessageType.MyCtrl_HorseDead:
					// GameCtrl.MyHorseDie has put a rider on his feet.
					if(owner.GetFSM().GetCurrentState() != PlayerDyingState.Instance)
					{
						owner.GetFSM().ChangeState(PlayerOnFootState.Instance);
					}
					return true;
				case FSMMessageType.MyCtrl_RecoverSuccess:
					if(owner.GetFSM().GetCurrentState() == PlayerDyingState.Instance)
					{
						owner.GetFSM().ChangeState(PlayerRecoverState.Instance);
					}
					return true;
			}
			return false;
		}
	}

	/// <summary>
	/// The gun in hand: auto-aim follows the camera, shoot fires a round of the magazine after the
	/// gun's shot wait, reload fills the magazine after the gun's reload time. The knife in hand: a tap stabs ahead, a held button swings around.
	/// </summary>
	static void UpdateWeapon(MyCtrlPlayer owner)
	{
		MyCtrlPlayerData data = owner.m_dMyCtrlPlayerData;
		bool clicked = InputPool.buttonShootClicked;
		InputPool.buttonShootClicked = false;
		if(!MyPlayerLoader.GetMyPlayerRealtimeData().isUsingGun)
		{
			if((clicked || InputPool.buttonShootPressing) && data.m_tTimeWeapon.IsTimeEnd())
			{
				data.m_tTimeWeapon.ResetPeriodTime(ParamData.knifeAttackTime);
				if(InputPool.buttonShootPressing)
				{
					owner.MyKnifeHitRange(owner.GetPosition());
				}
				else
				{
					owner.MyKnifeHitFront(owner.GetPosition());
				}
			}
			return;
		}
		owner.UpdateAimTarget();
		if(InputPool.buttonBulletsReload)
		{
			InputPool.buttonBulletsReload = false;
			if(!data.isReloading && owner.ctrlPlayer.CanReloadBullets())
			{
				data.isReloading = true;
				data.m_tTimeWeapon.ResetPeriodTime(owner.GetReloadTime());
			}
		}
		if(!data.m_tTimeWeapon.IsTimeEnd())
		{
			return;
		}
		if(data.isReloading)
		{
			data.isReloading = false;
			owner.ctrlPlayer.ReloadBullets();
			UI_Manage.GetInstance().uiPlayingUICreator.CheckShootAndReloadButton();
		}
		if((clicked || InputPool.buttonShootPressing) && owner.ctrlPlayer.ShootBullet())
		{
			data.m_tTimeWeapon.ResetPeriodTime(owner.GetShootWaitTime());
			owner.MyGunShootHit(owner.GetPosition(), data.isRightShoot);
			data.isRightShoot = !data.isRightShoot;
			UI_Manage.GetInstance().uiPlayingUICreator.CheckShootAndReloadButton();
		}
	}

	/// <summary>
	/// Walks by the joystick and uses the weapon; the horse button calls the horse and mounts it.
	/// </summary>
	public class PlayerOnFootState : State<MyCtrlPlayer>
	{
		private static PlayerOnFootState instance = new PlayerOnFootState();
		public static PlayerOnFootState Instance { get { return instance; } }

		public override void Enter(MyCtrlPlayer owner)
		{
			owner.ctrlPlayer.SetCurrentMoveStates(CommonMoveStates.MoveType.RockCtrl);
		}

		public override void Execute(MyCtrlPlayer owner)
		{
			if(InputPool.buttonOnHorse)
			{
				InputPool.buttonOnHorse = false;
				string reason = string.Empty;
				if(owner.CanRideHorse(ref reason))
				{
					owner.GetFSM().ChangeState(PlayerGetOnHorseState.Instance);
					return;
				}
				UI_Manage.GetInstance().uiCommon.uiWordHints.PlayDisappearAni(reason);
			}
			UpdateWeapon(owner);
		}
	}

	public class PlayerGetOnHorseState : State<MyCtrlPlayer>
	{
		private static PlayerGetOnHorseState instance = new PlayerGetOnHorseState();
		public static PlayerGetOnHorseState Instance { get { return instance; } }

		public override void Enter(MyCtrlPlayer owner)
		{
			owner.m_dMyCtrlPlayerData.currentGetOnHorseStates = GetOnHorseStates.Null;
		}

		public override void Execute(MyCtrlPlayer owner)
		{
			if(owner.GetOnHorse())
			{
				owner.GetFSM().ChangeState(PlayerOnHorseState.Instance);
			}
		}
	}

	/// <summary>
	/// Rides by the joystick, turning and stopping with the horse's clips, and shoots from the
	/// saddle; the horse button gets off.
	/// </summary>
	public class PlayerOnHorseState : State<MyCtrlPlayer>
	{
		private static PlayerOnHorseState instance = new PlayerOnHorseState();
		public static PlayerOnHorseState Instance { get { return instance; } }

		public override void Enter(MyCtrlPlayer owner)
		{
			InputPool.isTouchRockEnd = false;
		}

		public override void Execute(MyCtrlPlayer owner)
		{
			if(InputPool.buttonOnHorse)
			{
				InputPool.buttonOnHorse = false;
				owner.GetFSM().ChangeState(PlayerGetOffHorseState.Instance);
				return;
			}
			bool withGun = MyPlayerLoader.GetMyPlayerRealtimeData().isUsingGun;
			owner.PlayPlayHorseTurnAni(withGun);
			if(InputPool.isTouchRockEnd)
			{
				InputPool.isTouchRockEnd = false;
				if(!withGun && !owner.IsHorsePlayingTurning())
				{
					owner.PlayStopAnimationNoGun();
				}
			}
			if(withGun)
			{
				UpdateWeapon(owner);
			}
		}
	}

	public class PlayerGetOffHorseState : State<MyCtrlPlayer>
	{
		private static PlayerGetOffHorseState instance = new PlayerGetOffHorseState();
		public static PlayerGetOffHorseState Instance { get { return instance; } }

		public override void Enter(MyCtrlPlayer owner)
		{
			owner.m_dMyCtrlPlayerData.currentGetOffHorseStates = GetOffHorseStates.Null;
		}

		public override void Execute(MyCtrlPlayer owner)
		{
			if(owner.GetOffHorse(true))
			{
				owner.GetFSM().ChangeState(PlayerOnFootState.Instance);
			}
		}
	}

	/// <summary>
	/// Falls and lies still; once the clip ends the mission-failed window asks for a retry or a
	/// continue, or, out of a mission, the died-recover window.
	/// </summary>
	public class PlayerDyingState : State<MyCtrlPlayer>
	{
		private static PlayerDyingState instance = new PlayerDyingState();
		public static PlayerDyingState Instance { get { return instance; } }
		private bool shown;

		public override void Enter(MyCtrlPlayer owner)
		{
			shown = false;
			owner.ctrlPlayer.SetCurrentMoveStates(CommonMoveStates.MoveType.Idle);
			owner.myHorse.SetCurrentMoveStates(CommonMoveStates.MoveType.Idle);
			owner.SetAimState(MyCtrlPlayer.AimTargetState.Nobody, null);
			owner.PlayReadyToDie_Player();
		}

		public override void Execute(MyCtrlPlayer owner)
		{
			if(shown || !owner.IsPlayReadyToDieFinish_Player(1f))
			{
				return;
			}
			shown = true;
			if(MissionCtrl.IsInMission())
			{
				MissionUnlockType type = GameDataSave.ReceivedCurMissionMain ? MissionUnlockType.Main : MissionUnlockType.Branch;
				int id = type == MissionUnlockType.Main ? GameDataSave.MissionMainID : GameDataSave.MissionBranchID;
				UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_MissionRelate_Show,
					new UIMissionRelatePara(MissionRelateWindows.MissionFailed_RetryContinue, UIWindows.PlayingUI, type, id));
			}
			else
			{
				UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_DiedRecover_Show, UIWindows.PlayingUI);
			}
		}
	}

	/// <summary>
	/// Gets up (off the horse if he fell from it) and goes on on foot.
	/// </summary>
	public class PlayerRecoverState : State<MyCtrlPlayer>
	{
		private static PlayerRecoverState instance = new PlayerRecoverState();
		public static PlayerRecoverState Instance { get { return instance; } }

		public override void Enter(MyCtrlPlayer owner)
		{
			if(GameCtrl.GetInstance().GetIsOnHorse())
			{
				owner.SetPlayerOffHorse();
				GameCtrl.GetInstance().SetIsOnHorse(false);
			}
			owner.PlayRecoverAni_Player();
		}

		public override void Execute(MyCtrlPlayer owner)
		{
			if(owner.ctrlPlayer.animationCtrl.IsAnimationFinish(AnimationType.bothHandsIdle_01_ForTransition, 1f))
			{
				owner.GetFSM().ChangeState(PlayerOnFootState.Instance);
			}
		}
	}
}
