using System;
using System.Collections.Generic;
using UnityEngine;

public static class ParamData
{
	public static float AimTargetCanNotShootLoseTime;
	public static float AimTargetUnfocesLoseTime;
	public static float GunHitHeadHurtRadio;
	public static float ShouldRotateAngleNotRun;
	public static float ShouldRotateAngleRunning;
	public static float knifeAttackRangeAngle;
	public static float knifeAttakAngle;
}
