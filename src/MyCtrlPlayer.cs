/*
 * Controls the locally played rider and the horse, pairing their animations and moving the rider's
 * Root between horse anchor transforms when mounting, dismounting and turning. The constructor
 * builds MyCtrlPlayerData with a state machine that MyUpdate ticks each frame and HandleMessage
 * forwards telegrams to. GetOnHorse and GetOffHorse are step machines that keep their progress in
 * MyCtrlPlayerData and are called repeatedly until they return true. Gun raycasts and knife sweeps
 * are turned into damage by GetHitBlood, and they update mission statistics, kill handling and
 * effects. Position, rotation and heading queries go to the horse or the rider depending on
 * GameCtrl's on-horse flag, and the Init/Recover pairs set up and undo the shooting practice,
 * quick draw, horse ride and dart modes.
 */
using UnityEngine;
using System.Collections.Generic;

public class MyCtrlPlayer : BaseEntity
{

#region 	Var Def

/// <summary>
/// The rider. Rider animations, its weapons and the reparenting of its Root all go through this
/// reference.
/// </summary>
public Player ctrlPlayer;
/// <summary>
/// The horse. ChangeMyHorse keeps this Player object and swaps only the model under it, so this
/// reference stays the same for the whole lifetime.
/// </summary>
public Player myHorse;

/// <summary>
/// Holds the state machine, the timers, the property bonuses and the get-on and get-off sub-states.
/// The constructor creates it, and every other method reads it without a null check, so no method
/// may run before construction.
/// </summary>
public MyCtrlPlayerData m_dMyCtrlPlayerData = null;	

#endregion

#region 	Auto Aiming
/// <summary>
/// Nobody means there is no target. Aiming_Focus keeps a target that the camera can follow when it
/// is forced. Aiming_NotFocus keeps the target while the camera is being dragged and clears the
/// camera follow.
/// </summary>
public enum AimTargetState
{
	Nobody,
	Aiming_Focus,
	Aiming_NotFocus
};

[HideInInspector]
public AimTargetState aimTargetState = AimTargetState.Nobody;
/// <summary>
/// Holds the UpperArm transform of the enemy picked by UpdateAimTarget. MyGunShootHit aims its
/// fallback ray at this position when the straight shot hits nothing it can resolve.
/// </summary>
[HideInInspector]
public Transform AimTargetPlayer = null;
/// <summary>
/// SetAimState sets this only in the Aiming_Focus state when forceTarget is true. The Nobody and
/// Aiming_NotFocus states clear it.
/// </summary>
[HideInInspector]
public Transform AimTargetForCamera = null;

#endregion
	
#region 	Play Player Animation

/// <summary>
/// Remembers which death clip PlayReadyToDie_Player chose, so that IsPlayReadyToDieFinish_Player
/// asks about the same clip. PlayReadyToDie_Player must therefore be called first.
/// </summary>
private AnimationType 		PlayerDieAni;

/// <summary>
/// Crossfade time used by every turn clip that PlayPlayHorseTurnAni starts.
/// </summary>
private float crossTime = 0.4f;

#endregion

#region 	Method

/// <summary>
/// The order of steps matters. The data object must exist before the state machine is stored in it.
/// Current and previous state are both set to initState, so a revert right after start stays in
/// initState. Enter of initState runs before the global state is assigned. After that, both bodies
/// are initialised with their base types.
/// </summary>
public MyCtrlPlayer(Player player,Player horse,State<MyCtrlPlayer> initState)
{
	ctrlPlayer = player;
	myHorse = horse;
	m_dMyCtrlPlayerData = new MyCtrlPlayerData(player,horse);
	m_dMyCtrlPlayerData.m_pStateMachine = new StateMachine<MyCtrlPlayer>(this);
	m_dMyCtrlPlayerData.m_pStateMachine.SetCurrentState(initState);
	m_dMyCtrlPlayerData.m_pStateMachine.SetPreviousState(initState);
	m_dMyCtrlPlayerData.m_pStateMachine.GetCurrentState().Enter(this);
	m_dMyCtrlPlayerData.m_pStateMachine.SetGlobalState(MyCtrlPlayerStates.GlobalPlayerState.Instance);
	
	player.InitPlayer(PlayerBaseType.Cowboy);
	horse.InitPlayer(PlayerBaseType.Horse);
}

/// <summary>
/// Runs once per frame. It refreshes the shooting positions around the current body (the horse when
/// mounted), ticks the state machine, and then advances the horse time controller by
/// GameCtrl.updateTime.
/// </summary>
public void MyUpdate()
{
	if(m_dMyCtrlPlayerData.m_tTimeUpdateShootPos.IsTimeEnd()
		&& ShootPosCtrl.GetInstance() != null)
	{
		// The timer is reset before the refresh so the next one comes 2 seconds later. If
		// ShootPosCtrl has no instance, the timer stays ended, so the refresh is tried again on
		// every frame until an instance appears.
		m_dMyCtrlPlayerData.m_tTimeUpdateShootPos.ResetPeriodTime(2f);
		ShootPosCtrl.GetInstance().UpdateCanShootPos(GetPosition());
	}
	
	if(m_dMyCtrlPlayerData.m_pStateMachine != null)
	{
		m_dMyCtrlPlayerData.m_pStateMachine.Update();
	}
	
	m_dMyCtrlPlayerData.m_tHorseTimeCtrl.MyUpdate(GameCtrlData.updateTime);
}

public StateMachine<MyCtrlPlayer> GetFSM()
{
	return m_dMyCtrlPlayerData.m_pStateMachine;
}

/// <summary>
/// Returns whatever the state machine reports for the telegram. Without a state machine the message
/// is reported as unhandled with false.
/// </summary>
public override bool HandleMessage (Telegram msg)
{
	if(m_dMyCtrlPlayerData.m_pStateMachine != null)
	{
		return m_dMyCtrlPlayerData.m_pStateMachine.HandleMessage(msg);
	}
	return false;
}

#region 	Ride Horse

/// <summary>
/// Starts the matching rider and horse mount clips together and snaps the rider's Root onto the
/// horse anchor for that side, with zero local offset and rotation, so the clip plays relative to
/// the horse. OutFromBack uses the left-side clips and anchor. A type with no case does nothing.
/// </summary>
public void PlayGetOnHorseAnmation(GetOnHorseType getOnHorseType)
{
	switch(getOnHorseType)
	{
		case GetOnHorseType.OutFromBack:
		case GetOnHorseType.Horseleft:
			ctrlPlayer.animationCtrl.PlayAnimation(1f,0,AnimationType.horseTakeOn_left,true);
			myHorse.animationCtrl.PlayAnimation(1f,AnimationType.horseTakeOn_left_horse,true);
			ctrlPlayer.Root.parent = myHorse.TakeOnLeftHorse;
			ctrlPlayer.Root.localPosition = Vector3.zero;
			ctrlPlayer.Root.localRotation = Quaternion.identity;
			break;
		case GetOnHorseType.HorseRight:
			ctrlPlayer.animationCtrl.PlayAnimation(1f,0,AnimationType.horseTakeOn_right,true);
			myHorse.animationCtrl.PlayAnimation(1f,AnimationType.horseTakeOn_right_horse,true);
			ctrlPlayer.Root.parent = myHorse.TakeOnRightHorse;
			ctrlPlayer.Root.localPosition = Vector3.zero;
			ctrlPlayer.Root.localRotation = Quaternion.identity;
			break;
		case GetOnHorseType.HorseBack:
			ctrlPlayer.animationCtrl.PlayAnimation(1f,0,AnimationType.horseTakeOn_back,true);
			myHorse.animationCtrl.PlayAnimation(1f,AnimationType.horseTakeOn_back_horse,true);
			ctrlPlayer.Root.parent = myHorse.TakeOnBackHorse;
			ctrlPlayer.Root.localPosition = Vector3.zero;
			ctrlPlayer.Root.localRotation = Quaternion.identity;
			break;
	}
}

/// <summary>
/// Checks only the rider's clip and passes time straight to IsAnimationFinish. OutFromBack is
/// checked against the left clip, matching PlayGetOnHorseAnmation. A type with no case returns
/// true, so a caller that is polling never stalls.
/// </summary>
public bool GetOnHorseAnmationFinished(float time,GetOnHorseType getOnHorseType)
{
	switch(getOnHorseType)
	{
		case GetOnHorseType.OutFromBack:
		case GetOnHorseType.Horseleft:
			return 	ctrlPlayer.animationCtrl.IsAnimationFinish(AnimationType.horseTakeOn_left,time);
		case GetOnHorseType.HorseRight:
			return 	ctrlPlayer.animationCtrl.IsAnimationFinish(AnimationType.horseTakeOn_right,time);
		case GetOnHorseType.HorseBack:
			return 	ctrlPlayer.animationCtrl.IsAnimationFinish(AnimationType.horseTakeOn_back,time);
	}
	return 	true;
}

/// <summary>
/// Has no HorseBack case, so that type plays nothing. For the left or right side the horse plays
/// its dismount clip and then crossfades over 0.4 into IdleForTransition_horse. The rider's Root is
/// parked on the take-off anchor for that side.
/// </summary>
public void PlayGetOffHorseAnmation(GetOnHorseType getOnHorseType)
{
	switch(getOnHorseType)
	{
		case GetOnHorseType.OutFromBack:
		case GetOnHorseType.Horseleft:
			ctrlPlayer.animationCtrl.PlayAnimation(1f,0,AnimationType.horseTakeOff_left,true);
			myHorse.animationCtrl.PlayAnimation(1f,0f,AnimationType.horseTakeOff_left_horse,true);
			myHorse.animationCtrl.PlayAnimation(1f,0.4f,AnimationType.IdleForTransition_horse,true);
			ctrlPlayer.Root.parent = myHorse.TakeOffLeftHorse;
			ctrlPlayer.Root.localPosition = Vector3.zero;
			ctrlPlayer.Root.localRotation = Quaternion.identity;
			break;
		case GetOnHorseType.HorseRight:
			ctrlPlayer.animationCtrl.PlayAnimation(1f,0,AnimationType.horseTakeOff_right,true);
			myHorse.animationCtrl.PlayAnimation(1f,0f,AnimationType.horseTakeOff_right_horse,true);
			myHorse.animationCtrl.PlayAnimation(1f,0.4f,AnimationType.IdleForTransition_horse,true);
			ctrlPlayer.Root.parent = myHorse.TakeOffRightHorse;
			ctrlPlayer.Root.localPosition = Vector3.zero;
			ctrlPlayer.Root.localRotation = Quaternion.identity;
			break;
	}
}

/// <summary>
/// HorseBack and any other type without a clip return true at once. JudgePlayerGetOffHorseType only
/// ever yields Horseleft or HorseRight, so through GetOffHorse the clip check always applies.
/// </summary>
public bool GetOffHorseAnmationFinished(float time,GetOnHorseType getOnHorseType)
{
	switch(getOnHorseType)
	{
		case GetOnHorseType.OutFromBack:
		case GetOnHorseType.Horseleft:
			return 	ctrlPlayer.animationCtrl.IsAnimationFinish(AnimationType.horseTakeOff_left,time);
		case GetOnHorseType.HorseRight:
			return 	ctrlPlayer.animationCtrl.IsAnimationFinish(AnimationType.horseTakeOff_right,time);
	}
	return 	true;
}

			
/// <summary>
/// Chooses turn clips from the horse's rotate angle. While moving, it compares the angle against
/// the running threshold and uses head-turn clips; while standing, it uses the not-running
/// threshold and idle-turn clips. An angle below minus the threshold turns left, above plus the
/// threshold turns right, and anything in between starts nothing. A clip that is already playing is
/// not restarted. The rider joins only when withGun is false, and then the bridle is attached to
/// the hand on the turning side.
/// </summary>
public void PlayPlayHorseTurnAni(bool withGun)
{
	AnimationType ani_horse = myHorse.animationCtrl.GetCurrentAnimationTypeLayer1();
	AnimationType ani_player = ctrlPlayer.animationCtrl.GetCurrentAnimationTypeLayer1();
	
	// 动画播放
	if(myHorse.HorseNeedPlayRotateAni())
	{
		if(myHorse.IsMoving())
		{
			float angle_horse = myHorse.GetHorseAniRotateAngle();
			if( angle_horse < - ParamData.ShouldRotateAngleRunning )
			{
				if(ani_horse != AnimationType.horseTurnLeftHead_horse)
				{
					myHorse.animationCtrl.PlayAnimation(1f,crossTime,AnimationType.horseTurnLeftHead_horse,false);
				}
				if(!withGun && ani_player != AnimationType.horseTurnLeft)
				{
					ctrlPlayer.animationCtrl.PlayAnimation(1,crossTime,AnimationType.horseTurnLeft,false);
					myHorse.bridgeRenderer.SetTransform(ctrlPlayer.LHandBride,myHorse.LBrideTransform);
				}	
			}
			else if( angle_horse > ParamData.ShouldRotateAngleRunning)
			{
				if(ani_horse != AnimationType.horseTurnRightHead_horse)
				{
					myHorse.animationCtrl.PlayAnimation(1f,crossTime,AnimationType.horseTurnRightHead_horse,false);
				}
				if(!withGun && ani_player != AnimationType.horseTurnRight)
				{
					ctrlPlayer.animationCtrl.PlayAnimation(1,crossTime,AnimationType.horseTurnRight,false);
					myHorse.bridgeRenderer.SetTransform(ctrlPlayer.RHandBride,myHorse.RBrideTransform);
				}
			}		
		}
		else
		{
			float angle_horse = myHorse.GetHorseAniRotateAngle();
			if( angle_horse < - ParamData.ShouldRotateAngleNotRun )
			{
				if(ani_horse != AnimationType.horseTurnLeft_horse_idle)
				{
					myHorse.animationCtrl.PlayAnimation(1f,crossTime,AnimationType.horseTurnLeft_horse_idle,false);
				}
				if(!withGun && ani_player != AnimationType.horseTurnLeft_idle)
				{
					ctrlPlayer.animationCtrl.PlayAnimation(1,crossTime,AnimationType.horseTurnLeft_idle,false);
					myHorse.bridgeRenderer.SetTransform(ctrlPlayer.LHandBride,myHorse.LBrideTransform);
				}
			}
			else if( angle_horse > ParamData.ShouldRotateAngleNotRun)
			{
				if(ani_horse != AnimationType.horseTurnRight_horse_idle)
				{
					myHorse.animationCtrl.PlayAnimation(1f,crossTime,AnimationType.horseTurnRight_horse_idle,false);
				}
				if(!withGun && ani_player != AnimationType.horseTurnRight_idle)
				{
					ctrlPlayer.animationCtrl.PlayAnimation(1,crossTime,AnimationType.horseTurnRight_idle,false);
					myHorse.bridgeRenderer.SetTransform(ctrlPlayer.RHandBride,myHorse.RBrideTransform);
				}
			}
		}
	}
	else
	{
		// Turning is no longer needed but the horse is still on a head-turn clip. It goes back to
		// the head idle transition once it is moving or the clip reaches 0.9. Before that, the
		// clip keeps playing.
		if(ani_horse == AnimationType.horseTurnLeftHead_horse 
		   || ani_horse == AnimationType.horseTurnRightHead_horse)
		{
			if(myHorse.IsMoving() || myHorse.animationCtrl.IsAnimationFinish(ani_horse,0.9f))
			{
				myHorse.animationCtrl.PlayAnimation(1f,AnimationType.IdleForTransitionHead_horse,false);
				if(!withGun)
				{
					ctrlPlayer.animationCtrl.PlayAnimation(1f,AnimationType.horseIdleForTransition,false);
				}
			}
		}
		else if(ani_horse == AnimationType.horseTurnLeft_horse_idle 
		        || ani_horse == AnimationType.horseTurnRight_horse_idle)
		{
			// Same check for the standing turn clips, with a 0.4 crossfade so the horse and, when
			// it has no gun, the rider ease back into the transition idle.
			if(myHorse.IsMoving() || myHorse.animationCtrl.IsAnimationFinish(ani_horse,0.9f))
			{
				myHorse.animationCtrl.PlayAnimation(1f,0.4f,AnimationType.IdleForTransition_horse,true);
				if(!withGun)
				{
					ctrlPlayer.animationCtrl.PlayAnimation(1f,0.4f,AnimationType.horseIdleForTransition,false);
				}
			}
		}
		else if(ani_player == AnimationType.horseTurnLeft 
		        || ani_player == AnimationType.horseTurnRight
		        || ani_player == AnimationType.horseTurnLeft_idle
		        || ani_player == AnimationType.horseTurnRight_idle)
		{
			// The horse is already off its turn clips but the rider is still in a turn pose, so
			// only the rider is eased back into the transition idle, over 0.5.
			if(!withGun)
			{
				ctrlPlayer.animationCtrl.PlayAnimation(1f,0.5f,AnimationType.horseIdleForTransition,false);
			}
		}
	}
}

/// <summary>
/// Plays the stop sound and starts the speed-down clips on both bodies. IsHorseSpeedFinished then
/// polls only the horse's clip.
/// </summary>
public void PlayStopAnimationNoGun()
{
	AudioController.GetInstance().PlaySound(AudioName.horse_stop,1f);
	myHorse.animationCtrl.PlayAnimation(1f,AnimationType.horseSpeedDown_horse,true);
	ctrlPlayer.animationCtrl.PlayAnimation(1f,AnimationType.horseSpeedDown,true);
}

public bool IsHorseSpeedFinished(float time)
{
	return myHorse.animationCtrl.IsAnimationFinish(AnimationType.horseSpeedDown_horse,time);
}

/// <summary>
/// Starts the second riding idle on both bodies. IsIdleFinished treats the horse clip reaching 0.9
/// as the end.
/// </summary>
public void PlayPlayHorseIdle()
{
	ctrlPlayer.animationCtrl.PlayAnimation(1f,AnimationType.horseRideIdle02,true);
	myHorse.animationCtrl.PlayAnimation(1f,AnimationType.horseRideIdle02_horse,true);
}

public bool IsIdleFinished()
{
	if(myHorse.animationCtrl.IsAnimationFinish(AnimationType.horseRideIdle02_horse,0.9f))
	{
		return 	true;
	}
	return false;
}

// Horse can stop when played the horse turn animation
public bool IsHorsePlayingTurning()
{
	// The check on the second condition is true whenever IdleForTransition_horse reports that it
	// has not reached 0.9. The turn-ending branches of PlayPlayHorseTurnAni start that clip, so
	// its blend-out counts as turning too.
	AnimationType ani = myHorse.animationCtrl.GetCurrentAnimationTypeLayer1();
	bool turning = ani == AnimationType.horseTurnLeft_horse_idle 
					|| ani == AnimationType.horseTurnRight_horse_idle;
	bool turning2 = !myHorse.animationCtrl.IsAnimationFinish(AnimationType.IdleForTransition_horse,0.9f);
	return turning || turning2;
}

#endregion

/// <summary>
/// When mounted, the horse-fall death plays with no crossfade. On foot, die01 plays with a 0.5
/// crossfade. The clip that was chosen is stored for the finish query.
/// </summary>
public void PlayReadyToDie_Player()
{
	if(GameCtrl.GetInstance().GetIsOnHorse())
	{
		PlayerDieAni =  AnimationType.horseFallDie;
		ctrlPlayer.animationCtrl.PlayAnimation(1f,0f,PlayerDieAni,1f,true);
	}
	else
	{
		PlayerDieAni =  AnimationType.die01;
		ctrlPlayer.animationCtrl.PlayAnimation(1f,0.5f,PlayerDieAni,1f,true);
	}
}

public bool IsPlayReadyToDieFinish_Player(float time)
{
	return ctrlPlayer.animationCtrl.IsAnimationFinish(PlayerDieAni,time);
}

public void PlayRecoverAni_Player()
{
	ctrlPlayer.animationCtrl.PlayAnimation(1f,0,AnimationType.Idle_01,true);
	ctrlPlayer.animationCtrl.PlayAnimation(1f,0f,AnimationType.bothHandsIdle_01_ForTransition,true);
}

/// <summary>
/// Scales the owned gun level's reload_time by the animation constant for its gun type. For
/// example, a reload_time of 2 on a long gun gives 2 × AnimationCtrl.longGunReloadTime. A gun type
/// with no case, such as the knife, returns 0.
/// </summary>
public float GetReloadTime()
{
	GunOriData data = GunLoader.GetOwnedGunLevelData(MyPlayerLoader.GetMyPlayerRealtimeData().gun_kind_ID);
	float res = 0;
	switch((GunType)data.gun_type)
	{
		case GunType.DoubleGun:
			res = data.reload_time * AnimationCtrl.bothHandReloadTime;
			break;
		case GunType.RightGun:
			res = data.reload_time * AnimationCtrl.rightHandReloadTime;
			break;
		case GunType.LongGunShotgun:
		case GunType.LongGunRilfe:
			res = data.reload_time * AnimationCtrl.longGunReloadTime;
			break;
	}
	return res;
}

public float GetShootWaitTime()
{
	GunOriData data = GunLoader.GetOwnedGunLevelData(MyPlayerLoader.GetMyPlayerRealtimeData().gun_kind_ID);
	return data.shoot_time;
}

/// <summary>
/// Writes the new blood value into the realtime data first, then refreshes the blood HUD and the
/// low-blood hints so they show the new value.
/// </summary>
public void UpdateMyBlood(int blood)
{
	MyPlayerLoader.GetMyPlayerRealtimeData().current_blood = blood;
	UI_Manage.GetInstance().uiCommon.uiBackMoneyBlood.UpdateBlood();
	UI_Manage.GetInstance().uiPlayingUICreator.CheckBloodHints();
}

/// <summary>
/// Defence lowers damage in proportion but never below 1. With defence 0.25, a hit of 10 becomes
/// (int)7.5 = 7; with defence 0.95 it becomes 0 and is raised to 1. The clamp keeps blood between 0
/// and its current value, so a negative subBlood cannot heal. ReadyToDie is sent to this entity
/// itself on every hit that leaves blood at 0, including hits that land after blood has already
/// reached 0.
/// </summary>
public void SubPlayerBlood(int subBlood,Vector3 ememyPos)
{
	if(m_dMyCtrlPlayerData.m_dPropertyAdd.defence > float.Epsilon)
	{
		subBlood = Mathf.Max(1,(int)(subBlood * (1 - m_dMyCtrlPlayerData.m_dPropertyAdd.defence)));
	}
	MissionCtrl.GetInstance().m_dMissionSpecialData.SetPlayerBeHit(true);
	int current_blood = MyPlayerLoader.GetMyPlayerRealtimeData().current_blood;
	current_blood = Mathf.Clamp(current_blood - subBlood,0,current_blood);
	UpdateMyBlood(current_blood);
	UI_Manage.GetInstance().uiPlayingUISubBloods.ShowMyBloodSub(-subBlood);
	PlaySubBloodEffect(ememyPos,GetPosition(),GameCtrl.GetInstance().cameraCtrl.GetPosition());

	if(current_blood <= 0)
	{
		MessageDispatcher.Instance.DispatchMsg(ID(), ID(), FSMMessageType.MyCtrl_ReadyToDie);
	}
}

/// <summary>
/// Picks a screen-edge blood overlay from the angle between the camera-to-player direction and the
/// player-to-enemy direction, with all three points flattened onto XZ. Angles from -45 to 45 show
/// the top overlay (the bounds themselves included, because that check comes first). -45 to -135
/// shows the left overlay and 45 to 135 the right one. Anything beyond ±135 shows the bottom
/// overlay.
/// </summary>
private void PlaySubBloodEffect(Vector3 enemyPos,Vector3 myPos,Vector3 camPos)
{
	// The hurt sound has its own 2 s gate, so within one period only the first hit plays audio.
	if(m_dMyCtrlPlayerData.m_tTimeHurtSound.IsTimeEnd())
	{
		m_dMyCtrlPlayerData.m_tTimeHurtSound.ReEnableRegulator();
		AudioController.GetInstance().PlaySound(AudioName.player_hit,1f);
	}
	enemyPos.y 	= 0;
	myPos.y 	= 0;
	camPos.y	= 0;
	float ang = MathfVec.GetAngleBetweenVec3(myPos - camPos,enemyPos - myPos);
	if(ang >= -45f && ang <= 45f)
	{
		UI_Manage.GetInstance().uiCommon.uiScreenEffect.ShowScreenEffect(ScreenColorEffect.BloodTop);
	}
	else if(ang <= -45f && ang >= -135f)
	{
		UI_Manage.GetInstance().uiCommon.uiScreenEffect.ShowScreenEffect(ScreenColorEffect.BloodLeft);
	}
	else if(ang >= 45f && ang <= 135f)
	{
		UI_Manage.GetInstance().uiCommon.uiScreenEffect.ShowScreenEffect(ScreenColorEffect.BloodRight);
	}
	else
	{
		UI_Manage.GetInstance().uiCommon.uiScreenEffect.ShowScreenEffect(ScreenColorEffect.BloodDown);
	}
	
}

/// <summary>
/// Horse damage ignores defence and is clamped the same way as the rider's. At 0, the horse death
/// runs on GameCtrl and HorseDead is sent to this entity. Later hits at 0 repeat both.
/// </summary>
public void SubHorseBlood(int subBlood)
{
	int current_blood = myHorse.m_player.m_dPlayerBaseData.m_dProperty.m_dCurrentBlood;
	current_blood = Mathf.Clamp(current_blood - subBlood,0,current_blood);
	myHorse.m_player.m_dPlayerBaseData.m_dProperty.m_dCurrentBlood = current_blood;
	
	if(current_blood <= 0)
	{
		GameCtrl.GetInstance().MyHorseDie();
		MessageDispatcher.Instance.DispatchMsg(ID(), ID(), FSMMessageType.MyCtrl_HorseDead);
	}
}

/// <summary>
/// Passes the camera's LookTarget position and the camera's forward vector to GetRaycast.
/// </summary>
public static bool GetCameraRaycast(out RaycastHit hit,float range,LayerMask layer)
{
	Vector3 startPos = GameCtrl.GetInstance().cameraCtrl.LookTarget.position;
	return GetRaycast(out hit,startPos,GameCtrl.GetInstance().cameraCtrl.transform.forward,range,layer);
}

/// <summary>
/// The ray is cast from the camera transform's own position along its forward vector, using the
/// range and layer mask given here.
/// </summary>
public static bool GetRaycast(out RaycastHit hit,Vector3 position,Vector3 dir,float range,LayerMask layer)
{
	return Physics.Raycast(GameCtrl.GetInstance().cameraCtrl.transform.position,
		GameCtrl.GetInstance().cameraCtrl.transform.forward, out hit, range, layer);
}

/// <summary>
/// True only for enemies, animals and this player's own horse.
/// </summary>
public bool PlayerCanAttackLayer(GameObject target)
{
	return 	target.layer == GameCtrl.EnemyLayer 
		|| 	target.layer == GameCtrl.AnimalLayer 
		|| 	target.layer == GameCtrl.MyHorseLayer ;
}

// get gun first hitbox
// if is short three then get the lastest body from colliderbody
private bool GunShootHitBlood(Vector3 MyPosition,ref RaycastHit hit,Vector3 startPos,Vector3 hitDir,float rayLength,LayerMask GunHitLayer)
{
	// Returns true when the hit was handled: an enemy or animal, the own horse while on foot, or a
	// collectable box. Outside these it returns false, and in the Bar scene it always returns
	// false. For a non-head enemy hit, the box collider that was struck is switched off for one
	// recast along the same ray. If that recast reaches the head of the same player, the hit and
	// the body are switched to the head, which allows headshots through body boxes. The collider
	// is then switched back on.
	if(GameSceneCtrl.GetCurrentScene() == GameScenes.Bar)
	{
		return false;
	}
	if(hit.transform.gameObject.layer == GameCtrl.EnemyLayer
	   || hit.transform.gameObject.layer == GameCtrl.AnimalLayer)
	{
		ColliderBody body = hit.transform.gameObject.GetComponent<ColliderBody>();

		if(body.part != ColliderBodyParts.Head)
		{
			BoxCollider box = hit.transform.gameObject.GetComponent<BoxCollider>();
			if(box != null)
			{
				box.enabled = false;
				RaycastHit tempHit;	
				if(Physics.Raycast(startPos, hitDir, out tempHit, rayLength, GunHitLayer))
				{
					if(tempHit.transform.gameObject.layer == GameCtrl.EnemyLayer
					   || tempHit.transform.gameObject.layer == GameCtrl.AnimalLayer)
					{
						ColliderBody tempBody = tempHit.transform.gameObject.GetComponent<ColliderBody>();
						if(tempBody.part == ColliderBodyParts.Head && tempBody.player == body.player)
						{
							hit = tempHit;
							body = tempBody;
						}
					}
				}
				box.enabled = true;
			}
		}
		
		// The distance falloff uses the target player's position, not the point where the ray hit.
		int bloodRes = GetHitBlood(body.part,ctrlPlayer.GetCurrentGunType(), body.player.transform.position,MyPosition,body.player.m_player.m_dPlayerBaseData.m_dProperty.modelType);
		
		// Both values are read before BeHit. The one-shot kill check needs the pre-hit blood: it
		// is set only when the target was at full blood and the damage was at least its maximum
		// blood.
		bool containEnemy = GameCtrl.GetInstance().m_MissionEntity.ContainEnemy(body.player.m_player);
		int playerBodyBlood = body.player.m_player.m_dPlayerBaseData.m_dProperty.m_dCurrentBlood;
		body.player.m_player.BeHit(bloodRes,body.part);
		if(containEnemy)
		{
			MissionCtrl.GetInstance().m_dMissionSpecialData.AddHitNum(body.part == ColliderBodyParts.Head);
			if(playerBodyBlood == body.player.m_player.m_dPlayerBaseData.m_dProperty.m_dMaxBlood
			   && bloodRes >= body.player.m_player.m_dPlayerBaseData.m_dProperty.m_dMaxBlood)
			{
				MissionCtrl.GetInstance().m_dMissionSpecialData.SetKillEnemyOneShoot(true);
			}
			if(body.player.m_player.m_dPlayerBaseData.m_dProperty.m_dCurrentBlood <= 0)
			{
				MissionCtrl.GetInstance().m_dMissionSpecialData.AddKillEnemyNum(GameCtrl.GetInstance().GetIsOnHorse());
			}
		}

		// Kill handling runs for any target that drops to 0, whether or not it is a mission enemy.
		// It also clears the auto-aim target.
		if(body.player.m_player.m_dPlayerBaseData.m_dProperty.m_dCurrentBlood <= 0)
		{
			MissionCtrl.GetInstance().KilledAI(body.player);
			GameCtrl.GetInstance().m_pCtrlPlayer.SetAimState(MyCtrlPlayer.AimTargetState.Nobody,null,false);
		}
		
		if(bloodRes > 0)
		{
			GunParticalEffectsCtrl.GetInstance().PlayEffect(Effects.GunHitBlood,
															new EffectParam(hit.point,Vector3.zero,1.0f,null,ScenePosType.Null,true),null);
		}
		return true;
	}
	else if(hit.transform.gameObject.layer == GameCtrl.MyHorseLayer && !GameCtrl.GetInstance().GetIsOnHorse())
	{
		// Shooting your own horse while on foot counts as a body hit with horse bones, and the
		// damage is measured from the hit point.
		int bloodRes = GetHitBlood(ColliderBodyParts.Body,ctrlPlayer.GetCurrentGunType(),hit.point,MyPosition,ModelBonesType.Horse);
		SubHorseBlood(bloodRes);
		if(bloodRes > 0)
		{
			GunParticalEffectsCtrl.GetInstance().PlayEffect(Effects.GunHitBlood,
															new EffectParam(hit.point,Vector3.zero,1.0f,null,ScenePosType.Null,true),null);
		}
		return true;
	}
	else if(hit.transform.gameObject.layer == GameCtrl.CollectBoxLayer)
	{
		// The reward counters, the analytics call and the drop item apply only the first time a
		// bottle is marked destroyed. ToDestroy and the mission message are sent on every hit.
		ColliderCollectable col = hit.transform.gameObject.GetComponent<ColliderCollectable>();
		if(!CollectableLoader.GetCollectableRealtimeData(col.ID).destroy)
		{
			AndroidUnityInteract.FlurryTouched(AndroidUnityInteract.FlurryType.collectable,col.ID);
			CollectableLoader.GetCollectableRealtimeData(col.ID).destroy = true;
			AchievementLoader.GetAchievementRealtimeData().collect_whisky_num ++;
			GameDataSave.CollectableBottle ++;
			UI_Manage.GetInstance().ui_PlayingUIDropList.GenerateDropItem(DropGoodsType.WHISKY,1);
		}
		col.ToDestroy(1.5f);
		MessageDispatcher.Instance.DispatchMsg(-1,GameCtrl.GetInstance().m_MissionEntity.ID(),FSMMessageType.Mission_HitCollectableBottle,col.ID);
		return true;
	}
	return false;
}

/// <summary>
/// Plays the muzzle effect and alerts NPCs. It then casts up to 300 units from the camera
/// LookTarget along the camera forward. If that hit is not handled and there is an aim target, a
/// second ray is cast straight at the target. A miss marker is spawned only where the first ray hit
/// something. The total-shot count and the bullet type are recorded on every call, hit or miss.
/// </summary>
public void MyGunShootHit(Vector3 MyPosition,bool isRight)
{
	PlayGunShootEffect(MyPlayerLoader.GetMyPlayerRealtimeData().gun_kind_ID,isRight);
	MissionCtrl.GetInstance().PlayerAttackedNpc(GetPosition());
	RaycastHit hit = new RaycastHit();
	RaycastHit tempHit = new RaycastHit();
	LayerMask GunHitLayer = GameCtrl.GunHitLayer;
	if(GameCtrl.GetInstance().GetIsOnHorse())
	{
		// Clears the horse layer bit from the mask while mounted, so that the rider's own mount
		// cannot block or take the shot.
		GunHitLayer &= ~(1 << GameCtrl.MyHorseLayer);
	}
	bool hasHit = false;
	bool hasHitSomething = false;
	Vector3 startPos 	= GameCtrl.GetInstance().cameraCtrl.LookTarget.position;
	Vector3 hitDir		= GameCtrl.GetInstance().cameraCtrl.transform.forward;
	if(Physics.Raycast(startPos,hitDir,out hit,300f, GunHitLayer))
	{
		hasHitSomething = true;
		if(GunShootHitBlood(MyPosition,ref hit,startPos,hitDir,300f,GunHitLayer))
		{
			hasHit = true;
		}
		else if(AimTargetPlayer != null)
		{
			startPos 	= GameCtrl.GetInstance().cameraCtrl.LookTarget.position;
			hitDir		= AimTargetPlayer.position - startPos;
			if(Physics.Raycast(startPos,hitDir,out tempHit, 300f, GunHitLayer))
			{
				if(GunShootHitBlood(MyPosition,ref tempHit,startPos,hitDir,300f,GunHitLayer))
				{
					hasHit = true;
				}
			}
		}
	}
	
	// hit.transform is safe to read here only because hasHitSomething means the first raycast
	// succeeded. A ray that missed skips this block.
	if(hasHitSomething && !hasHit && hit.transform.gameObject.layer != GameCtrl.MyHorseLayer)
	{
		// 900 is 30 squared, so the wood impact effect appears only within 30 units of the
		// shooter.
		if((hit.point - MyPosition).sqrMagnitude <= 900f)
		{
			GunParticalEffectsCtrl.GetInstance().PlayEffect(Effects.GunHitWood,
															new EffectParam(hit.point,Vector3.zero,1.0f,null,ScenePosType.Null,true),null);
		}
	}
	MissionCtrl.GetInstance().m_dMissionSpecialData.AddHitSumNum();
	MissionCtrl.GetInstance().m_dMissionSpecialData.SetCurHitGunType((BulletType)BulletLoader.GetBulletOriData(GunLoader.GetGunOriData(MyPlayerLoader.GetMyPlayerRealtimeData().gun_kind_ID).bullet_ID).bullet_type);
}

/// <summary>
/// Strikes at most one target: the first active enemy in the list that lies within the knife's
/// atk_range and within knifeAttakAngle of the rider's heading, measured on XZ. The layer check
/// runs only after that choice, so when the first match is on a layer that cannot be attacked, no
/// one is hit, even if a later enemy would qualify.
/// </summary>
public void MyKnifeHitFront(Vector3 MyPosition)
{
	if(GameSceneCtrl.GetCurrentScene() == GameScenes.Bar)
	{
		return;
	}
	MyPlayerRealtimeData realdata = MyPlayerLoader.GetMyPlayerRealtimeData();
	float attackRange = KnifeLoader.GetKnifeOriData(realdata.knife_ID).atk_range;
	float attackRangeSqr = attackRange*attackRange;
	Player hitReceiver = null;
	Vector3 testVec = Vector3.zero;
	Vector3 playerHeading = ctrlPlayer.Heading();
	List<PlayerBase> enerList = GameCtrl.GetInstance().GetEnermyActiveList();
	for(int i = 0; i < enerList.Count; i++)
	{
		if(!enerList[i].m_dPlayer.IsActive())
		{
			continue;
		}
		testVec = enerList[i].m_dPlayer.transform.position - ctrlPlayer.GetPosition();
		testVec.y = 0;
		if(	testVec.sqrMagnitude <= attackRangeSqr	
		   && Vector3.Angle(testVec,playerHeading) <= ParamData.knifeAttakAngle)
		{
			hitReceiver = enerList[i].m_dPlayer;
			break;
		}
	}
	
	if(hitReceiver != null && PlayerCanAttackLayer(hitReceiver.gameObject))
	{
		bool containEnemy = GameCtrl.GetInstance().m_MissionEntity.ContainEnemy(hitReceiver.m_player);
		int bloodRes = GetHitBlood(ColliderBodyParts.Body,GunType.Knife,hitReceiver.transform.position,MyPosition,hitReceiver.m_player.m_dPlayerBaseData.m_dProperty.modelType);
		hitReceiver.m_player.BeHit(bloodRes,ColliderBodyParts.Body);
		if(hitReceiver.m_player.m_dPlayerBaseData.m_dProperty.m_dCurrentBlood <= 0)
		{
			if(containEnemy)
			{
				MissionCtrl.GetInstance().m_dMissionSpecialData.AddKnifeKillNum();
				MissionCtrl.GetInstance().m_dMissionSpecialData.AddKillEnemyNum(GameCtrl.GetInstance().GetIsOnHorse());
			}
			MissionCtrl.GetInstance().KilledAI(hitReceiver);
		}
		MissionCtrl.GetInstance().m_dMissionSpecialData.SetHasUsedKnife();
		MissionCtrl.GetInstance().PlayerAttackedNpc(GetPosition());
		if(hitReceiver.UpperArm != null && bloodRes > 0)
		{
			GunParticalEffectsCtrl.GetInstance().PlayEffect(Effects.GunHitBlood,
															new EffectParam(hitReceiver.UpperArm.position,Vector3.zero,1.0f,null,ScenePosType.Null,true),null);
		}
	}
}

/// <summary>
/// The swing sound plays even in the Bar scene. Every active, attackable enemy inside the range and
/// the wider knifeAttackRangeAngle takes damage in the same swing. NPCs are alerted once after the
/// loop, and only if at least one enemy was hit.
/// </summary>
public void MyKnifeHitRange(Vector3 MyPosition)
{
	AudioController.GetInstance().PlaySound(AudioName.player_knife_swing,1f);

	if(GameSceneCtrl.GetCurrentScene() == GameScenes.Bar)
	{
		return;
	}
	MyPlayerRealtimeData realdata = MyPlayerLoader.GetMyPlayerRealtimeData();
	float attackRange = KnifeLoader.GetKnifeOriData(realdata.knife_ID).atk_range;
	float attackRangeSqr = attackRange*attackRange;
	Vector3 testVec = Vector3.zero;
	Vector3 playerHeading = ctrlPlayer.Heading();
	List<PlayerBase> enerList = GameCtrl.GetInstance().GetEnermyActiveList();
	bool hasAction = false;
	for(int i = 0; i < enerList.Count; i++)
	{
		if(!enerList[i].m_dPlayer.IsActive())
		{
			continue;
		}
		testVec = enerList[i].m_dPlayer.transform.position - ctrlPlayer.GetPosition();
		testVec.y = 0;
		if(	PlayerCanAttackLayer(enerList[i].m_dPlayer.gameObject)
			&& testVec.sqrMagnitude <= attackRangeSqr
			&& Vector3.Angle(testVec,playerHeading) <= ParamData.knifeAttackRangeAngle)
		{
			int bloodRes = GetHitBlood(ColliderBodyParts.Body,GunType.Knife,enerList[i].m_dPlayer.transform.position,MyPosition,enerList[i].m_dPlayerBaseData.m_dProperty.modelType);
			bool containEnemy = GameCtrl.GetInstance().m_MissionEntity.ContainEnemy(enerList[i]);
			enerList[i].BeHit(bloodRes,ColliderBodyParts.Body);
			if(enerList[i].m_dPlayerBaseData.m_dProperty.m_dCurrentBlood <= 0)
			{
				if(containEnemy)
				{
					MissionCtrl.GetInstance().m_dMissionSpecialData.AddKnifeKillNum();
					MissionCtrl.GetInstance().m_dMissionSpecialData.AddKillEnemyNum(GameCtrl.GetInstance().GetIsOnHorse());
				}
				MissionCtrl.GetInstance().KilledAI(enerList[i].m_dPlayer);
			}
			if(enerList[i].m_dPlayer.UpperArm != null && bloodRes > 0)
			{
				GunParticalEffectsCtrl.GetInstance().PlayEffect(Effects.GunHitBlood,
				                                                new EffectParam(enerList[i].m_dPlayer.UpperArm.position,Vector3.zero,1.0f,null,ScenePosType.Null,true),null);
			}
			MissionCtrl.GetInstance().m_dMissionSpecialData.SetHasUsedKnife();
			hasAction = true;
		}
	}
	if(hasAction)
	{
		MissionCtrl.GetInstance().PlayerAttackedNpc(GetPosition());
	}
}
	
	/// <summary>
	/// Which branch runs is decided by ctrlPlayer.GetCurrentGunType(). The knife path uses flat
	/// bonuses on the base attack and ignores distance. For example, an attack of 20 with
	/// KnifeDamageUp 0.1 adds ceil(2) = 2 and with AllDamageUp 0.15 adds ceil(3) = 3, for 25. The
	/// headshot hint shows only when a head hit deals more than 0 damage.
	/// </summary>
	public int GetHitBlood(ColliderBodyParts part,GunType type,Vector3 enermy,Vector3 MyPosition,ModelBonesType modelType)
	{
		MyPlayerRealtimeData realdata = MyPlayerLoader.GetMyPlayerRealtimeData();
		int res = 0;
		if(ctrlPlayer.GetCurrentGunType() == GunType.Knife)
		{
			KnifeOriData knifeLv1Data= KnifeLoader.GetKnifeOriData(realdata.knife_ID);
			res = knifeLv1Data.knife_atk;
            if(m_dMyCtrlPlayerData.m_dPropertyAdd.KnifeDamageUp > float.Epsilon)
            {
				res += Mathf.CeilToInt(m_dMyCtrlPlayerData.m_dPropertyAdd.KnifeDamageUp * knifeLv1Data.knife_atk);
            }
			if(m_dMyCtrlPlayerData.m_dPropertyAdd.AllDamageUp > float.Epsilon)
			{
				res += Mathf.CeilToInt(m_dMyCtrlPlayerData.m_dPropertyAdd.AllDamageUp * knifeLv1Data.knife_atk);
			}
		}
		else
		{
			GunOriData gunData = GunLoader.GetOwnedGunLevelData(realdata.gun_kind_ID);

            // Before the tutorial has been played, guns deal a fixed 50 for shotguns and 30 for
            // anything else. This returns early, so no bonus, falloff or headshot hint applies.
            if (!GameDataSave.HasPlayedTutorial)
            {
                switch ((GunType)gunData.gun_type)
                {
                    case GunType.LongGunShotgun:
                        return 50;
                    default:
                        return 30;
                }
            }

			res = gunData.gun_atk;
			// headshoot up
			{
				switch(part)
				{
					case ColliderBodyParts.Head:
						// The headshot ratio is truncated to an int first. HeadshotDamageUp is
						// then applied to that raised value, so the two multiply rather than add.
						res = (int)(res * ParamData.GunHitHeadHurtRadio);
						if(m_dMyCtrlPlayerData.m_dPropertyAdd.HeadshotDamageUp > float.Epsilon)
						{
							res += Mathf.CeilToInt(m_dMyCtrlPlayerData.m_dPropertyAdd.HeadshotDamageUp * res);
						}
						break;
				}
			}

			// kinds up
			switch(modelType)
			{
				case ModelBonesType.Cowboy:
				case ModelBonesType.NPC:
				case ModelBonesType.Lady:
                    if (m_dMyCtrlPlayerData.m_dPropertyAdd.GunDamageUp_Human > float.Epsilon
						|| m_dMyCtrlPlayerData.m_dPropertyAdd.AllDamageUp > float.Epsilon)
                    {
						// The human and all-damage bonuses are added together and applied once,
						// rounding up. With res 40 and a total of 0.25, this adds ceil(10) = 10,
						// giving 50.
						res += Mathf.CeilToInt((m_dMyCtrlPlayerData.m_dPropertyAdd.GunDamageUp_Human + m_dMyCtrlPlayerData.m_dPropertyAdd.AllDamageUp) * res);
                    }
					break;
				default:
					if(m_dMyCtrlPlayerData.m_dPropertyAdd.GunDamageUp_NonHuman > float.Epsilon
						|| m_dMyCtrlPlayerData.m_dPropertyAdd.AllDamageUp > float.Epsilon)
					{
						res += Mathf.CeilToInt((m_dMyCtrlPlayerData.m_dPropertyAdd.GunDamageUp_NonHuman + m_dMyCtrlPlayerData.m_dPropertyAdd.AllDamageUp) * res);
					}
					break;
			}

			// distance down
			Vector3 myPosition = MyPosition;
			myPosition.y = 0;
			Vector3 enermyPosition = enermy;
			enermyPosition.y = 0;
			float ms = (myPosition - enermyPosition).magnitude;
			if(ms <= gunData.atk_range)
			{//full hp
			}
			else if(ms <= gunData.gun_range)
			{ // +-50%
				float bloodRangeHurtMax = 0.5f;
				// Falloff is linear: 100% at atk_range down to 50% at gun_range, and 0 beyond
				// that. With atk_range 10, gun_range 30 and a distance of 20, the factor is
				// (10/20)·0.5 + 0.5 = 0.75, so 40 becomes 30.
				res = (int)((((gunData.gun_range - ms) / (gunData.gun_range - gunData.atk_range))*bloodRangeHurtMax + (1 - bloodRangeHurtMax)) * res);
			}
			else
			{
				res = 0;
			}
		}

		if(part == ColliderBodyParts.Head && res > 0)
		{
			UI_Manage.GetInstance().uiPlayingUICreator.ShowHeadshoot();
		}

		return res;
	}
	
#endregion

#region 	Shoot Practice Method

/// <summary>
/// Any hit spawns the wood impact effect, including hits on a target. A target hit is passed to
/// GameCtrl for scoring, while hitting anything else or nothing resets the combo.
/// </summary>
public void GunShootPracticeTarget()
{
	RaycastHit hit = new RaycastHit();
	if(GetCameraRaycast(out hit,300f, GameCtrl.GunHitLayer))
	{
		GunParticalEffectsCtrl.GetInstance().PlayEffect(Effects.GunHitWood,
		                                                new EffectParam(hit.point,Vector3.zero,1.0f,null,ScenePosType.Null,true),null);
		if(hit.transform.gameObject.layer == GameCtrl.ShootTargetLayer)
		{
			ShootTargetCollider col = hit.transform.gameObject.GetComponent<ShootTargetCollider>();
			GameCtrl.GetInstance().ShootPracticeGunHit(col);
		}
		else
		{
			ShootPracticeCtrl.ClearCombo();
		}
	}
	else
	{
		// 枪械射击射空
		ShootPracticeCtrl.ClearCombo();
	}
}

/// <summary>
/// Keeps the equipped gun only when it is a pistol type. A long gun, or using no gun, falls back to
/// the default gun_ID from the player's base data for the muzzle and sound effects.
/// </summary>
public void PlayShootPracticeGunEffect(bool isRight)
{
	MyPlayerRealtimeData realdata = MyPlayerLoader.GetMyPlayerRealtimeData();
	int gunKind = realdata.gun_kind_ID;
	
	if(realdata.isUsingGun)
	{
		GunOriData data = GunLoader.GetOwnedGunLevelData(realdata.gun_kind_ID);
		if(data.gun_type == (int)GunType.DoubleGun || data.gun_type == (int)GunType.RightGun)
		{
			
		}
		else
		{
			gunKind = MyPlayerLoader.GetMyPlayerOriData().gun_ID;
		}
	}
	else
	{
		gunKind = MyPlayerLoader.GetMyPlayerOriData().gun_ID;
	}
	PlayGunShootEffect(gunKind,isRight);
}

#endregion

/// <summary>
/// Returns without any effect when the gun has no level data. The muzzle flash offset and the shell
/// position both come from GameRegion tables indexed by gun_src_index, placed relative to the
/// mounted gun's transform. A double gun uses the right or left pistol according to isRight. A gun
/// type without a case leaves the shell at the world origin, though the sound and the shell are
/// still produced.
/// </summary>
public void PlayGunShootEffect(int GunKindID,bool isRight)
{
	GunOriData curLevelData = GunLoader.GetOwnedGunLevelData(GunKindID);
	if(curLevelData == null)
		return;
	
	int gunSrcIndex = curLevelData.gun_src_index;
	
	Vector3 bulletShellPos = Vector3.zero;
	Vector3 bulletShellHeading = Vector3.zero;
	switch((GunType)curLevelData.gun_type)
	{
		case GunType.LongGunRilfe:
			GunParticalEffectsCtrl.GetInstance().PlayEffect(Effects.Gunshoot_Rifle,
			                                                new EffectParam(GameRegion.GunNozzle[gunSrcIndex],Vector3.zero,0.5f,ctrlPlayer.gunM.transform),null);

			bulletShellPos = ctrlPlayer.gunM.transform.TransformPoint(GameRegion.GunShellPos[gunSrcIndex]);
			bulletShellHeading = ctrlPlayer.gunM.transform.forward;
			break;
		case GunType.RightGun:
			GunParticalEffectsCtrl.GetInstance().PlayEffect(Effects.Gunshoot_Pistol,
			                                                new EffectParam(GameRegion.GunNozzle[gunSrcIndex],Vector3.zero,0.5f,ctrlPlayer.gunR.transform),null);
			bulletShellPos = ctrlPlayer.gunR.transform.TransformPoint(GameRegion.GunShellPos[gunSrcIndex]);
			bulletShellHeading = ctrlPlayer.gunR.transform.forward;
			break;
		case GunType.DoubleGun:
			if(isRight)
			{
				GunParticalEffectsCtrl.GetInstance().PlayEffect(Effects.Gunshoot_Pistol,
				                                                new EffectParam(GameRegion.GunNozzle[gunSrcIndex],Vector3.zero,0.5f,ctrlPlayer.gunR.transform),null);
				bulletShellPos = ctrlPlayer.gunR.transform.TransformPoint(GameRegion.GunShellPos[gunSrcIndex]);
				bulletShellHeading = ctrlPlayer.gunR.transform.forward;
			}
			else
			{	
				GunParticalEffectsCtrl.GetInstance().PlayEffect(Effects.Gunshoot_Pistol,
				                                                new EffectParam(GameRegion.GunNozzle[gunSrcIndex],Vector3.zero,0.5f,ctrlPlayer.gunL.transform),null);
				bulletShellPos = ctrlPlayer.gunL.transform.TransformPoint(GameRegion.GunShellPos[gunSrcIndex]);
				bulletShellHeading = ctrlPlayer.gunL.transform.forward;
			}
			break;
		case GunType.LongGunShotgun:
			GunParticalEffectsCtrl.GetInstance().PlayEffect(Effects.Gunshoot_Shotgun,
			                                                new EffectParam(GameRegion.GunNozzle[gunSrcIndex],Vector3.zero,0.5f,ctrlPlayer.gunM.transform),null);
			bulletShellPos = ctrlPlayer.gunM.transform.TransformPoint(GameRegion.GunShellPos[gunSrcIndex]);
			bulletShellHeading = ctrlPlayer.gunM.transform.forward;

			break;
	}
	BulletType bulletType = (BulletType)BulletLoader.GetBulletOriData(curLevelData.bullet_ID).bullet_type;
	switch(bulletType)
	{
		case BulletType.Rilfe:
			AudioController.GetInstance().PlaySound(AudioName.shoot_rifle,1f);
			break;
		case BulletType.Shotgun:
			AudioController.GetInstance().PlaySound(AudioName.shoot_shotgun,1f);
			break;
		case BulletType.Pistol:
			AudioController.GetInstance().PlaySound(AudioName.shoot_pistol,1f);
			break;
	}
	
	BulletShellFactory.GetInstance().GenerateBulletShell(bulletType,bulletShellPos,bulletShellHeading);
	
}

#region 	 Auto Aiming

/// <summary>
/// Casts 35 units from the camera each call, and an enemy or animal in view supplies its UpperArm
/// as the candidate. From Nobody, a sighting starts Focus. In Focus, a new sighting switches
/// target, dragging the camera drops to NotFocus with the unfocus lose time, and losing sight
/// forces the camera onto the kept target. When the target stays in view and the camera is still,
/// the lose timer is turned off.
/// </summary>
public void UpdateAimTarget()
{
	RaycastHit hit = new RaycastHit();
	bool enemyShowing = false;
	Transform upperArm = null;
	
	if(GetCameraRaycast(out hit,35f,GameCtrl.GunHitLayer))
	{
		if(hit.transform.gameObject.layer == GameCtrl.EnemyLayer
		   || hit.transform.gameObject.layer == GameCtrl.AnimalLayer)
		{
			enemyShowing = true;
			upperArm = hit.transform.GetComponent<ColliderBody>().player.UpperArm;
		}
	}
	switch(aimTargetState)
	{
		case AimTargetState.Nobody:
			if(enemyShowing)
			{
				m_dMyCtrlPlayerData.m_tTimeAimLoseTime.ResetPeriodTime(ParamData.AimTargetCanNotShootLoseTime);
				SetAimState(AimTargetState.Aiming_Focus, upperArm);
			}
			break;
		case AimTargetState.Aiming_Focus:
			if(enemyShowing && AimTargetPlayer != upperArm)
			{
				SetAimState(AimTargetState.Aiming_Focus, upperArm);
				break;
			}
			if(GameCtrl.GetInstance().cameraCtrl.IsDragingCamera())
			{
				SetAimState(AimTargetState.Aiming_NotFocus, AimTargetPlayer);
				m_dMyCtrlPlayerData.m_tTimeAimLoseTime.ResetPeriodTime(ParamData.AimTargetUnfocesLoseTime);
				break;
			}
			else if(!enemyShowing)
			{
				SetAimState(AimTargetState.Aiming_Focus, AimTargetPlayer, true);
				break;
			}
			
			if(enemyShowing)
			{
				m_dMyCtrlPlayerData.m_tTimeAimLoseTime.DisableRegulator();
			}
			else if(!m_dMyCtrlPlayerData.m_tTimeAimLoseTime.IsTimeEnable())
			{
				m_dMyCtrlPlayerData.m_tTimeAimLoseTime.ResetPeriodTime(ParamData.AimTargetCanNotShootLoseTime);
			}
			
			if(!enemyShowing && m_dMyCtrlPlayerData.m_tTimeAimLoseTime.IsTimeEnd())
			{
				SetAimState(AimTargetState.Nobody, null);
			}
			break;
		case AimTargetState.Aiming_NotFocus:
			// In NotFocus, the lose timer is paused while an enemy is visible and started with the
			// unfocus time once it is not. A new enemy forces Focus, an ended timer clears the
			// target, and releasing the camera drag restores Focus on the kept target.
			if(enemyShowing)
			{
				m_dMyCtrlPlayerData.m_tTimeAimLoseTime.DisableRegulator();
			}
			else if(!m_dMyCtrlPlayerData.m_tTimeAimLoseTime.IsTimeEnable())
			{
				m_dMyCtrlPlayerData.m_tTimeAimLoseTime.ResetPeriodTime(ParamData.AimTargetUnfocesLoseTime);
			}
			
			if(enemyShowing && AimTargetPlayer != upperArm)
			{
				SetAimState(AimTargetState.Aiming_Focus, upperArm, true);
			}
			else if(!enemyShowing && m_dMyCtrlPlayerData.m_tTimeAimLoseTime.IsTimeEnd())
			{
				SetAimState(AimTargetState.Nobody, null);
			}
			else if(!enemyShowing && !GameCtrl.GetInstance().cameraCtrl.IsDragingCamera( ))
			{
				m_dMyCtrlPlayerData.m_tTimeAimLoseTime.ResetPeriodTime(ParamData.AimTargetCanNotShootLoseTime);
				SetAimState(AimTargetState.Aiming_Focus, AimTargetPlayer, true);
			}
			break;
	}
}

/// <summary>
/// Does nothing before the tutorial has been played, and that includes leaving aimTargetState
/// unchanged. In Focus without forceTarget, AimTargetForCamera keeps its previous value.
/// </summary>
public void SetAimState(AimTargetState _aimTargetState,Transform target,bool forceTarget = false)
{
	if(!GameDataSave.HasPlayedTutorial)
		return;
	switch(_aimTargetState)
	{
		case AimTargetState.Nobody:
			AimTargetPlayer = null;
			AimTargetForCamera = null;
			UI_Manage.GetInstance().uiPlayingUICreator.HideAimFollowTagetUI();
			break;
		case AimTargetState.Aiming_Focus:
			AimTargetPlayer = target;
			if(forceTarget)
			{
				AimTargetForCamera = target;	
			}
			UI_Manage.GetInstance().uiPlayingUICreator.ShowAimFollowTagetUI();
			UI_Manage.GetInstance().uiPlayingUICreator.SetAimFollowTarget(target);
			break;
		case AimTargetState.Aiming_NotFocus:
			AimTargetPlayer = target;
			AimTargetForCamera = null;
			UI_Manage.GetInstance().uiPlayingUICreator.ShowAimFollowTagetUI();
			UI_Manage.GetInstance().uiPlayingUICreator.SetAimFollowTarget(target);
			break;
	}
	aimTargetState = _aimTargetState;
}

#endregion



/// <summary>
/// Moves whichever body is active. The nav mesh agent is switched off around the teleport and then
/// set back to its previous state, so an agent that was already off stays off.
/// </summary>
public void SetPosition(Vector3 pos)
{
	if(GameCtrl.GetInstance().GetIsOnHorse())
	{
		bool navMeshEnable = myHorse.GetNavMeshEnable();
		myHorse.SetNavMesEnable(false);
		myHorse.SetPosition(pos);
		myHorse.SetNavMesEnable(navMeshEnable);
	}
	else
	{
		bool navMeshEnable = ctrlPlayer.GetNavMeshEnable();
		ctrlPlayer.SetNavMesEnable(false);
		ctrlPlayer.SetPosition(pos);
		ctrlPlayer.SetNavMesEnable(navMeshEnable);
	}
}

/// <summary>
/// Only the yaw of the rotation is applied.
/// </summary>
public void SetRotation(Quaternion rotation)
{
	if(GameCtrl.GetInstance().GetIsOnHorse())
	{
		myHorse.SetRotation(rotation.eulerAngles.y);
	}
	else
	{
		ctrlPlayer.SetRotation(rotation.eulerAngles.y);
	}
}

public Vector3 GetPosition()
{
	return GameCtrl.GetInstance().GetIsOnHorse() ? myHorse.GetPosition() : ctrlPlayer.GetPosition();
}

public Quaternion GetRotation()
{
	return GameCtrl.GetInstance().GetIsOnHorse() ? myHorse.GetRotation() : ctrlPlayer.GetRotation();
}

public Vector3 GetHeading()
{
	return GameCtrl.GetInstance().GetIsOnHorse() ? myHorse.Heading() : ctrlPlayer.Heading();
}

/// <summary>
/// The shadow is turned off together with the body, and EnablePlayer restores both.
/// </summary>
public void DisablePlayer()
{
	ctrlPlayer.SetShadowEnable(false);
	ctrlPlayer.SetActive(false);
}

public void EnablePlayer()
{
	ctrlPlayer.SetShadowEnable(true);
	ctrlPlayer.SetActive(true);
}

public void DisableMyHorse()
{
	myHorse.SetShadowEnable(false);
	myHorse.SetActive(false);
}

/// <summary>
/// The horse is activated before its animation layer is reset and the riding idle is started,
/// because the animation calls act on the activated object.
/// </summary>
public void EnableMyHorse()
{
	myHorse.SetActive(true);
	myHorse.animationCtrl.StopAnimationLayer1();
	myHorse.animationCtrl.PlayAnimation(1f,0f,AnimationType.horseRideIdle01_horse,true);
	myHorse.SetShadowEnable(true);
}


/// <summary>
/// Places the rider on the ground at the world pose its Root had on the horse, turning the nav
/// agent off during the move, and then returns the Root under the rider's own transform with unit
/// scale. The horse becomes kinematic and its shadow caster mask drops the player layer. The shadow
/// is switched off before the mask change and back on after it, as in SetPlayerOnHorse.
/// </summary>
public void SetPlayerOffHorse()
{
	//unload player
	Vector3 pos = ctrlPlayer.Root.position;
	ctrlPlayer.navMeshAgent.enabled = false;
	ctrlPlayer.SetPosition(pos);
	ctrlPlayer.navMeshAgent.enabled = true;
	ctrlPlayer.SetRotation(ctrlPlayer.Root.rotation.eulerAngles.y);
	ctrlPlayer.Root.parent = ctrlPlayer.transform;
	ctrlPlayer.Root.localPosition = Vector3.zero;
	ctrlPlayer.Root.localRotation = Quaternion.identity;
	ctrlPlayer.Root.localScale = Vector3.one;
	
	ctrlPlayer.MoveCollider.enabled = true;
	
	ctrlPlayer.SetShadowEnable(true);

	//unload horse
	myHorse.gameObject.rigidbody.isKinematic = true;
	myHorse.SetShadowEnable(false);
	CharacterShadowTest shadows = myHorse.shadowTest;
	shadows.shadowCasterLayer &= ~GameCtrl.PlayerLayerMask;
	myHorse.SetShadowEnable(true);
	myHorse.SetCurrentMoveStates(CommonMoveStates.MoveType.Idle);
}

/// <summary>
/// Hangs the rider's Root on the horse and turns on horse physics and the horse collider. It does
/// not set GameCtrl's on-horse flag, so callers have to set it themselves.
/// </summary>
public void SetPlayerOnHorse()
{
	// load player
	ctrlPlayer.Root.parent = myHorse.HumanHangParent;
	ctrlPlayer.Root.localPosition = Vector3.zero;
	ctrlPlayer.Root.localRotation = Quaternion.identity;
	
	// load horse
	myHorse.SetActive(true);
	myHorse.gameObject.rigidbody.isKinematic = false;
	myHorse.MoveCollider.enabled = true;
	
	ctrlPlayer.SetShadowEnable(false);
	myHorse.SetShadowEnable(false);
	CharacterShadowTest shadows = myHorse.shadowTest;
	shadows.shadowCasterLayer |= GameCtrl.PlayerLayerMask;
	myHorse.SetShadowEnable(true);
}

public void RecoverHorseSprint()
{
	m_dMyCtrlPlayerData.m_tHorseTimeCtrl.RecoverMaxRuntime();
}

/// <summary>
/// Uses the XZ offset of the player from the horse and its signed angle to the horse's heading. The
/// allowed squared distance grows toward the rear: 4 (2 units) up to 90°, 5.76 (2.4) past 90°,
/// 10.24 (3.2) past 120° and 16 (4) past 150°. Inside that distance, past 150° gives HorseBack,
/// otherwise the sign of the angle picks left or right. Outside it, or when the horse is inactive,
/// the result is OutFromBack. For example, 3 units away at 170° gives 9 ≤ 16, so HorseBack.
/// </summary>
public GetOnHorseType JudgePlayerGetOnHorseType()
{
	GetOnHorseType res = GetOnHorseType.OutFromBack;

	if(!myHorse.IsActive())
	{
		res = GetOnHorseType.OutFromBack;
	}
	else
	{
		Vector3 charactorpos = ctrlPlayer.GetPosition();
		charactorpos.y = 0;
		Vector3 horsepos = myHorse.GetPosition();
		horsepos.y = 0;
		Vector3 dir = charactorpos - horsepos;
		Vector3 horseHeading = myHorse.Heading();
		float distance_min = (charactorpos - horsepos).sqrMagnitude;
		float angle = MathfVec.GetAngleBetweenVec3(horseHeading,dir);
		float forAllAngleMin = 4f;
		float absAngleValue = Mathf.Abs(angle);
		if(absAngleValue > 150f)
		{
			forAllAngleMin = 16f;
		}
		else if(absAngleValue > 120f)
		{
			forAllAngleMin = 10.240001f;
		}
		else if(absAngleValue > 90f)
		{
			forAllAngleMin = 5.76f;
		}
		if( distance_min <= forAllAngleMin )
		{
			if(absAngleValue > 150)
			{
				res = GetOnHorseType.HorseBack;
			}
			else
			{
				if(angle < 0)
				{
					res = GetOnHorseType.Horseleft;
				}
				else
				{
					res = GetOnHorseType.HorseRight;
				}
			}
		}
		else
		{
			res = GetOnHorseType.OutFromBack;
		}
		
	}
	return res;
}

/// <summary>
/// Samples the nav mesh at both take-off anchors and measures on XZ how far each sampled point lies
/// from its anchor. Left is the default. Right wins when the left sample is more than 0.1 off and
/// the right one is closer, for example left 0.5 against right 0.05, or when only the right anchor
/// has a nav mesh. If neither side has one, the result is still left.
/// </summary>
public GetOnHorseType JudgePlayerGetOffHorseType()
{
	GetOnHorseType res = GetOnHorseType.Horseleft;

	Vector3 left = myHorse.TakeOffLeftHorse.position;
	Vector3 right = myHorse.TakeOffRightHorse.position;
	Vector3 leftPos = Vector3.zero;
	Vector3 rightPos = Vector3.zero;
	if(MathfVec.SampleNavMesh(left,GameCtrl.NavMeshAllMask,ref leftPos))
	{
		left.y = 0;
		leftPos.y = 0;
		float distance_left = (left - leftPos).magnitude;
		float distance_right = 100000f;
		// Both points are compared on XZ only.
		if(MathfVec.SampleNavMesh(right,GameCtrl.NavMeshAllMask,ref rightPos))
		{
			right.y = 0;
			rightPos.y = 0;
			distance_right = (right - rightPos).magnitude;
		}
		if(distance_left > .1f && distance_right < distance_left)
		{
			res = GetOnHorseType.HorseRight;
		}
	}
	else
	{
		if(MathfVec.SampleNavMesh(right,GameCtrl.NavMeshAllMask,ref rightPos))
		{
			res = GetOnHorseType.HorseRight;
		}
	}

	return res;
}

/// <summary>
/// Convenience overload that discards the refusal message.
/// </summary>
public bool CanRideHorse()
{
	string str = string.Empty;
	return 	CanRideHorse(ref str);
}

/// <summary>
/// Refuses only when the nav mesh area found at the rider's position equals the jump area mask, and
/// in that case the refusal message is written to str.
/// </summary>
public bool CanRideHorse(ref string str)
{
	int areaMask = 0;
	MathfVec.SampleNavMesh(ctrlPlayer.GetPosition(),GameCtrl.NavMeshAllMask,ref areaMask);
	if(areaMask == GameCtrl.NavMeshJumpMask)
	{
		str = MissionString.CanNotRideHorse;
		return false;
	}
	return true;
}

/// <summary>
/// Dismounts at once if needed, hides the horse and places the rider at the practice spot with the
/// nav agent off during the move. It then poses the rider with the right-hand aim idle. The left
/// gun, the knife and the long gun are hidden. A practice gun is made if there is no right gun;
/// otherwise the right gun is mounted in the hand.
/// </summary>
public void InitPlayerShootPractice()
{
	if(GameCtrl.GetInstance().GetIsOnHorse())
	{
		SetPlayerOffHorse();
		GameCtrl.GetInstance().SetIsOnHorse(false);
	}
	
	DisableMyHorse();
	
	Transform shootPos = ShootPracticePosCtrl.GetInstance().GetSpTransform();
	ctrlPlayer.navMeshAgent.enabled = false;
	ctrlPlayer.SetPosition(shootPos.position);
	ctrlPlayer.navMeshAgent.enabled = true;
	ctrlPlayer.SetRotation(shootPos.rotation.eulerAngles.y);
	
	ctrlPlayer.DisableLook(LookType.gun_look,0.5f);
	ctrlPlayer.SetCurrentMoveStates(CommonMoveStates.MoveType.Idle);
	
	ctrlPlayer.animationCtrl.PlayAnimation(1f,0f,AnimationType.Idle_01,true);
	PlaySpAimAni(0f);
	if(ctrlPlayer.gunL != null)
	{
		ctrlPlayer.gunL.SetActiveRecursively(false);
	}
	if(ctrlPlayer.knife != null)
	{
		ctrlPlayer.knife.SetActiveRecursively(false);
	}
	if(ctrlPlayer.gunM != null)
	{
		ctrlPlayer.gunM.SetActiveRecursively(false);
	}
	if(ctrlPlayer.gunR == null)
	{
		GameCtrl.GetInstance().GenereSpGun();
	}
	else
	{
		ctrlPlayer.SetGunMount(Player.GunMountPos.RightHand);
	}
}

public void PlaySpAimAni(float crossTime)
{
	ctrlPlayer.animationCtrl.PlayAnimation(1f,crossTime,AnimationType.rightHandIdle_02_game,1f,true);
}

public void PlaySpShootAni()
{
	ctrlPlayer.animationCtrl.PlayAnimation(1f,0f,AnimationType.rightHandShoot_game,1f,true);
}

/// <summary>
/// True once the practice shoot clip passes AnimationCtrl.rShootTime, which is when the shot should
/// fire. IsSpShootAniFinish takes the end mark from its caller instead.
/// </summary>
public bool IsSpAniReachShoot()
{
	return ctrlPlayer.animationCtrl.IsAnimationFinish(AnimationType.rightHandShoot_game,AnimationCtrl.rShootTime);
}

public bool IsSpShootAniFinish(float time)
{
	return ctrlPlayer.animationCtrl.IsAnimationFinish(AnimationType.rightHandShoot_game,time);
}

/// <summary>
/// Puts the Root back under GameCtrl's myPlayer transform and shows all three guns again. It
/// remounts them through the foot and then sets the DoubleFoots and MiddleBack mount points in that
/// order.
/// </summary>
public void RecoverPlayerShootPractice()
{
	ctrlPlayer.Root.parent = GameCtrl.GetInstance().myPlayer.transform;
	ctrlPlayer.Root.localPosition = new Vector3(0,0,0);
	ctrlPlayer.Root.localRotation = Quaternion.identity;
	ctrlPlayer.animationCtrl.PlayAnimation(1f,0f,AnimationType.Idle_01,true);
	ctrlPlayer.animationCtrl.PlayAnimation(1f,0.2f,AnimationType.horseIdleForTransition,true);

	if(ctrlPlayer.gunL != null)
	{
		ctrlPlayer.gunL.SetActiveRecursively(true);
	}
	if(ctrlPlayer.gunR != null)
	{
		ctrlPlayer.gunR.SetActiveRecursively(true);
	}
	if(ctrlPlayer.gunM != null)
	{
		ctrlPlayer.gunM.SetActiveRecursively(true);
	}
	
	ctrlPlayer.MountGunToFoot();
	ctrlPlayer.SetGunMount(Player.GunMountPos.DoubleFoots);
	ctrlPlayer.SetGunMount(Player.GunMountPos.MiddleBack);
}

/// <summary>
/// Same setup as shooting practice, but at the duel start position with the duel idle. A missing
/// right gun is made by GameCtrl, and an existing one goes to the right foot.
/// </summary>
public void InitPlayerQuickDraw()
{
	if(GameCtrl.GetInstance().GetIsOnHorse())
	{
		SetPlayerOffHorse();
		GameCtrl.GetInstance().SetIsOnHorse(false);
	}
	
	DisableMyHorse();
	
	Transform shootPos = QuickDrawPosCtrl.GetInstance().PlayerStartPos;
	
	ctrlPlayer.navMeshAgent.enabled = false;
	ctrlPlayer.SetPosition(shootPos.position);
	ctrlPlayer.navMeshAgent.enabled = true;
	ctrlPlayer.SetRotation(shootPos.rotation.eulerAngles.y);
	
	ctrlPlayer.DisableLook(LookType.gun_look,0.5f);
	ctrlPlayer.SetCurrentMoveStates(CommonMoveStates.MoveType.Idle);
	
	ctrlPlayer.animationCtrl.PlayAnimation(1f,0f,AnimationType.duelIdle01,true);
	if(ctrlPlayer.gunL != null)
	{
		ctrlPlayer.gunL.SetActiveRecursively(false);
	}
	if(ctrlPlayer.knife != null)
	{
		ctrlPlayer.knife.SetActiveRecursively(false);
	}
	if(ctrlPlayer.gunM != null)
	{
		ctrlPlayer.gunM.SetActiveRecursively(false);
	}
	if(ctrlPlayer.gunR == null)
	{
		GameCtrl.GetInstance().GenereQdGun();
	}
	else
	{
		ctrlPlayer.SetGunMount(Player.GunMountPos.RightFoot);
	}
}

public void RecoverPlayerQuickDraw()
{
	ctrlPlayer.Root.parent = GameCtrl.GetInstance().myPlayer.transform;
	ctrlPlayer.Root.localPosition = new Vector3(0,0,0);
	ctrlPlayer.Root.localRotation = Quaternion.identity;
	ctrlPlayer.animationCtrl.PlayAnimation(1f,0f,AnimationType.Idle_01,true);
	ctrlPlayer.animationCtrl.PlayAnimation(1f,0f,AnimationType.bothHandsIdle_01_ForTransition,true);
	
	if(ctrlPlayer.gunL != null)
	{
		ctrlPlayer.gunL.SetActiveRecursively(true);
	}
	if(ctrlPlayer.gunR != null)
	{
		ctrlPlayer.gunR.SetActiveRecursively(true);
	}
	if(ctrlPlayer.gunM != null)
	{
		ctrlPlayer.gunM.SetActiveRecursively(true);
	}
	
	ctrlPlayer.MountGunToFoot();
	ctrlPlayer.SetGunMount(Player.GunMountPos.DoubleFoots);
	ctrlPlayer.SetGunMount(Player.GunMountPos.MiddleBack);
}

// to run mode without target
public void InitPlayerHorseRide(Transform initTransform)
{
	// Mounts at once when the rider is on foot, resets both bodies to the first riding idle, stows
	// the gun, turns off looking, the rider's move collider and the knife, and teleports the horse
	// to initTransform with its nav agent off during the move.
	if(!GameCtrl.GetInstance().GetIsOnHorse())
	{
		SetPlayerOnHorse();
		GameCtrl.GetInstance().SetIsOnHorse(true);
	}
	
	ctrlPlayer.SetCurrentMoveStates(CommonMoveStates.MoveType.Idle);
	myHorse.SetCurrentMoveStates(CommonMoveStates.MoveType.Idle);
	
	ctrlPlayer.animationCtrl.StopAnimationLayer1();
	ctrlPlayer.animationCtrl.PlayAnimation(1f,0f,AnimationType.horseRideIdle01,true);
	
	myHorse.animationCtrl.StopAnimationLayer1();
	myHorse.animationCtrl.PlayAnimation(1f,0f,AnimationType.horseRideIdle01_horse,true);
	
	ctrlPlayer.MountGunToFoot();
	ctrlPlayer.DisableLook(LookType.head_and_gun_look,0.5f);
	
	ctrlPlayer.DisableMoveCollider();
	
	myHorse.navMeshAgent.enabled = false;
	myHorse.SetPosition(initTransform.position);
	myHorse.navMeshAgent.enabled = true;
	myHorse.SetRotation(initTransform.rotation.eulerAngles.y);
	
	ctrlPlayer.DisableKnife();
}

public void RecoverPlayerHorseRide()
{
	ctrlPlayer.animationCtrl.PlayAnimation(1f,0f,AnimationType.horseRideIdle01,true);
}

/// <summary>
/// A step machine that is called every frame and returns true only on the frame the dismount
/// completes. The first step makes the player unhittable, picks a side and starts the clips. The
/// state moves to Finished at the 0.9 mark, and the ground handover happens at 0.99. This method
/// never resets currentGetOffHorseStates to Null, so another dismount needs that reset done between
/// runs.
/// </summary>
public bool GetOffHorse(bool playEffect)
{
	switch(m_dMyCtrlPlayerData.currentGetOffHorseStates)
	{
		case MyCtrlPlayerStates.GetOffHorseStates.Null:
			GameCtrl.GetInstance().SetCanHitPlayer(false);
			myHorse.StopRotate();
			ctrlPlayer.animationCtrl.StopAnimationLayer1();
			
			myHorse.SetCurrentMoveStates(CommonMoveStates.MoveType.Idle);
			if(MyPlayerLoader.GetMyPlayerRealtimeData().isUsingGun)
			{
				ctrlPlayer.MountGunToFoot();
			}
			GameCtrl.GetInstance().cameraCtrl.SetTarget(CameraTBOrbitPos.RunWithHorse2Off,1f);
			
			m_dMyCtrlPlayerData.m_dHorseOnType = JudgePlayerGetOffHorseType();
			
			AudioController.GetInstance().PlaySound(AudioName.horse_down,1f);
			PlayGetOffHorseAnmation(m_dMyCtrlPlayerData.m_dHorseOnType);
			m_dMyCtrlPlayerData.currentGetOffHorseStates = MyCtrlPlayerStates.GetOffHorseStates.PlayingGetOffAnimation;
			break;
		case MyCtrlPlayerStates.GetOffHorseStates.PlayingGetOffAnimation:
			if(GetOffHorseAnmationFinished(0.9f,m_dMyCtrlPlayerData.m_dHorseOnType))
			{
				m_dMyCtrlPlayerData.currentGetOffHorseStates = MyCtrlPlayerStates.GetOffHorseStates.Finished;
			}
			break;
		case MyCtrlPlayerStates.GetOffHorseStates.Finished:
			if(GetOffHorseAnmationFinished(0.99f,m_dMyCtrlPlayerData.m_dHorseOnType))
			{
				// The move collider is turned back on before SetPlayerOffHorse teleports the
				// rider. Input is cleared and the on-horse flag is lowered only after that, and
				// then the player can be hit again.
				ctrlPlayer.EnableMoveCollider();
				SetPlayerOffHorse();
				
				InputPool.ClearHorseButtons();
				ctrlPlayer.animationCtrl.PlayAnimation(1f,AnimationType.bothHandsIdle_01_ForTransition,0f,true);
				ctrlPlayer.animationCtrl.PlayAnimation(1f,0f,AnimationType.Idle_01,true);
				myHorse.animationCtrl.PlayAnimation(1f,AnimationType.horseRideIdle01_horse,true);
				GameCtrl.GetInstance().cameraCtrl.SetTarget(CameraTBOrbitPos.RunWithoutHorse,1f);
				ctrlPlayer.SetCurrentMoveStates(CommonMoveStates.MoveType.RockCtrl);
				GameCtrl.GetInstance().SetIsOnHorse(false);
				GameCtrl.GetInstance().SetCanHitPlayer(true);
				return true;
			}
			break;
	}
	return false;
}

/// <summary>
/// A step machine that is polled until it returns true. Null turns off colliders and navigation and
/// picks the approach. The back approach walks the horse in and sends the rider to the side.
/// PlayerAdjustPos waits for the horse to arrive or the timer to end, then blacks the screen for
/// 0.2 seconds. ReadyGetOnHorse starts the mount clips, and Finished at 0.99 seats the rider and
/// gives the controls to the horse.
/// </summary>
public bool GetOnHorse()
{
	switch(m_dMyCtrlPlayerData.currentGetOnHorseStates)
	{
		case MyCtrlPlayerStates.GetOnHorseStates.Null:
			GameCtrl.GetInstance().SetCanHitPlayer(false);
			myHorse.MoveCollider.enabled = false;
			ctrlPlayer.MoveCollider.enabled = false;
			ctrlPlayer.navMeshAgent.enabled = false;
			
			ctrlPlayer.SetCurrentMoveStates(CommonMoveStates.MoveType.Idle);
			ctrlPlayer.EnableGun();
			if(MyPlayerLoader.GetMyPlayerRealtimeData().isUsingGun)
			{
				ctrlPlayer.MountGunToFoot();
			}
			ctrlPlayer.animationCtrl.StopAnimationLayer1();
			
			m_dMyCtrlPlayerData.m_dHorseOnType = JudgePlayerGetOnHorseType();
			switch(m_dMyCtrlPlayerData.m_dHorseOnType)
			{
				case GetOnHorseType.OutFromBack:
					m_dMyCtrlPlayerData.currentGetOnHorseStates = MyCtrlPlayerStates.GetOnHorseStates.GetOnFromBackOutInit;
					break;
				case GetOnHorseType.Horseleft:
				case GetOnHorseType.HorseRight:
				case GetOnHorseType.HorseBack:
					m_dMyCtrlPlayerData.currentGetOnHorseStates = MyCtrlPlayerStates.GetOnHorseStates.GetOnDirectInit;
					break;
			}
			break;
		case MyCtrlPlayerStates.GetOnHorseStates.GetOnFromBackOutInit:
			// dir points from the camera to the player on XZ. The horse starts 2 units back toward
			// the camera and walks to the player's position set back by its Root's local z. fwd is
			// dir turned 90° on XZ, and the rider backs off along it by the horizontal distance of
			// the left take-on anchor from the horse, so the horse can pull alongside.
			Vector3 pos = ctrlPlayer.GetPosition();
			Vector3 dir = pos - GameCtrl.GetInstance().cameraCtrl.GetPosition();
			dir.y = 0;
			//horse
			EnableMyHorse();
			Vector3 horseStart = pos - 2f * dir.normalized;
			Vector3 horseEnd = pos - myHorse.Root.localPosition.z * dir.normalized;
			myHorse.SetPosition(horseStart);
			
			myHorse.SetRotation(pos - horseStart);
			
			myHorse.navMeshAgent.enabled = false;
			ArriveParam param = new ArriveParam();
			param.destination = horseEnd;
			param.deceleration = Deceleration.fast;
			param.speedType = SpeedType.Walk;
			myHorse.SetCurrentMoveStates(CommonMoveStates.MoveType.ArriveNoNav,param);
			Vector3 fwd = Vector3.zero;
			fwd.x = -dir.z;
			fwd.z = dir.x;
			Vector3 initVec = myHorse.TakeOnLeftHorse.position - myHorse.GetPosition();
			initVec.y = 0;
			param = new ArriveParam();
			param.destination = pos + initVec.magnitude * fwd.normalized;
			param.deceleration = Deceleration.fast;
			param.speedType = SpeedType.Run;
			ctrlPlayer.SetCurrentMoveStates(CommonMoveStates.MoveType.ArriveBackNoNav,param);
			m_dMyCtrlPlayerData.currentGetOnHorseStates = MyCtrlPlayerStates.GetOnHorseStates.PlayerAdjustPos;
			m_dMyCtrlPlayerData.m_tTimeRegulator.ResetPeriodTime(0.7f);
			break;
		case MyCtrlPlayerStates.GetOnHorseStates.GetOnDirectInit:
			m_dMyCtrlPlayerData.m_tTimeRegulator.ResetPeriodTime(-1);
			m_dMyCtrlPlayerData.currentGetOnHorseStates = MyCtrlPlayerStates.GetOnHorseStates.PlayerAdjustPos;
			break;
		case MyCtrlPlayerStates.GetOnHorseStates.PlayerAdjustPos:
			// Either the horse arriving on XZ or the 0.7 second timer set by the back approach
			// moves the sequence on, so an approach that gets blocked cannot hang.
			if(myHorse.IsArriveXZ() || m_dMyCtrlPlayerData.m_tTimeRegulator.IsTimeEnd())
			{
				m_dMyCtrlPlayerData.currentGetOnHorseStates = MyCtrlPlayerStates.GetOnHorseStates.ReadyGetOnHorse;
				UI_Manage.GetInstance().uiCommon.uiScreenEffect.ShowScreenEffect(ScreenColorEffect.Black);
				m_dMyCtrlPlayerData.m_tTimeRegulator.ResetPeriodTime(0.2f);
			}
			break;
		case MyCtrlPlayerStates.GetOnHorseStates.ReadyGetOnHorse:
			if(m_dMyCtrlPlayerData.m_tTimeRegulator.IsTimeEnd())
			{
				AudioController.GetInstance().PlaySoundDelay(AudioName.horse_up,0.5f,1f);
				m_dMyCtrlPlayerData.m_tTimeRegulator.DisableRegulator();
				myHorse.navMeshAgent.enabled = true;
				GameCtrl.GetInstance().cameraCtrl.SetTarget(CameraTBOrbitPos.RunWithoutHorse2On,1f);
				ctrlPlayer.SetCurrentMoveStates(CommonMoveStates.MoveType.Null);
				myHorse.SetCurrentMoveStates(CommonMoveStates.MoveType.Null);
				PlayGetOnHorseAnmation(m_dMyCtrlPlayerData.m_dHorseOnType);
				m_dMyCtrlPlayerData.currentGetOnHorseStates = MyCtrlPlayerStates.GetOnHorseStates.PlayingGetOnHorse;
				ctrlPlayer.SetShadowEnable(false);
				myHorse.SetShadowEnable(false);
				CharacterShadowTest shadows = myHorse.shadowTest;
				shadows.shadowCasterLayer |= GameCtrl.PlayerLayerMask;
				myHorse.SetShadowEnable(true);
			}
			break;
		case MyCtrlPlayerStates.GetOnHorseStates.PlayingGetOnHorse:
			if(GetOnHorseAnmationFinished(0.9f,m_dMyCtrlPlayerData.m_dHorseOnType))
			{
				m_dMyCtrlPlayerData.currentGetOnHorseStates = MyCtrlPlayerStates.GetOnHorseStates.Finished;
			}
			break;
		case MyCtrlPlayerStates.GetOnHorseStates.Finished:
			if(GetOnHorseAnmationFinished(0.99f,m_dMyCtrlPlayerData.m_dHorseOnType))
			{
				// Re-hangs the rider on HumanHangParent, moving it off the side anchor used by the
				// clip. Input is cleared and the camera is switched. The horse's physics and
				// collider are turned on, and it takes rocker control before the flags are raised.
				ctrlPlayer.Root.parent = myHorse.HumanHangParent;
				ctrlPlayer.Root.localPosition = Vector3.zero;
				ctrlPlayer.Root.localRotation = Quaternion.identity;
				ctrlPlayer.animationCtrl.StopAnimationLayer1();
				ctrlPlayer.animationCtrl.PlayAnimation(1f,0f,AnimationType.horseRideIdle01,true);
				
				myHorse.animationCtrl.StopAnimationLayer1();
				myHorse.animationCtrl.PlayAnimation(1f,0f,AnimationType.horseRideIdle01_horse,true);
				ctrlPlayer.DisableMoveCollider();
				InputPool.ClearHorseButtons();
				GameCtrl.GetInstance().cameraCtrl.SetTarget(CameraTBOrbitPos.RunWithHorse,1f);
				myHorse.navMeshAgent.Stop();
				myHorse.SetCurrentMoveStates(CommonMoveStates.MoveType.RockCtrl);
				
				myHorse.gameObject.rigidbody.isKinematic = false;
				myHorse.MoveCollider.enabled = true;
				GameCtrl.GetInstance().SetIsOnHorse(true);
				GameCtrl.GetInstance().SetCanHitPlayer(true);
				return true;
			}
			break;
	}
	return false;
}

/// <summary>
/// Keeps myHorse and replaces its model. It returns early when the horse is the same or either side
/// is null. The old model Root is destroyed, and myHorse moves to the new horse's pose and adopts
/// its Root. The bones, the animation and the collider regions are then rebuilt, and every child is
/// moved to the own-horse layer so that gun masks and shadows treat it as the player's horse.
/// </summary>
public void ChangeMyHorse(Player newHorse)
{
	if(newHorse == myHorse || newHorse == null || myHorse == null || myHorse.Root == null)
	{
		return;
	}
	GameObject oldHorse = myHorse.Root.gameObject;
	oldHorse.transform.parent = null;
	GameObject.DestroyImmediate(oldHorse);
	
	myHorse.SetPosition(newHorse.GetPosition());
	myHorse.SetRotation(newHorse.GetRotation().eulerAngles.y);
	newHorse.Root.transform.parent = myHorse.transform;
	newHorse.Root.transform.localPosition = Vector3.zero;
	newHorse.Root.transform.localRotation = Quaternion.identity;
	myHorse.SetPlayerBones(newHorse.Root,ModelBonesType.Horse);
	myHorse.animationCtrl.InitAnmation(myHorse,newHorse.Root.gameObject,ModelBonesType.Horse,AnimalType.Horse1);
	GameRegion.SetColliderRegion(ModelBonesType.Horse,myHorse);
	Transform[] temp = newHorse.Root.GetComponentsInChildren<Transform>();
	foreach(Transform child in temp)
	{
		child.gameObject.layer = GameCtrl.MyHorseLayer;
	}
	SkinnedMeshRenderer[] meshs = newHorse.Root.GetComponentsInChildren<SkinnedMeshRenderer>();
	foreach(SkinnedMeshRenderer mesh in meshs)
	{
		// Changing sharedMaterial changes the shader for every renderer that shares the material,
		// not just this horse.
		if(GameSystemSetting.ShouldPlayerUseLightProbe())
		{
			mesh.useLightProbes = true;
			mesh.sharedMaterial.shader = Shader.Find("Mobile/Diffuse");
		}
		else
		{
			mesh.sharedMaterial.shader = Shader.Find("Unlit/Texture");
		}
		mesh.updateWhenOffscreen = true;
	}
	
	myHorse.SetActive(true);
	// The new horse's Root was moved under myHorse beforehand, so destroying the now-empty source
	// object and removing it from the enemy factory leaves the adopted model in place.
	GameCtrl.GetInstance().m_pEnemyFactory.DeletePlayerBase(newHorse.m_player);
	GameObject.DestroyImmediate(newHorse.gameObject);
}

/// <summary>
/// Returns the closest nav-mesh point of the three take-on anchors to the rider, preferring left,
/// then right, then back on ties. An anchor whose sampling fails is replaced by a point
/// (1000,1000,1000) away so that it loses any comparison. If all three fail, that far point is
/// returned.
/// </summary>
public Vector3 GetGetOnHorsePos()
{
	Vector3 mypos = ctrlPlayer.GetPosition();
	Vector3 res = Vector3.zero;
	if(!MathfVec.SampleNavMesh(myHorse.TakeOnLeftHorse.position,GameCtrl.NavMeshAllMask,ref res))
	{
		res = mypos + new Vector3(1000,1000,1000);
	}
	Vector3 right = Vector3.zero;
	if(!MathfVec.SampleNavMesh(myHorse.TakeOnRightHorse.position,GameCtrl.NavMeshAllMask,ref right))
	{
		right = mypos + new Vector3(1000,1000,1000);
	}
	Vector3 back = Vector3.zero;
	if(!MathfVec.SampleNavMesh(myHorse.TakeOnBackHorse.position,GameCtrl.NavMeshAllMask,ref back))
	{
		back = mypos + new Vector3(1000,1000,1000);
	}
	Vector3 final = res;
	if((mypos - final).sqrMagnitude > (mypos - right).sqrMagnitude)
	{
		final = right;
	}
	if((mypos - final).sqrMagnitude > (mypos - back).sqrMagnitude)
	{
		final = back;
	}
	return final;
}

#region 	Play Other Mode Idle

/// <summary>
/// Dismounts at once, stows the weapons, hides the horse and then hides the rider itself for the
/// dart mode.
/// </summary>
public void InitPlayerDart()
{
	if(GameCtrl.GetInstance().GetIsOnHorse())
	{
		SetPlayerOffHorse();
		GameCtrl.GetInstance().SetIsOnHorse(false);
	}
	DisableMyHorse();
	ctrlPlayer.MountGunToFoot();
	ctrlPlayer.SetCurrentMoveStates(CommonMoveStates.MoveType.Idle);
	ctrlPlayer.DisableKnife();
	DisablePlayer();
}

/// <summary>
/// Shows the rider again, blends from the idle into the transition idle and gives back rocker
/// control with the gun stowed and the knife off.
/// </summary>
public void RecoverPlayerDart()
{
	EnablePlayer();
	ctrlPlayer.animationCtrl.PlayAnimation(1f,0f,AnimationType.Idle_01,true);
	ctrlPlayer.animationCtrl.PlayAnimation(1f,0.2f,AnimationType.horseIdleForTransition,true);
	ctrlPlayer.SetCurrentMoveStates(CommonMoveStates.MoveType.RockCtrl);
	ctrlPlayer.MountGunToFoot();
	ctrlPlayer.DisableKnife();
}

#endregion

}
