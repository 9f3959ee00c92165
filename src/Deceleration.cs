/*
 * A deceleration setting with a single value: fast.
 */
using UnityEngine;

public enum Deceleration
{
	fast,
}
