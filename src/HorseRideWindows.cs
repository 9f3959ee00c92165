using System;
using System.Collections.Generic;
using UnityEngine;

public enum HorseRideWindows
{
	Ready2Enter,
}
