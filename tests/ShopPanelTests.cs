/*
 * Exercises the shop's sub-panels by opening UI_Shop with a ShopParam message, then checks saved
 * data, labels and the log. The panels covered are gun upgrade, the stat pentagon, chest info,
 * supplies, the ad reward and the VIP window. Text reads a label by path. The VIP test edits the
 * loaded VipDailyBonus ids and puts the removed id back in a finally block.
 */
using UnityEngine;
using Xunit;

public class ShopPanelTests : GameFixture
{
	static string Text(string path)
	{
		return Find<UILabel>(path).text;
	}

	[Fact]
	public void UpgradeNeedsPartsThenRaisesLevelUntilMax()
	{
		// With no spare parts, the upgrade only logs the parts hint, so gold stays at the starting
		// 500.
		Run("msg UMM_Shop_Show ShopParam(Weapon,UIMap)", "tap uiPentagon/buttonUpgrade", "tap uiUpgrade/buttonUpgrade");
		Assert.Contains("[hint] You do not have enough spare parts!", log);
		Assert.Equal(500, GameDataSave.Gold);

		// Seven parts are enough. One upgrade takes 5 parts (7 to 2) and 200 gold (500 to 300),
		// and sets currentLevel to 1, while the label reads Level 2 and power after reads 24.
		GameDataSave.GunPart1 = 7;
		Run("tap uiUpgrade/buttonUpgrade");
		Assert.Contains("[particle] particle1", log);
		Assert.Equal(1, GunLoader.GetGunRealtimeData(0).currentLevel);
		Assert.Equal(2, GameDataSave.GunPart1);
		Assert.Equal("300", Text("labelGold"));
		Assert.Equal("Level 2", Text("uiUpgrade/labelCurLevel"));
		Assert.Equal("24", Text("uiUpgrade/labelPowerAfter"));

		// With 2 parts and 300 gold left, the next upgrade opens UI_Store instead, and the level
		// stays at 1.
		Run("tap uiUpgrade/buttonUpgrade");
		Assert.True(Find("UI_Store").active);
		Assert.Equal(1, GunLoader.GetGunRealtimeData(0).currentLevel);

		// From saved level 9, with 5000 gold and 5 of part 4, one upgrade spends 2000 gold. The
		// power label then reads MAX, and the upgrade button and spriteUps0 hide.
		PlayerPrefs.SetInt("Gun_0_level", 9);
		GameDataSave.SaveGold(5000);
		GameDataSave.GunPart4 = 5;
		Run("back", "tap uiPentagon/buttonUpgrade", "tap uiUpgrade/buttonUpgrade");
		Assert.Equal("MAX", Text("uiUpgrade/labelPowerAfter"));
		Assert.False(Find("uiUpgrade/buttonUpgrade").active);
		Assert.False(Find("uiUpgrade/spriteUps0").active);
		Assert.Equal(3000, GameDataSave.Gold);
	}

	[Fact]
	public void PentagonChartsGunAndOffersUpgradeForOwnedOnes()
	{
		Run("msg UMM_Shop_Show ShopParam(Weapon,UIMap)");
		Assert.True(Find("uiPentagon/buttonUpgrade").active);
		// Value 0 is the gun's power of 20 scaled by GetPower01, and opening the weapon tab moves
		// the tutorial to UpgradWeapon.
		Assert.Equal(MathfVec.GetPower01(20), UI_Shop_GunPentagon.Instance.values[0]);
		Assert.Equal(TutorialStep.UpgradWeapon, UI_Manage.GetInstance().uiCommon.uiTutorial.GetCurStep());

		// Back marks the upgrade tutorial played, and buttonBackground#2 shows a gun without the
		// upgrade button whose value 1 is GetAMMD01 of 12.
		Run("back", "tap buttonBackground#2");
		Assert.True(GameDataSave.HasPlayedUpgradWeapon);
		Assert.False(Find("uiPentagon/buttonUpgrade").active);
		Assert.Equal(MathfVec.GetAMMD01(12), UI_Shop_GunPentagon.Instance.values[1]);
	}

	[Fact]
	public void ChestShowsOffersHelpAndRefreshes()
	{
		Run("msg UMM_Shop_Show ShopParam(Box,UIMap)");
		Assert.True(Find("uiBoxInfo/uiHelp").active);
		Run("tap uiHelp/buttonBack");
		Assert.False(Find("uiBoxInfo/uiHelp").active);
		BoxRealtimeData box = BoxLoader.GetBoxRealtimeData();
		BoxDropOriData common = BoxDropLoader.GetBoxDropOriData(3);
		int[] nums = { common.item1_num, common.item2_num, common.item3_num, common.item4_num };
		// The fourth item label shows the count chosen by WoodenCommonIndex from drop row 3's four
		// item counts.
		Assert.Equal(nums[box.WoodenCommonIndex].ToString(), Text("uiBoxInfo/lItem4"));
		Assert.Equal("2", Text("uiBoxInfo/lRefreshCost"));

		// Before is 100 seconds in the past. Each step first resets the saved refresh time, to 0
		// for the wait step, and must leave a later WoodenRefreshTime.
		long before = MathfVec.GetServeSecondsTime() - 100;
		foreach (string step in new[] { "tap uiBoxInfo/buttonRefresh", "tap VideoIcon", "wait 1" })
		{
			PlayerPrefs.SetString("Box_Wooden_RefreshTime", (step == "wait 1" ? 0 : before).ToString());
			Run(step);
			Assert.True(box.WoodenRefreshTime > before);
		}
		// Across the three refreshes, gems drop by the shown cost of 2, from 20 to 18.
		Assert.Equal(18, GameDataSave.Gem);

		GameDataSave.SaveGem(1);
		// One gem is below the cost of 2, so refreshing opens UI_Store and spends nothing.
		Run("tap uiBoxInfo/buttonRefresh");
		Assert.True(Find("UI_Store").active);
		Assert.Equal(1, GameDataSave.Gem);
	}

	[Fact]
	public void SupplyShowsStockAfterPurchase()
	{
		// Row 4 shows 1 held of a maximum of 5, and one buy raises the count to 2.
		Run("msg UMM_Shop_Show ShopParam(Supplies,UIMap)", "tap buttonBackground#4");
		Assert.Equal("1", Text("uiSupply/lCurNum"));
		Assert.Equal("5", Text("uiSupply/lMaxNum"));
		Run("tap buttonBuy#4");
		Assert.Equal("2", Text("uiSupply/lCurNum"));
	}

	[Fact]
	public void AdRewardGives200Gold()
	{
		// The ad reward adds 200 to the starting 500 gold, and the label follows.
		Run("msg UMM_Shop_Show ShopParam(Weapon,UIMap)", "tap btUnityAds", "tap uiUnityAdsGet/buttonOk");
		Assert.Equal(700, GameDataSave.Gold);
		Assert.Equal("700", Text("labelGold"));
		Assert.False(Find("uiUnityAdsGet").active);
	}

	[Fact]
	public void VipButtonOpensTheWindowWhoseRewardIsGrantedOnceADay()
	{
		PlayerPrefs.SetInt("VipLevel", 2);
		Run("msg UMM_Shop_Show ShopParam(Weapon,UIMap)");
		// The VIP window does not exist until btVip is tapped, and claiming stores today's server
		// day as VipRewardDay.
		Assert.DoesNotContain(Engine.SceneObjects(), go => go.name == "UI_VipWindow");
		Run("tap btVip", "tap UI_VipWindow/buttonGet");
		Assert.Equal("Gun Part II", Text("uiVipGet/lItem1Name"));
		Assert.Equal("x2", Text("uiVipGet/lItem2Num"));
		Assert.Equal(5, GameDataSave.GunPart2);
		Assert.Equal(3, GameDataSave.MaxBloodCurNum);
		Assert.Equal(MathfVec.GetServeDayTime(), GameDataSave.VipRewardDay);

		// A second claim on the same day logs disabled and leaves GunPart2 at 5.
		Run("tap uiVipGet/btOK", "tap UI_VipWindow/buttonGet");
		Assert.Contains("disabled", log);
		Assert.False(Find("uiVipGet").active);
		Assert.Equal(5, GameDataSave.GunPart2);
		Run("back");
		Assert.False(Find("UI_VipWindow").active);
		Assert.True(Find("UI_Shop").active && Find<UIButton>("btVip").isEnabled);

		// A level with one reward row grants it and still records the day.
		var rows = DataTable<VipDailyBonusOriData>.Load("VipDailyBonus").ids;
		// Id 5 is removed from the loaded ids, and finally puts the same id back at position 5
		// even if an assertion fails, so the change lasts only for this block.
		rows.Remove(5);
		try
		{
			PlayerPrefs.SetInt("VipLevel", 3);
			GameDataSave.VipRewardDay = 0;
			Run("tap btVip", "tap UI_VipWindow/buttonGet");
			// The missing second item shows as x0, yet the day is still recorded.
			Assert.Equal("x0", Text("uiVipGet/lItem2Num"));
			Assert.Equal(MathfVec.GetServeDayTime(), GameDataSave.VipRewardDay);
		}
		finally
		{
			rows.Insert(5, 5);
		}
	}
}
