/*
 * Screen effects: black, or blood at the bottom, left, right or top.
 */
using UnityEngine;

public enum ScreenColorEffect
{
	Black,
	BloodDown,
	BloodLeft,
	BloodRight,
	BloodTop,
}
