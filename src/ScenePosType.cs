/*
 * A kind of scene position; Null is the only value.
 */
using UnityEngine;

public enum ScenePosType
{
	Null,
}
