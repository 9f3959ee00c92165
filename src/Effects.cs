/*
 * Named effects placed by an EffectParam: two hit kinds and three gun shots.
 */
using UnityEngine;

public enum Effects
{
	GunHitBlood,
	GunHitWood,
	Gunshoot_Pistol,
	Gunshoot_Rifle,
	Gunshoot_Shotgun,
}
