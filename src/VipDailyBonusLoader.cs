using System.Collections.Generic;
using UnityEngine;

// One row of Data/VipDailyBonus: num of the goods goods_id, given each day at that VIP level.
public class VipDailyBonusOriData
{
	public int vip_level;
	public int goods_id;
	public int num;
}

public static class VipDailyBonusLoader
{
	// Appends the goods ids and counts of that level's rows, in file order.
	public static void GetLevelReward(int vipLevel, ref List<int> ids, ref List<int> values)
	{
		DataTable<VipDailyBonusOriData> table = DataTable<VipDailyBonusOriData>.Load("VipDailyBonus");
		foreach (int id in table.ids)
		{
			VipDailyBonusOriData row = table.Get(id);
			if (row.vip_level == vipLevel)
			{
				ids.Add(row.goods_id);
				values.Add(row.num);
			}
		}
	}
}
