/*
 * The quick-draw duel's windows; Ready2Enter is the only value.
 */
using UnityEngine;

public enum QuickDrawWindows
{
	Ready2Enter,
}
