using System;
using System.Collections.Generic;
using UnityEngine;

public enum PackWindow
{
	Null,
	AniSkin,
	Blood,
	Bullet,
	GunPart,
}
