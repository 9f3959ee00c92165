/*
 * Names the shared screen parts that UI_Common.Show and Hide switch.
 */
using UnityEngine;

public enum UICommonType
{
	Back,
	Blood,
	Coin_Gem,
	MyJoystick,
	UICamerRotate,
}
