using UnityEngine;

/// <summary>
/// What the phone can afford: a phone with little memory skips the shop's 3-D models, light probes
/// and a few heavy screens.
/// </summary>
public static class GameSystemSetting
{
	public static bool IsVeryBadPhone()
	{
		return SystemInfo.systemMemorySize < 512;
	}

	public static bool ShouldPlayerUseLightProbe()
	{
		return !IsVeryBadPhone();
	}

	public static bool ShouldShowShopHorseModel()
	{
		return !IsVeryBadPhone();
	}

	public static bool ShouldShowShopPlayerModel()
	{
		return !IsVeryBadPhone();
	}

	public static bool ShouldShowShopWeaponModel()
	{
		return !IsVeryBadPhone();
	}
}
