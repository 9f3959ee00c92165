using UnityEngine;

public static class ShootPracticeCtrl
{
	public static void ClearCombo() { throw new System.NotImplementedException(); }
}
