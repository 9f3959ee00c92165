/*
 * Names the two kinds of supply, Blood and Bullet.
 */
using UnityEngine;

public enum SupplyType
{
	Blood,
	Bullet,
}
