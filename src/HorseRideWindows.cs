/*
 * Names the horse-riding window states; Ready2Enter is the only value.
 */
using UnityEngine;

public enum HorseRideWindows
{
	Ready2Enter,
}
