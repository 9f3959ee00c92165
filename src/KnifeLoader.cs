using System.Collections.Generic;
using UnityEngine;

// One row of Data/Knife. Knife ids run 0, 1, 2, ... in list order.
public class KnifeOriData
{
	public string name;
	public int knife_atk;
	public float atk_range;
	public int price_gold;
	public int price_gem;
}

// Saved as "Knife_<id>_own"; the starting knife of MyPlayerOriData is owned from the start.
public class KnifeRealtimeData
{
	private int id;

	public KnifeRealtimeData(int _id)
	{
		id = _id;
	}

	public bool own
	{
		get
		{
			bool owned = id == MyPlayerLoader.GetMyPlayerOriData().knife_ID;
			return PlayerPrefs.GetInt("Knife_" + id + "_own", owned ? 1 : 0) == 1;
		}
		set { PlayerPrefs.SetInt("Knife_" + id + "_own", value ? 1 : 0); }
	}
}

public static class KnifeLoader
{
	public static List<int> GetKnifeKindIDs()
	{
		return DataTable<KnifeOriData>.Load("Knife").ids;
	}

	public static KnifeOriData GetKnifeOriData(int id)
	{
		return DataTable<KnifeOriData>.Load("Knife").Get(id);
	}

	public static KnifeRealtimeData GetKnifeRealtimeData(int id)
	{
		return new KnifeRealtimeData(id);
	}
}
