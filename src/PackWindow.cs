/*
 * Names the pack's windows: none, animal skins, blood, bullets or gun parts.
 */
using UnityEngine;

public enum PackWindow
{
	Null,
	AniSkin,
	Blood,
	Bullet,
	GunPart,
}
