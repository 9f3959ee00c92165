using UnityEngine;

/// <summary>
/// The shoot practice's combo: the practice targets hit one after another.
/// </summary>
public static class ShootPracticeCtrl
{
	public static int combo = 0;

	/// <summary>
	/// A practice shot missed the targets: the combo starts again.
	/// </summary>
	public static void ClearCombo()
	{
		combo = 0;
	}
}
