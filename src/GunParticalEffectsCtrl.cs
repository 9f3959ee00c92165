using System;
using System.Collections.Generic;
using UnityEngine;

public class GunParticalEffectsCtrl
{
	public static GunParticalEffectsCtrl GetInstance() { throw new System.NotImplementedException(); }
	public void PlayEffect(Effects effect, EffectParam param, object third) { throw new System.NotImplementedException(); }
}
