using System;
using System.Collections.Generic;
using UnityEngine;

public enum QuickDrawWindows
{
	Ready2Enter,
}
