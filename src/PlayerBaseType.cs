/*
 * The kind of body, which picks its layer and its starting blood.
 */
using UnityEngine;

public enum PlayerBaseType
{
	Cowboy,
	Horse,
	Enemy,
}
