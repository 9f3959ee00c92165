using System;
using System.Collections.Generic;
using UnityEngine;

public enum TwentyOneWindows
{
	Null,
	Playing_Bet,
	Ready2Enter,
}
