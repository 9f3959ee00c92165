/*
 * Keeps the player's money, settings, one-time hint flags, day stamps, missions, ammunition, vials
 * and goods in PlayerPrefs, behind static properties that all go through four private helpers.
 * Nothing is cached in this class, so each read asks PlayerPrefs again. Gold and Gem have no
 * setters, so money changes only through AddGold, AddGem, SaveGold and SaveGem. GetGoodsNum and
 * SetGoodsNum reach the goods, vial and ammunition counts by reflection on these same properties,
 * so they share their keys and their new-player values.
 */
using UnityEngine;

/// <summary>
/// The player's saved state. Every member reads and writes PlayerPrefs at once under its own name
/// as key (bools as 0/1), so a change is kept without any save call. The second argument of each
/// read is the value of a new player.
/// </summary>
public static class GameDataSave
{
	/// <summary>
	/// Each key string is the only link to the stored value, so changing one makes every existing
	/// save read the default again.
	/// </summary>
	private static int GetInt(string key, int defaultValue)
	{
		return PlayerPrefs.GetInt(key, defaultValue);
	}

	private static void SetInt(string key, int value)
	{
		PlayerPrefs.SetInt(key, value);
	}

	private static bool GetBool(string key, bool defaultValue)
	{
		// A key never written returns the given default; any stored value other than 1, not only
		// 0, reads as false.
		return PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) == 1;
	}

	private static void SetBool(string key, bool value)
	{
		PlayerPrefs.SetInt(key, value ? 1 : 0);
	}

	#region money
	public static int Gold
	{
		// Read-only on purpose of the class layout: writes go through AddGold or SaveGold, both
		// under the same "Gold" key.
		get { return GetInt("Gold", 500); }
	}

	public static int Gem
	{
		get { return GetInt("Gem", 20); }
	}

	// A negative num spends.
	public static void AddGold(int num)
	{
		// Reads through Gold, so a new player's first change starts from 500: AddGold(-120) saves
		// 380. No bound is applied here, so AddGold(-600) on 500 saves -100.
		SetInt("Gold", Gold + num);
	}

	public static void AddGem(int num)
	{
		SetInt("Gem", Gem + num);
	}

	public static void SaveGold(int gold)
	{
		// Overwrites the balance outright, where AddGold adds to what is stored.
		SetInt("Gold", gold);
	}

	public static void SaveGem(int gem)
	{
		SetInt("Gem", gem);
	}
	#endregion

	#region settings
	public static bool IsMusicOn
	{
		get { return GetBool("IsMusicOn", true); }
		set { SetBool("IsMusicOn", value); }
	}

	public static bool IsSFXOn
	{
		get { return GetBool("IsSFXOn", true); }
		set { SetBool("IsSFXOn", value); }
	}

	public static bool IsNotificationOn
	{
		get { return GetBool("IsNotificationOn", true); }
		set { SetBool("IsNotificationOn", value); }
	}
	#endregion

	#region tutorials and one-time hints
	// The first-play tutorials count as done, so a new player starts past them.
	public static bool HasPlayedTutorial
	{
		get { return GetBool("HasPlayedTutorial", true); }
		set { SetBool("HasPlayedTutorial", value); }
	}

	public static bool TutorialMapFinshed
	{
		get { return GetBool("TutorialMapFinshed", true); }
		set { SetBool("TutorialMapFinshed", value); }
	}

	public static bool TutorialStoreFinshed
	{
		get { return GetBool("TutorialStoreFinshed", true); }
		set { SetBool("TutorialStoreFinshed", value); }
	}

	// The hints below are shown once to every player, so they start unseen.
	public static bool HasPlayedSevenDailyTutorial
	{
		get { return GetBool("HasPlayedSevenDailyTutorial", false); }
		set { SetBool("HasPlayedSevenDailyTutorial", value); }
	}

	public static bool HasPlayedUpgradWeapon
	{
		get { return GetBool("HasPlayedUpgradWeapon", false); }
		set { SetBool("HasPlayedUpgradWeapon", value); }
	}

	public static bool HasPlayedBuyWeapon
	{
		get { return GetBool("HasPlayedBuyWeapon", false); }
		set { SetBool("HasPlayedBuyWeapon", value); }
	}

	public static bool HasPlayedCloseGiveUp
	{
		get { return GetBool("HasPlayedCloseGiveUp", false); }
		set { SetBool("HasPlayedCloseGiveUp", value); }
	}

	public static bool HasShowBoxHelp
	{
		get { return GetBool("HasShowBoxHelp", false); }
		set { SetBool("HasShowBoxHelp", value); }
	}

	public static bool HasShownBuyBulletTutorial
	{
		get { return GetBool("HasShownBuyBulletTutorial", false); }
		set { SetBool("HasShownBuyBulletTutorial", value); }
	}

	public static bool HasClickedSpecialOffer
	{
		get { return GetBool("HasClickedSpecialOffer", false); }
		set { SetBool("HasClickedSpecialOffer", value); }
	}

	public static bool ShowedRate
	{
		get { return GetBool("ShowedRate", false); }
		set { SetBool("ShowedRate", value); }
	}
	#endregion

	#region days
	// Below 0: never claimed; 0: claimed while the server time was not ready; else the server day.
	public static int DailuBonusRewardDay
	{
		get { return GetInt("DailuBonusRewardDay", -1); }
		set { SetInt("DailuBonusRewardDay", value); }
	}

	public static int DailuBonusHasRewardDays
	{
		get { return GetInt("DailuBonusHasRewardDays", 0); }
		set { SetInt("DailuBonusHasRewardDays", value); }
	}

	public static int FreeRevivalDayTime
	{
		get { return GetInt("FreeRevivalDayTime", 0); }
		set { SetInt("FreeRevivalDayTime", value); }
	}

	public static int FreeRevivalTimesToday
	{
		get { return GetInt("FreeRevivalTimesToday", 0); }
		set { SetInt("FreeRevivalTimesToday", value); }
	}

	public static int LTO_ShowDay_InStore
	{
		get { return GetInt("LTO_ShowDay_InStore", 0); }
		set { SetInt("LTO_ShowDay_InStore", value); }
	}

	public static int VipRewardDay
	{
		get { return GetInt("VipRewardDay", 0); }
		set { SetInt("VipRewardDay", value); }
	}

	// The VIP level, 0 without VIP. Buying VIP is not part of this code base: nothing raises it.
	public static int VipLevel
	{
		get { return GetInt("VipLevel", 0); }
	}
	#endregion

	#region missions
	public static int MissionMainID
	{
		get { return GetInt("MissionMainID", 1); }
		// Both mission counters start at 1 for a new player, so the first mission id is 1, not 0.
		set { SetInt("MissionMainID", value); }
	}

	public static int MissionBranchID
	{
		get { return GetInt("MissionBranchID", 1); }
		set { SetInt("MissionBranchID", value); }
	}

	// True while the mission being played is the main one, false for a branch mission.
	public static bool ReceivedCurMissionMain
	{
		get { return GetBool("ReceivedCurMissionMain", false); }
		set { SetBool("ReceivedCurMissionMain", value); }
	}
	#endregion

	#region supplies
	public static int PistolBullet
	{
		get { return GetInt("PistolBullet", 60); }
		// The setters write any value as given; nothing in this class keeps a count within its Max
		// partner, so a caller adding ammunition must hold it to PistolBulletMax itself, 120 for a
		// new player.
		set { SetInt("PistolBullet", value); }
	}

	public static int PistolBulletMax
	{
		get { return GetInt("PistolBulletMax", 120); }
		set { SetInt("PistolBulletMax", value); }
	}

	public static int ShotgunBullet
	{
		get { return GetInt("ShotgunBullet", 20); }
		set { SetInt("ShotgunBullet", value); }
	}

	public static int ShotgunBulletMax
	{
		get { return GetInt("ShotgunBulletMax", 40); }
		set { SetInt("ShotgunBulletMax", value); }
	}

	public static int RilfeBullet
	{
		get { return GetInt("RilfeBullet", 30); }
		set { SetInt("RilfeBullet", value); }
	}

	public static int RilfeBulletMax
	{
		get { return GetInt("RilfeBulletMax", 60); }
		set { SetInt("RilfeBulletMax", value); }
	}

	public static int ReadPistolBullet()
	{
		// The Read methods return exactly what the matching property getter returns, default
		// included.
		return PistolBullet;
	}

	public static int ReadShotgunBullet()
	{
		return ShotgunBullet;
	}

	public static int ReadRilfeBullet()
	{
		return RilfeBullet;
	}

	// Min = the small blood vial, Max = the big one.
	public static int MinBloodCurNum
	{
		// A new player holds 3 small and 1 big vial, against capacities of 10 and 5.
		get { return GetInt("MinBloodCurNum", 3); }
		set { SetInt("MinBloodCurNum", value); }
	}

	public static int MinBloodMaxNum
	{
		get { return GetInt("MinBloodMaxNum", 10); }
		set { SetInt("MinBloodMaxNum", value); }
	}

	public static int MaxBloodCurNum
	{
		get { return GetInt("MaxBloodCurNum", 1); }
		set { SetInt("MaxBloodCurNum", value); }
	}

	public static int MaxBloodMaxNum
	{
		get { return GetInt("MaxBloodMaxNum", 5); }
		set { SetInt("MaxBloodMaxNum", value); }
	}
	#endregion

	#region goods
	public static int GunPart1
	{
		get { return GetInt("GunPart1", 0); }
		set { SetInt("GunPart1", value); }
	}

	public static int GunPart2
	{
		get { return GetInt("GunPart2", 0); }
		set { SetInt("GunPart2", value); }
	}

	public static int GunPart3
	{
		get { return GetInt("GunPart3", 0); }
		set { SetInt("GunPart3", value); }
	}

	public static int GunPart4
	{
		get { return GetInt("GunPart4", 0); }
		set { SetInt("GunPart4", value); }
	}

	// The whisky bottles the player holds (DropGoodsType.WHISKY).
	public static int CollectableBottle
	{
		get { return GetInt("CollectableBottle", 0); }
		set { SetInt("CollectableBottle", value); }
	}

	public static int FoxSkin
	{
		get { return GetInt("FoxSkin", 0); }
		set { SetInt("FoxSkin", value); }
	}

	public static int DeerSkin
	{
		get { return GetInt("DeerSkin", 0); }
		set { SetInt("DeerSkin", value); }
	}

	public static int WolfSkin
	{
		get { return GetInt("WolfSkin", 0); }
		set { SetInt("WolfSkin", value); }
	}

	public static int BearSkin
	{
		get { return GetInt("BearSkin", 0); }
		set { SetInt("BearSkin", value); }
	}

	public static int CheetahSkin
	{
		get { return GetInt("CheetahSkin", 0); }
		set { SetInt("CheetahSkin", value); }
	}
	#endregion

	/// <summary>
	/// The saved property that counts a goods type in the player's pack: gun parts and skins keep
	/// their own names.
	/// </summary>
	private static System.Reflection.PropertyInfo GoodsProperty(DropGoodsType type)
	{
		// Goods types not matched in the switch use their enum name as the property name, so a new
		// goods type needs a property of exactly that name in this class, or a case below.
		string name = type.ToString();
		switch (type)
		{
		case DropGoodsType.WHISKY: name = "CollectableBottle"; break;
		case DropGoodsType.BloodVial: name = "MinBloodCurNum"; break;
		case DropGoodsType.BigBloodVial: name = "MaxBloodCurNum"; break;
		case DropGoodsType.PistolAmmo: name = "PistolBullet"; break;
		case DropGoodsType.ShotgunAmmo: name = "ShotgunBullet"; break;
		case DropGoodsType.RifleAmmo: name = "RilfeBullet"; break;
		}
		// Type.GetProperty with only a name finds public properties, static ones included; with no
		// property of that name it returns null, and the GetValue or SetValue call that follows
		// then throws.
		return typeof(GameDataSave).GetProperty(name);
	}

	public static int GetGoodsNum(DropGoodsType type)
	{
		// Goes through the property's getter, so the new-player default applies: for
		// DropGoodsType.BloodVial the name becomes MinBloodCurNum and a new player gets 3. The
		// cast holds because every property this can reach is an int.
		return (int)GoodsProperty(type).GetValue(null, null);
	}

	public static void SetGoodsNum(DropGoodsType type, int num)
	{
		// Goes through the setter, so SetGoodsNum(DropGoodsType.RifleAmmo, 45) stores 45 under the
		// key RilfeBullet. The property found must have a setter, or SetValue throws.
		GoodsProperty(type).SetValue(null, num, null);
	}
}
