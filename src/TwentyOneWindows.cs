/*
 * Names which twenty-one screen is meant: Null, Playing_Bet or Ready2Enter.
 */
using UnityEngine;

public enum TwentyOneWindows
{
	Null,
	Playing_Bet,
	Ready2Enter,
}
