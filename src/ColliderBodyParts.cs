/*
 * GameRegion gives horses only a Body box; people get both Body and Head.
 */
using UnityEngine;

public enum ColliderBodyParts
{
	Body,
	Head,
}
