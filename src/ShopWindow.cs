using UnityEngine;

/// <summary>
/// The shop's tabs.
/// </summary>
public enum ShopWindow
{
	Null,
	Clothes,
	Weapon,
	Horse,
	Supplies,
	Box,
}
