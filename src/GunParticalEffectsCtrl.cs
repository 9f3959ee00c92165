using UnityEngine;

/// <summary>
/// Plays the gun effects (muzzle flashes, blood and wood hits); here it prints them.
/// </summary>
public class GunParticalEffectsCtrl
{
	private static GunParticalEffectsCtrl instance = new GunParticalEffectsCtrl();

	public static GunParticalEffectsCtrl GetInstance()
	{
		return instance;
	}

	public void PlayEffect(Effects effect, EffectParam param, object third)
	{
		Debug.Log("[effect] " + effect + (param.parent != null ? " on " + param.parent.name : " at " + param.pos));
	}
}
