using System;
using System.Collections.Generic;
using UnityEngine;

public enum SupplyType
{
	Blood,
	Bullet,
}
