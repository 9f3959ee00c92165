using System;
using System.Collections.Generic;
using UnityEngine;

public enum ShopButtonState
{
	Buy,
	Equiped,
	Open,
	Owned,
}
