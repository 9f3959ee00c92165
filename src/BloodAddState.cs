/*
 * Show states for adding blood: big or small, with buying or without.
 */
using UnityEngine;

public enum BloodAddState
{
	Null,
	ShowBig,
	ShowBuyBig,
	ShowBuySmall,
	ShowSmall,
}
