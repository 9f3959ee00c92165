using UnityEngine;

/// <summary>
/// Where an effect plays: a position (local to the parent when there is one), rotation and scale.
/// </summary>
public class EffectParam
{
	public Vector3 pos;
	public Vector3 rot;
	public float scale;
	public Transform parent;
	public ScenePosType posType;
	public bool ignoreTimeScale;

	public EffectParam(Vector3 pos, Vector3 rot, float scale, Transform parent, ScenePosType posType = ScenePosType.Null, bool ignoreTimeScale = false)
	{
		this.pos = pos;
		this.rot = rot;
		this.scale = scale;
		this.parent = parent;
		this.posType = posType;
		this.ignoreTimeScale = ignoreTimeScale;
	}
}
