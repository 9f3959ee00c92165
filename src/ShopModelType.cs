/*
 * The model the shop shows: none, box, horse, player, supply or weapon.
 */
using UnityEngine;

public enum ShopModelType
{
	Null,
	Box,
	Horse,
	Player,
	Supply,
	Weapon,
}
