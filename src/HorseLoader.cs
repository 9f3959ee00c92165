/*
 * Looks up horse rows in the "Horse" table and keeps each horse's ownership in PlayerPrefs; every
 * call makes a new HorseRealtimeData, which reads the prefs afresh.
 */
using System.Collections.Generic;
using UnityEngine;

// One row of Data/Horse.
public class HorseOriData
{
	public string name;
	public int price_gold;
	public int price_gem;
}

// Saved as "Horse_<id>_own"; the starting horse of MyPlayerOriData is owned from the start.
public class HorseRealtimeData
{
	private int id;

	public HorseRealtimeData(int _id)
	{
		id = _id;
	}

	public bool own
	{
		get
		{
			// With no saved key, only the player's starting horse counts as owned; once own is
			// set, the saved value is used.
			bool owned = id == MyPlayerLoader.GetMyPlayerOriData().horse_ID;
			return PlayerPrefs.GetInt("Horse_" + id + "_own", owned ? 1 : 0) == 1;
		}
		set { PlayerPrefs.SetInt("Horse_" + id + "_own", value ? 1 : 0); }
	}
}

public static class HorseLoader
{
	public static List<int> GetHorseKindIDs()
	{
		return DataTable<HorseOriData>.Load("Horse").ids;
	}

	public static HorseOriData GetHorseOriDataID(int id)
	{
		return DataTable<HorseOriData>.Load("Horse").Get(id);
	}

	public static HorseRealtimeData GetHorseRealtimeData(int id)
	{
		return new HorseRealtimeData(id);
	}
}
