/*
 * Names the steps of the tutorial on the playing screen.
 */
using UnityEngine;

public enum UIPlayingTutorialStep
{
	Setp_MoveToDest,
	Setp_ShootEnemy,
	Step_CallHorse,
	Step_EnemyDied,
	Step_GetBlood,
	Step_GoPickDrops,
	Step_RidingHorse,
	Step_UseKnifeAttack,
	Step_WaitingClickStore,
	Step_WalkingToTown,
}
