using UnityEngine;

/// <summary>
/// The clips, by the name they have in the models' Animation; Null is no clip.
/// </summary>
public enum AnimationType
{
	Null,
	IdleForTransitionHead_horse,
	IdleForTransition_horse,
	Idle_01,
	bothHandsIdle_01_ForTransition,
	die01,
	duelIdle01,
	horseFallDie,
	horseIdleForTransition,
	horseRideIdle01,
	horseRideIdle01_horse,
	horseRideIdle02,
	horseRideIdle02_horse,
	horseSpeedDown,
	horseSpeedDown_horse,
	horseTakeOff_left,
	horseTakeOff_left_horse,
	horseTakeOff_right,
	horseTakeOff_right_horse,
	horseTakeOn_back,
	horseTakeOn_back_horse,
	horseTakeOn_left,
	horseTakeOn_left_horse,
	horseTakeOn_right,
	horseTakeOn_right_horse,
	horseTurnLeft,
	horseTurnLeftHead_horse,
	horseTurnLeft_horse_idle,
	horseTurnLeft_idle,
	horseTurnRight,
	horseTurnRightHead_horse,
	horseTurnRight_horse_idle,
	horseTurnRight_idle,
	rightHandIdle_02_game,
	rightHandShoot_game,
}
