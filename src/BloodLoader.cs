using System.Collections.Generic;
using UnityEngine;

// One row of Data/Blood: id 0 is the small blood vial, id 1 the big one.
public class BloodOriData
{
	public string name;
	public int recover_blood;
	public int price_gold;
	public int price_gem;
}

public static class BloodLoader
{
	public static List<int> GetBloodKindIDs()
	{
		return DataTable<BloodOriData>.Load("Blood").ids;
	}

	public static BloodOriData GetBloodOriData(int id)
	{
		return DataTable<BloodOriData>.Load("Blood").Get(id);
	}

	public static BloodOriData GetBloodOriData(bool isBig)
	{
		return GetBloodOriData(isBig ? 1 : 0);
	}
}
