/*
 * Lists three kinds of weapon: Gun_Long, Gun_Short and Knife.
 */
using UnityEngine;

public enum WeaponType
{
	Gun_Long,
	Gun_Short,
	Knife,
}
