/*
 * Dart windows have a single value here: Ready2Enter.
 */
using UnityEngine;

public enum DartWindows
{
	Ready2Enter,
}
