using System.Collections.Generic;
using UnityEngine;

// The slot a piece of clothing is worn on. The shop takes it from the list position (i % 3), so
// Data/Clothes lists head, body, pants triples.
public enum ClothesType
{
	Head,
	Body,
	Pants,
}

// One row of Data/Clothes. hp is the defence shown in the shop; src_index picks the sprite in
// MyString.ClothesUIName.
public class ClothesOriData
{
	public string name;
	public int src_index;
	public int hp;
	public int price_gold;
	public int price_gem;
}

// Saved as "Clothes_<id>_own"; the starting head, body and pants are owned from the start.
public class ClothesRealtimeData
{
	private int id;

	public ClothesRealtimeData(int _id)
	{
		id = _id;
	}

	public bool own
	{
		get
		{
			MyPlayerOriData start = MyPlayerLoader.GetMyPlayerOriData();
			bool owned = id == start.head_ID || id == start.body_ID || id == start.pant_ID;
			return PlayerPrefs.GetInt("Clothes_" + id + "_own", owned ? 1 : 0) == 1;
		}
		set { PlayerPrefs.SetInt("Clothes_" + id + "_own", value ? 1 : 0); }
	}
}

public static class ClothesLoader
{
	public static List<int> GetClothesKindIDs()
	{
		return DataTable<ClothesOriData>.Load("Clothes").ids;
	}

	public static ClothesOriData GetClothesOriDataID(int id)
	{
		return DataTable<ClothesOriData>.Load("Clothes").Get(id);
	}

	public static ClothesRealtimeData GetClothesRealtimeData(int id)
	{
		return new ClothesRealtimeData(id);
	}
}
