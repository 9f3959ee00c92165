using UnityEngine;

// What kind of thing a drop id names: a goods id, a gun kind id, a knife id or a clothes id.
public enum BoxDropType
{
	Goods,
	Guns,
	Knifes,
	Clothes,
}

/// <summary>
/// One row of Data/BoxDrop: the four candidates of one rarity of one box type. Row id =
/// (int)BoxType * 4 + tier, tier 0 very rare, 1 rare, 2 uncommon, 3 common; the box's saved
/// index of that tier picks item1 to item4.
/// </summary>
public class BoxDropOriData
{
	public BoxDropType boxDropType1;
	public int item1_id;
	public int item1_num;
	public BoxDropType boxDropType2;
	public int item2_id;
	public int item2_num;
	public BoxDropType boxDropType3;
	public int item3_id;
	public int item3_num;
	public BoxDropType boxDropType4;
	public int item4_id;
	public int item4_num;
	// The chance, in percent, that a bought chest of that box type gives this rarity.
	public int rate;
}

public static class BoxDropLoader
{
	public static BoxDropOriData GetBoxDropOriData(int index)
	{
		return DataTable<BoxDropOriData>.Load("BoxDrop").Get(index);
	}
}
