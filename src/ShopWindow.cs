using System;
using System.Collections.Generic;
using UnityEngine;

public enum ShopWindow
{
	Null,
	Box,
	Clothes,
	Guns,
	Horse,
	Supplies,
	Weapon,
}
