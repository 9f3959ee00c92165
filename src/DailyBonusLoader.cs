using UnityEngine;

// One row of Data/DailyBonus, ids 0 to 6 for days 1 to 7: the first reward is given in the first
// week, the second one from the eighth claim on. Ids are goods, gun kind or knife ids.
public class DailyBonusOriData
{
	public BoxDropType firstType;
	public int first_id;
	public int first_num;
	public BoxDropType secondType;
	public int second_id;
	public int second_num;
}

public static class DailyBonusLoader
{
	public static DailyBonusOriData GetDailyBonusOriData(int index)
	{
		return DataTable<DailyBonusOriData>.Load("DailyBonus").Get(index);
	}
}
