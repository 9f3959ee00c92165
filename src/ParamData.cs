using UnityEngine;

/// <summary>
/// The player controller's tuning: angles in degrees, times in seconds, speeds in units a second.
/// </summary>
public static class ParamData
{
	public static float AimTargetCanNotShootLoseTime = 1.5f;
	public static float AimTargetUnfocesLoseTime = 3f;
	public static float GunHitHeadHurtRadio = 2f;
	public static float ShouldRotateAngleNotRun = 30f;
	public static float ShouldRotateAngleRunning = 20f;
	public static float knifeAttackRangeAngle = 120f;
	public static float knifeAttakAngle = 45f;
	// The wait between two knife attacks.
	public static float knifeAttackTime = 0.8f;
	public static int HorseMaxBlood = 200;
	public static int EnemyMaxBlood = 100;
	public static float PlayerWalkSpeed = 1.5f;
	public static float PlayerRunSpeed = 4f;
	public static float HorseRunSpeed = 8f;
	public static float HorseSprintSpeed = 14f;
	// How far the body turns in a second toward where it goes.
	public static float TurnSpeed = 360f;
	// How long the horse can sprint at full breath, and how fast the breath comes back (a second of sprint per this many seconds).
	public static float HorseSprintTime = 5f;
	public static float HorseSprintRecoverTime = 2f;
}
