using UnityEngine;

/// <summary>
/// The player's starting equipment (Data/MyPlayer, one row). A new player owns and wears these
/// items; long_gun_ID -1 means no long gun.
/// </summary>
public class MyPlayerOriData
{
	public int gun_ID;
	public int long_gun_ID;
	public int knife_ID;
	public int head_ID;
	public int body_ID;
	public int pant_ID;
	public int horse_ID;
	public int max_blood;
}

/// <summary>
/// What the player wears and uses now. Callers assign the fields directly, so each one is a
/// property saved in PlayerPrefs ("MyPlayer_" + name) the moment it is set; unset ones come from
/// MyPlayerOriData.
/// </summary>
public class MyPlayerRealtimeData
{
	private static int Get(string name, int defaultValue)
	{
		return PlayerPrefs.GetInt("MyPlayer_" + name, defaultValue);
	}

	private static void Set(string name, int value)
	{
		PlayerPrefs.SetInt("MyPlayer_" + name, value);
	}

	private static MyPlayerOriData Ori
	{
		get { return MyPlayerLoader.GetMyPlayerOriData(); }
	}

	public int head_ID
	{
		get { return Get("head_ID", Ori.head_ID); }
		set { Set("head_ID", value); }
	}

	public int body_ID
	{
		get { return Get("body_ID", Ori.body_ID); }
		set { Set("body_ID", value); }
	}

	public int pant_ID
	{
		get { return Get("pant_ID", Ori.pant_ID); }
		set { Set("pant_ID", value); }
	}

	public int horse_ID
	{
		get { return Get("horse_ID", Ori.horse_ID); }
		set { Set("horse_ID", value); }
	}

	public int pistol_ID
	{
		get { return Get("pistol_ID", Ori.gun_ID); }
		set { Set("pistol_ID", value); }
	}

	public int long_gun_ID
	{
		get { return Get("long_gun_ID", Ori.long_gun_ID); }
		set { Set("long_gun_ID", value); }
	}

	public int knife_ID
	{
		get { return Get("knife_ID", Ori.knife_ID); }
		set { Set("knife_ID", value); }
	}

	// The gun in hand: the pistol or the long gun, whichever was equipped last.
	public int gun_kind_ID
	{
		get { return Get("gun_kind_ID", Ori.gun_ID); }
		set { Set("gun_kind_ID", value); }
	}

	// False while the knife is the weapon in hand.
	public bool isUsingGun
	{
		get { return Get("isUsingGun", 1) == 1; }
		set { Set("isUsingGun", value ? 1 : 0); }
	}

	public int max_blood
	{
		get { return Ori.max_blood; }
	}

	public int current_blood
	{
		get { return Get("current_blood", Ori.max_blood); }
		set { Set("current_blood", value); }
	}
}

public static class MyPlayerLoader
{
	private static MyPlayerRealtimeData realtimeData = new MyPlayerRealtimeData();

	public static MyPlayerOriData GetMyPlayerOriData()
	{
		return DataTable<MyPlayerOriData>.Load("MyPlayer").Get(0);
	}

	public static MyPlayerRealtimeData GetMyPlayerRealtimeData()
	{
		return realtimeData;
	}
}
