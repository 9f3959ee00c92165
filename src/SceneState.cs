/*
 * The states of a scene; ForFighting is the only value.
 */
using UnityEngine;

public enum SceneState
{
	ForFighting,
}
