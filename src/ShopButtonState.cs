/*
 * What a shop item's button offers or shows: buy, equipped, open, owned.
 */
using UnityEngine;

public enum ShopButtonState
{
	Buy,
	Equiped,
	Open,
	Owned,
}
