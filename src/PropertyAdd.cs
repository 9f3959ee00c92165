/*
 * Bonuses to all, gun, headshot and knife damage, defence, and free continues.
 */
using UnityEngine;

public class PropertyAdd
{
	public float AllDamageUp;
	public int FreeContinueTimes;
	public float GunDamageUp_Human;
	public float GunDamageUp_NonHuman;
	public float HeadshotDamageUp;
	public float KnifeDamageUp;
	public float defence;
}
