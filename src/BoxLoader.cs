using System.Collections.Generic;
using UnityEngine;

// The order matches Data/BoxDrop: the rows of a box type start at (int)boxType * 4.
public enum BoxType
{
	Wooden,
	Bronze,
	Silver,
	Gold,
}

// One row of Data/Box, one per BoxType; cd_time is the hours between two refreshes of the offered
// items (never 0).
public class BoxOriData
{
	public string name;
	public BoxType boxType;
	public int cd_time;
	public int price_gold;
	public int price_gem;
}

/// <summary>
/// Saved per box type: which candidate (0 to 3) of each rarity row is offered now
/// ("Box_<type>_<tier>Index"), when they were last rolled ("Box_<type>_RefreshTime", server
/// seconds), and whether a bought chest is still waiting to be opened ("Box_<type>_HasLaterReward").
/// </summary>
public class BoxRealtimeData
{
	private static string[] tiers = { "VeryRare", "Rare", "Uncommon", "Common" };
	private static System.Random random = new System.Random();

	public static int Index(BoxType type, int tier)
	{
		return PlayerPrefs.GetInt("Box_" + type + "_" + tiers[tier] + "Index", 0);
	}

	private static bool GetLater(BoxType type)
	{
		return PlayerPrefs.GetInt("Box_" + type + "_HasLaterReward", 0) == 1;
	}

	public static void SetLater(BoxType type, bool value)
	{
		PlayerPrefs.SetInt("Box_" + type + "_HasLaterReward", value ? 1 : 0);
	}

	// What the chest waiting to be claimed gives: tier * 4 + candidate ("Box_<type>_LaterDrop").
	public static int GetLaterDrop(BoxType type)
	{
		return PlayerPrefs.GetInt("Box_" + type + "_LaterDrop", 0);
	}

	public static void SetLaterDrop(BoxType type, int drop)
	{
		PlayerPrefs.SetInt("Box_" + type + "_LaterDrop", drop);
	}

	internal long GetRefreshTime(BoxType type)
	{
		return long.Parse(PlayerPrefs.GetString("Box_" + type + "_RefreshTime", "0"));
	}

	// Rolls a new candidate for each rarity row and restarts the countdown.
	public void RefreshBox(BoxType type)
	{
		for (int tier = 0; tier < 4; tier++)
		{
			PlayerPrefs.SetInt("Box_" + type + "_" + tiers[tier] + "Index", random.Next(0, 4));
		}
		PlayerPrefs.SetString("Box_" + type + "_RefreshTime", MathfVec.GetServeSecondsTime().ToString());
	}

	public int WoodenVeryRareIndex { get { return Index(BoxType.Wooden, 0); } }
	public int WoodenRareIndex { get { return Index(BoxType.Wooden, 1); } }
	public int WoodenUncommonIndex { get { return Index(BoxType.Wooden, 2); } }
	public int WoodenCommonIndex { get { return Index(BoxType.Wooden, 3); } }
	public int BronzeVeryRareIndex { get { return Index(BoxType.Bronze, 0); } }
	public int BronzeRareIndex { get { return Index(BoxType.Bronze, 1); } }
	public int BronzeUncommonIndex { get { return Index(BoxType.Bronze, 2); } }
	public int BronzeCommonIndex { get { return Index(BoxType.Bronze, 3); } }
	public int SilverVeryRareIndex { get { return Index(BoxType.Silver, 0); } }
	public int SilverRareIndex { get { return Index(BoxType.Silver, 1); } }
	public int SilverUncommonIndex { get { return Index(BoxType.Silver, 2); } }
	public int SilverCommonIndex { get { return Index(BoxType.Silver, 3); } }
	public int GoldVeryRareIndex { get { return Index(BoxType.Gold, 0); } }
	public int GoldRareIndex { get { return Index(BoxType.Gold, 1); } }
	public int GoldUncommonIndex { get { return Index(BoxType.Gold, 2); } }
	public int GoldCommonIndex { get { return Index(BoxType.Gold, 3); } }

	public long WoodenRefreshTime { get { return GetRefreshTime(BoxType.Wooden); } }
	public long BronzeRefreshTime { get { return GetRefreshTime(BoxType.Bronze); } }
	public long SilverRefreshTime { get { return GetRefreshTime(BoxType.Silver); } }
	public long GoldRefreshTime { get { return GetRefreshTime(BoxType.Gold); } }

	public bool HasLaterRewardWooden { get { return GetLater(BoxType.Wooden); } set { SetLater(BoxType.Wooden, value); } }
	public bool HasLaterRewardBronze { get { return GetLater(BoxType.Bronze); } set { SetLater(BoxType.Bronze, value); } }
	public bool HasLaterRewardSilver { get { return GetLater(BoxType.Silver); } set { SetLater(BoxType.Silver, value); } }
	public bool HasLaterRewardGold { get { return GetLater(BoxType.Gold); } set { SetLater(BoxType.Gold, value); } }
}

public static class BoxLoader
{
	private static BoxRealtimeData realtimeData = new BoxRealtimeData();

	public static List<int> GetBoxKindIDs()
	{
		return DataTable<BoxOriData>.Load("Box").ids;
	}

	public static BoxOriData GetBoxOriData(int boxID)
	{
		return DataTable<BoxOriData>.Load("Box").Get(boxID);
	}

	public static BoxRealtimeData GetBoxRealtimeData()
	{
		return realtimeData;
	}

	// Re-rolls the box's offered items once its cd_time has passed since the last roll; a box never
	// rolled (time 0) is rolled at its first look.
	public static void CheckShouldRefresh(int boxID)
	{
		BoxOriData ori = GetBoxOriData(boxID);
		if (!MathfVec.ServeTimeReady())
		{
			return;
		}
		if (MathfVec.GetServeSecondsTime() - realtimeData.GetRefreshTime(ori.boxType) >= (long)ori.cd_time * 3600)
		{
			realtimeData.RefreshBox(ori.boxType);
		}
	}
}
