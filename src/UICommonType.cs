using System;
using System.Collections.Generic;
using UnityEngine;

public enum UICommonType
{
	Back,
	Blood,
	Coin_Gem,
	MyJoystick,
	UICamerRotate,
}
