using UnityEngine;

// The goods a chest, a daily bonus or a mission can give. Data/Goods has one row per value, with
// the value's number as id.
public enum DropGoodsType
{
	WHISKY,
	BloodVial,
	BigBloodVial,
	PistolAmmo,
	ShotgunAmmo,
	RifleAmmo,
	GunPart1,
	GunPart2,
	GunPart3,
	GunPart4,
	FoxSkin,
	DeerSkin,
	WolfSkin,
	BearSkin,
	CheetahSkin,
}

public class GoodsOriData
{
	public string name;
	public DropGoodsType dropGoodsType;
}

public static class GoodsLoader
{
	public static GoodsOriData GetGoodsOriData(int id)
	{
		return DataTable<GoodsOriData>.Load("Goods").Get(id);
	}

	// The first row of that type, or null.
	public static GoodsOriData GetGoodsOriData(DropGoodsType type)
	{
		DataTable<GoodsOriData> table = DataTable<GoodsOriData>.Load("Goods");
		foreach (int id in table.ids)
		{
			if (table.Get(id).dropGoodsType == type)
			{
				return table.Get(id);
			}
		}
		return null;
	}
}
