using System;
using System.Collections.Generic;
using UnityEngine;

public static class InputPool
{
	public static bool IsTouchRockBegin;
	public static bool IsTouchingRock;
	public static Vector2 RockPreTouchingPos;
	public static Vector2 RockTouchingPos;
	public static bool buttonBulletsReload;
	public static bool buttonHorseSprint;
	public static bool buttonOnHorse;
	public static bool buttonShootClicked;
	public static bool buttonShootPressing;
	public static bool isTouchRockEnd;
	public static void ClearHorseButtons() { throw new System.NotImplementedException(); }
}
