/*
 * Names four model bone sets: cowboy, horse, lady and NPC.
 */
using UnityEngine;

public enum ModelBonesType
{
	Cowboy,
	Horse,
	Lady,
	NPC,
}
