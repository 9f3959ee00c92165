using System.Collections.Generic;
using UnityEngine;

// One row of Data/LimitedOffer, ids 0 to 2 (billing products 12 to 14): the price in dollars and
// how many seconds the offer lasts.
public class LimitedOfferOriData
{
	public float price;
	public long time;
}

/// <summary>
/// Saved per offer: "LimitedOffer_<id>_Buyed", and "LimitedOffer_<id>_StartTime", the local
/// seconds when the game first looked at the offer; its countdown starts then.
/// </summary>
public class LimitedOfferRealtimeData
{
	private int id;

	public LimitedOfferRealtimeData(int _id)
	{
		id = _id;
	}

	public bool Buyed
	{
		get { return PlayerPrefs.GetInt("LimitedOffer_" + id + "_Buyed", 0) == 1; }
		set { PlayerPrefs.SetInt("LimitedOffer_" + id + "_Buyed", value ? 1 : 0); }
	}

	public long StartTime
	{
		get
		{
			string key = "LimitedOffer_" + id + "_StartTime";
			if (PlayerPrefs.GetString(key, "") == "")
			{
				PlayerPrefs.SetString(key, MathfVec.GetNativeSeconds().ToString());
			}
			return long.Parse(PlayerPrefs.GetString(key, "0"));
		}
	}
}

public static class LimitedOfferLoader
{
	public static List<int> GetLimitedOfferKindIDs()
	{
		return DataTable<LimitedOfferOriData>.Load("LimitedOffer").ids;
	}

	public static LimitedOfferOriData GetLimitedOfferOriDataID(int id)
	{
		return DataTable<LimitedOfferOriData>.Load("LimitedOffer").Get(id);
	}

	public static LimitedOfferRealtimeData GetLimitedOfferRealtimeData(int id)
	{
		return new LimitedOfferRealtimeData(id);
	}

	// True while some offer is unbought and its time has not run out, the rule the offer window
	// lists offers by.
	public static bool CanShowSpecialOffer()
	{
		foreach (int id in GetLimitedOfferKindIDs())
		{
			LimitedOfferRealtimeData rela = GetLimitedOfferRealtimeData(id);
			if (!rela.Buyed && MathfVec.GetNativeSeconds() - rela.StartTime <= GetLimitedOfferOriDataID(id).time)
			{
				return true;
			}
		}
		return false;
	}
}
