/*
 * Names the mini map's states; MiniMapWithHints is the only value.
 */
using UnityEngine;

public enum MiniMapState
{
	MiniMapWithHints,
}
