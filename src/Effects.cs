using System;
using System.Collections.Generic;
using UnityEngine;

public enum Effects
{
	GunHitBlood,
	GunHitWood,
	Gunshoot_Pistol,
	Gunshoot_Rifle,
	Gunshoot_Shotgun,
}
