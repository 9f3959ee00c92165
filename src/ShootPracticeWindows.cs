/*
 * The shoot practice's windows; Ready2Enter is the only value.
 */
using UnityEngine;

public enum ShootPracticeWindows
{
	Ready2Enter,
}
