using System;
using System.Collections.Generic;
using UnityEngine;

public static class GameRegion
{
	public static Vector3[] GunNozzle;
	public static Vector3[] GunShellPos;
	public static void SetColliderRegion(ModelBonesType type, Player player) { throw new System.NotImplementedException(); }
}
