/*
 * What the player has come near, held in ColliderParam.collideType.
 */
using UnityEngine;

public enum ColliderType
{
	Dart,
	HorseRide,
	/// <summary>
	/// Mission senders also carry a ColliderMissionParam in extraCollider.
	/// </summary>
	MissionBranchSender,
	MissionMainSender,
	NearAnimal,
	NearNpc,
	QuickDraw,
	SceneInOut_Bar,
	SceneInOut_Canyon,
	SceneInOut_Cell,
	SceneInOut_Cemetery,
	SceneInOut_Forest,
	SceneInOut_Mine,
	SceneInOut_NoviceVillage,
	ShootingPractice,
	TwentyOne,
}
