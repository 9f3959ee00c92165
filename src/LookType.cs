/*
 * Names two look modes: the gun alone, or the head and gun.
 */
using UnityEngine;

public enum LookType
{
	gun_look,
	head_and_gun_look,
}
