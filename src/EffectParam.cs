using System;
using System.Collections.Generic;
using UnityEngine;

public class EffectParam
{
	public EffectParam(Vector3 pos, Vector3 rot, float scale, Transform parent, ScenePosType posType = ScenePosType.Null, bool b = false) { throw new System.NotImplementedException(); }
}
