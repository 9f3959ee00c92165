using System.Collections.Generic;
using UnityEngine;

// Stored as an int in BulletOriData.bullet_type: 0 Pistol, 1 Shotgun, 2 Rilfe.
public enum BulletType
{
	Pistol,
	Shotgun,
	Rilfe,
}

// One row of Data/Bullet: a pack of sell_num bullets for price_gold (the shop charges bullets in
// gold only, so price_gem stays 0).
public class BulletOriData
{
	public string name;
	public int bullet_type;
	public int sell_num;
	public int price_gold;
	public int price_gem;
}

public static class BulletLoader
{
	public static List<int> GetBulletKindIDs()
	{
		return DataTable<BulletOriData>.Load("Bullet").ids;
	}

	public static BulletOriData GetBulletOriData(int id)
	{
		return DataTable<BulletOriData>.Load("Bullet").Get(id);
	}
}
