using System.Collections.Generic;
using UnityEngine;

// Stored as an int in GunOriData.gun_type: 0 RightGun, 1 DoubleGun, 2 LongGunRilfe, 3 LongGunShotgun.
public enum GunType
{
	RightGun,
	DoubleGun,
	LongGunRilfe,
	LongGunShotgun,
	Knife,
}

/// <summary>
/// One row of Data/Gun: a gun at one level. A gun kind has 11 rows, levels 0 to 10, with ids
/// kind_ID + level, and kind ids are 0, 11, 22, ... (kind_ID / 11 is the gun's place in the list).
/// The level 0 price buys the gun; the price of level n is the cost of upgrading to it.
/// </summary>
public class GunOriData
{
	public string name;
	public int gun_type;
	public int gun_level;
	public int gun_atk;
	public int bullet_num;
	public float atk_range;
	public float gun_range;
	public float shoot_time;
	public float reload_time;
	public int bullet_ID;
	public int gun_src_index;
	public int price_gold;
	public int price_gem;
}

/// <summary>
/// Saved per gun kind: "Gun_<id>_own" and "Gun_<id>_level" (0 to 10). The starting guns of
/// MyPlayerOriData are owned from the start.
/// </summary>
public class GunRealtimeData
{
	private int id;

	public GunRealtimeData(int _id)
	{
		id = _id;
	}

	public bool own
	{
		get
		{
			MyPlayerOriData start = MyPlayerLoader.GetMyPlayerOriData();
			bool owned = id == start.gun_ID || id == start.long_gun_ID;
			return PlayerPrefs.GetInt("Gun_" + id + "_own", owned ? 1 : 0) == 1;
		}
		set { PlayerPrefs.SetInt("Gun_" + id + "_own", value ? 1 : 0); }
	}

	public int currentLevel
	{
		get { return PlayerPrefs.GetInt("Gun_" + id + "_level", 0); }
		set { PlayerPrefs.SetInt("Gun_" + id + "_level", value); }
	}
}

public static class GunLoader
{
	private static DataTable<GunOriData> Table()
	{
		return DataTable<GunOriData>.Load("Gun");
	}

	// The level 0 rows, in list order.
	public static List<int> GetGunKindIDs()
	{
		List<int> res = new List<int>();
		foreach (int id in Table().ids)
		{
			if (Table().Get(id).gun_level == 0)
			{
				res.Add(id);
			}
		}
		return res;
	}

	public static GunOriData GetGunOriData(int id)
	{
		return Table().Get(id);
	}

	public static GunRealtimeData GetGunRealtimeData(int id)
	{
		return new GunRealtimeData(id);
	}

	// The gun's data at its saved level.
	public static GunOriData GetOwnedGunLevelData(int id)
	{
		return GetOwnedGunLevelData(id, GetGunRealtimeData(id).currentLevel);
	}

	// Null when the gun has no such level.
	public static GunOriData GetOwnedGunLevelData(int id, int level)
	{
		GunOriData res = Table().Get(id + level);
		if (res == null || res.gun_level != level)
		{
			return null;
		}
		return res;
	}

	// True when an owned gun cost at least price_gold gold or price_gem gems.
	public static bool HasBuyedGoodWeapon(int price_gold, int price_gem)
	{
		foreach (int id in GetGunKindIDs())
		{
			GunOriData ori = GetGunOriData(id);
			if (GetGunRealtimeData(id).own && (ori.price_gold >= price_gold || ori.price_gem >= price_gem))
			{
				return true;
			}
		}
		return false;
	}
}
