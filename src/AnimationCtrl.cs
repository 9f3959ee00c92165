using System;
using System.Collections.Generic;
using UnityEngine;

public class AnimationCtrl
{
	// Lengths in seconds of the reload animations of two pistols, one pistol and a long gun.
	public static float bothHandReloadTime = 2f;
	public static float longGunReloadTime = 2.5f;
	public static float rShootTime;
	public static float rightHandReloadTime = 1.5f;
	public AnimationType GetCurrentAnimationTypeLayer1() { throw new System.NotImplementedException(); }
	public void InitAnmation(Player player, GameObject model, ModelBonesType bones, AnimalType animal) { throw new System.NotImplementedException(); }
	public bool IsAnimationFinish(AnimationType type, float time) { throw new System.NotImplementedException(); }
	public void PlayAnimation(float speed, AnimationType type, bool b) { throw new System.NotImplementedException(); }
	public void PlayAnimation(float speed, AnimationType type, float f, bool b) { throw new System.NotImplementedException(); }
	public void PlayAnimation(float speed, float crossTime, AnimationType type, bool b) { throw new System.NotImplementedException(); }
	public void PlayAnimation(float speed, float crossTime, AnimationType type, float f, bool b) { throw new System.NotImplementedException(); }
	public void StopAnimationLayer1() { throw new System.NotImplementedException(); }
}
