using UnityEngine;

/// <summary>
/// Texts and sprite names shown by the UI. Arrays named ...UIName follow the list order of their
/// data file unless said otherwise.
/// </summary>
public static class MyString
{
	public static string NotSupport = "Not supported on this device!";
	public static string PackageIsFull = "Your package is full!";

	// Sprite names of the two currencies.
	public static string CommonGoldName = "Icon_Gold";
	public static string CommonGemName = "Icon_Gem";

	// Sprites of the bonus objectives on the mission-failed window: met, not met.
	public static string SpecMisFinishedUIname = "Mission_Special_Done";
	public static string SpecMisNoHaveUIname = "Mission_Special_NotDone";

	// The six store packs; the price is shown after a "$".
	public static string[] StoreGoldListName = { "Store_Gold1", "Store_Gold2", "Store_Gold3", "Store_Gold4", "Store_Gold5", "Store_Gold6" };
	public static string[] StoreGoldCost = { "0.99", "1.99", "4.99", "9.99", "19.99", "49.99" };
	public static int[] StoreGoldGet = { 1000, 2200, 6000, 13000, 28000, 75000 };
	public static string[] StoreGemListName = { "Store_Gem1", "Store_Gem2", "Store_Gem3", "Store_Gem4", "Store_Gem5", "Store_Gem6" };
	public static string[] StoreGemCost = { "0.99", "1.99", "4.99", "9.99", "19.99", "49.99" };
	public static int[] StoreGemGet = { 20, 45, 120, 260, 560, 1500 };

	// Shop weapon sprites: the 12 guns then the 5 knives in weapon-list order; the chest panel
	// looks knives up at 22 + knife id, so they are repeated there and 17 to 21 are unused.
	public static string[] UIShopWeaponName =
	{
		"Weapon_Peacemaker", "Weapon_TwinColts", "Weapon_CoachShotgun", "Weapon_Winchester", "Weapon_Schofield", "Weapon_SharpsRifle",
		"Weapon_NavyRevolver", "Weapon_LightningColts", "Weapon_SawedOff", "Weapon_SpencerCarbine", "Weapon_Buntline", "Weapon_Scattergun",
		"Weapon_Bowie", "Weapon_HuntingKnife", "Weapon_Tomahawk", "Weapon_Machete", "Weapon_Bayonet",
		"", "", "", "", "",
		"Weapon_Bowie", "Weapon_HuntingKnife", "Weapon_Tomahawk", "Weapon_Machete", "Weapon_Bayonet",
	};

	// Weapon slot icons, in the same gun-then-knife list order.
	public static string[] UIPlayingWeaponName =
	{
		"Icon_Peacemaker", "Icon_TwinColts", "Icon_CoachShotgun", "Icon_Winchester", "Icon_Schofield", "Icon_SharpsRifle",
		"Icon_NavyRevolver", "Icon_LightningColts", "Icon_SawedOff", "Icon_SpencerCarbine", "Icon_Buntline", "Icon_Scattergun",
		"Icon_Bowie", "Icon_HuntingKnife", "Icon_Tomahawk", "Icon_Machete", "Icon_Bayonet",
	};

	// Indexed by ClothesOriData.src_index.
	public static string[] ClothesUIName =
	{
		"Clothes_CowboyHat", "Clothes_LeatherVest", "Clothes_DenimTrousers",
		"Clothes_SheriffHat", "Clothes_SheriffCoat", "Clothes_RidingChaps",
		"Clothes_GamblerHat", "Clothes_DusterCoat", "Clothes_GamblerTrousers",
	};

	public static string[] HorsesUIName = { "Horse_Pinto", "Horse_Mustang", "Horse_Appaloosa", "Horse_BlackStallion" };

	public static string[] BoxsUIName = { "Box_Wooden", "Box_Bronze", "Box_Silver", "Box_Gold" };

	// The supplies list interleaves bullets and blood: pistol, small vial, shotgun, big vial, rifle.
	public static string[] BulletsBloodUIName = { "Supply_PistolAmmo", "Supply_BloodVial", "Supply_ShotgunAmmo", "Supply_BigBloodVial", "Supply_RifleAmmo" };

	// Buy-ammo button while playing: 0 rifle, 1 pistol, 2 shotgun.
	public static string[] MinBulletsUI = { "Buy_RifleAmmo", "Buy_PistolAmmo", "Buy_ShotgunAmmo" };

	// Buy-blood button while playing: 0 small vial, 1 big vial.
	public static string[] PlayingBuyBlood = { "Buy_BloodVial", "Buy_BigBloodVial" };

	// Gun parts 1 to 4.
	public static string[] DropGunTypeName = { "Item_GunPart1", "Item_GunPart2", "Item_GunPart3", "Item_GunPart4" };

	// Indexed by DropGoodsType.
	private static string[] DropItemUIName =
	{
		"Item_Whisky", "Item_BloodVial", "Item_BigBloodVial", "Item_PistolAmmo", "Item_ShotgunAmmo", "Item_RifleAmmo",
		"Item_GunPart1", "Item_GunPart2", "Item_GunPart3", "Item_GunPart4",
		"Item_FoxSkin", "Item_DeerSkin", "Item_WolfSkin", "Item_BearSkin", "Item_CheetahSkin",
	};

	public static string GetDropItemUIName(DropGoodsType type)
	{
		return DropItemUIName[(int)type];
	}

	// The sprite of a daily bonus (or any drop): ids as in Data/DailyBonus and Data/BoxDrop.
	public static string GetDailyBounsName(BoxDropType type, int id)
	{
		switch (type)
		{
			case BoxDropType.Goods:
				return GetDropItemUIName(GoodsLoader.GetGoodsOriData(id).dropGoodsType);
			case BoxDropType.Guns:
				return UIShopWeaponName[id / 11];
			case BoxDropType.Knifes:
				return UIShopWeaponName[22 + id];
			case BoxDropType.Clothes:
				return ClothesUIName[ClothesLoader.GetClothesOriDataID(id).src_index];
		}
		return string.Empty;
	}

	// The count label of a daily bonus: "x5" for goods, nothing for a weapon or clothes.
	public static string GetDailyBounsNum(BoxDropType type, int id, int num)
	{
		if (type == BoxDropType.Goods)
		{
			return "x" + num.ToString();
		}
		return string.Empty;
	}
}
