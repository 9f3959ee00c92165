using System;
using System.Collections.Generic;
using UnityEngine;

public enum ScreenColorEffect
{
	Black,
	BloodDown,
	BloodLeft,
	BloodRight,
	BloodTop,
}
