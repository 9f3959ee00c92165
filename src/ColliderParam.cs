using UnityEngine;

/// <summary>
/// What the player has come near: the kind of collider and, for a mission sender, its mission
/// (a ColliderMissionParam).
/// </summary>
public class ColliderParam
{
	public ColliderType collideType;
	public object extraCollider;

	public ColliderParam(ColliderType _collideType, object _extraCollider)
	{
		collideType = _collideType;
		extraCollider = _extraCollider;
	}
}
