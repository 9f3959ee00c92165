/*
 * Drives the main shop through ShopParam messages that name a tab and a caller. It checks list
 * rows, info panels, purchases, equips, tutorial steps and the return to the caller. Rows gathers
 * the UI_Shop_EquipmentItem of each uiGrid child in order, so Rows()[i] is the i-th row of the tab
 * shown at the time of the call.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ShopTests : GameFixture
{
	static UI_Shop_EquipmentItem[] Rows()
	{
		var grid = Find("uiGrid").transform;
		// Each call re-reads the grid, and Unity's GetComponent gives null for a child without the
		// component.
		return Enumerable.Range(0, grid.childCount).Select(i => grid.GetChild(i).GetComponent<UI_Shop_EquipmentItem>()).ToArray();
	}

	[Fact]
	public void OpensOnTheCallersTab()
	{
		// Opening pauses time. The Clothes tab lists 9 rows, row 0 is equipped, and row 3 is
		// Sheriff Hat for 1500 gold.
		Run("msg UMM_Shop_Show ShopParam(Clothes,UIMap)");
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal("CLOTHES", Find<UILabel>("lTypeName").text);
		Assert.Equal(9, Rows().Length);
		Assert.True(Rows()[0].objectEquiped.active);
		Assert.Equal("Sheriff Hat", Rows()[3].labelName.text);
		Assert.Equal("1500", Rows()[3].labelMoney.text);
		Assert.True(Rows()[3].spriteGold.gameObject.active);
		Assert.Equal("9", Find<UILabel>("uiClothesInfo/lDefence").text);
	}

	[Fact]
	public void TabsSwitchAndARowIsPreviewed()
	{
		// The Gun tab lists 17 rows. buttonBackground#14 and Rows()[13] name the same row, which
		// previews weapon 1, the Hunting Knife, and takes the focus colour.
		Run("msg UMM_Shop_Show ShopParam(Supplies,PlayingUI)", "tap uiEquipmentList/buttonGun", "tap buttonBackground#14");
		Assert.Equal(17, Rows().Length);
		Assert.Equal(1, UI_Shop_Model.Instance.weaponID);
		Assert.Equal("Hunting Knife", Find<UILabel>("uiKnifeInfo/lName").text);
		Assert.Equal(Rows()[13].FocusColor, Rows()[13].spriteBackGround.color);
		Run("tap uiEquipmentList/buttonClothes", "tap buttonBackground#5");
		Assert.Equal(4, UI_Shop_Model.Instance.GetBodyID());
		Assert.Equal("13", Find<UILabel>("uiClothesInfo/lDefence").text);
	}

	[Fact]
	public void BuyingTakesThePriceOrOpensTheStore()
	{
		// With too little gold, buy opens the gold store. Then 20000 gold buys clothes 3, gun 11,
		// knife 2 and horse 1, and the 8000 left means the four cost 12000 in all.
		Run("msg UMM_Shop_Show ShopParam(Clothes,PlayingUI)", "tap buttonBuy");
		Assert.Equal("GOLDS", Find<UILabel>("UI_Store/labelName").text);
		Run("msg UMM_Store_Hide", "call GameDataSave SaveGold 20000", "tap buttonBuy",
			"tap uiEquipmentList/buttonGun", "tap buttonBuy", "tap buttonBuy#12", "tap uiEquipmentList/buttonHorse", "tap buttonBuy");
		Assert.True(ClothesLoader.GetClothesRealtimeData(3).own && GunLoader.GetGunRealtimeData(11).own);
		Assert.True(KnifeLoader.GetKnifeRealtimeData(2).own && HorseLoader.GetHorseRealtimeData(1).own);
		Assert.Equal(8000, GameDataSave.Gold);
		Assert.True(Rows()[1].buttonEquip.gameObject.active);
	}

	[Fact]
	public void SuppliesFillThePackUpToItsRoom()
	{
		// The pack-full hint is logged, and 200 of the starting 500 gold is spent, leaving 4 small
		// potions.
		GameDataSave.PistolBullet = GameDataSave.PistolBulletMax;
		Run("msg UMM_Shop_Show ShopParam(Supplies,PlayingUI)", "tap buttonBuy", "tap buttonBuy#2");
		Assert.Contains("[hint] Your package is full!", log);
		Assert.Equal(4, GameDataSave.MinBloodCurNum);
		Assert.Equal(300, GameDataSave.Gold);
		Assert.Equal("4", Find<UILabel>("uiSupply/lCurNum").text);
	}

	[Fact]
	public void AChestIsOpenedAndClaimedLater()
	{
		// The chest costs all 500 gold. After the wait and back, row 0 offers Open, and claiming
		// through uiBoxGet clears the later reward and brings Buy back.
		Run("msg UMM_Shop_Show ShopParam(Box,UIMap)", "tap buttonBuy", "wait 1", "back");
		Assert.Equal(0, GameDataSave.Gold);
		Assert.Equal(1, AchievementLoader.GetAchievementRealtimeData().open_chest_num);
		Assert.True(Rows()[0].buttonOpen.gameObject.active);
		Run("tap buttonOpen", "tap uiBoxGet/buttonOk");
		Assert.False(BoxLoader.GetBoxRealtimeData().HasLaterRewardWooden);
		Assert.True(Rows()[0].buttonBuy.gameObject.active);
	}

	[Fact]
	public void EquippingChangesTheSavedItemsAndMarks()
	{
		// Clothes 4 and horse 2 are marked owned directly, so the later steps only need to equip
		// them.
		ClothesLoader.GetClothesRealtimeData(4).own = true;
		HorseLoader.GetHorseRealtimeData(2).own = true;
		Run("call GameDataSave SaveGold 20000", "msg UMM_Shop_Show ShopParam(Weapon,PlayingUI)",
			"tap buttonBuy", "tap buttonBuy#12", "tap buttonEquip", "tap buttonEquip#2");
		MyPlayerRealtimeData me = MyPlayerLoader.GetMyPlayerRealtimeData();
		// The buy and equip steps leave pistol 11 and knife 2 on the player, and the equipped mark
		// moves to row 1.
		Assert.Equal(11, me.pistol_ID);
		Assert.Equal(2, me.knife_ID);
		Assert.True(Rows()[1].objectEquiped.active && Rows()[0].buttonEquip.gameObject.active);
		Assert.Equal("Icon_Tomahawk", Find<UISprite>("WeaponKnife").spriteName);
		Run("tap uiEquipmentList/buttonClothes", "tap buttonEquip", "tap uiEquipmentList/buttonHorse", "tap buttonEquip");
		Assert.Equal(4, me.body_ID);
		Assert.Equal(2, me.horse_ID);
	}

	[Fact]
	public void AdAndStoreButtons()
	{
		Run("msg UMM_Shop_Show ShopParam(Clothes,PlayingUI)");
		// The first ad reward takes gold from 500 to 700. UnityAdsPlayedSuccessed, called after
		// the shop closes, adds another 200 for 900.
		Assert.Equal("UI_FREE", Find<UIButton>("btUnityAds").normalSprite);
		Run("tap btUnityAds", "tap uiUnityAdsGet/buttonOk", "tap buttonGoldAdd");
		Assert.Equal(700, GameDataSave.Gold);
		Assert.Equal("GOLDS", Find<UILabel>("UI_Store/labelName").text);
		Run("msg UMM_Store_Hide", "tap uiBackMoneyBlood/buttonBack", "call UI_Shop UnityAdsPlayedSuccessed");
		Assert.Equal(900, GameDataSave.Gold);
	}

	[Fact]
	public void DraggingARowScrollsTheListToTheTutorialWeaponAndShortListsSpringBack()
	{
		GameDataSave.HasPlayedTutorial = false;
		GameDataSave.TutorialStoreFinshed = false;
		// With both tutorial flags cleared, a 300 drag moves the clip offset 300, and on release
		// the short horse list springs back to 0.
		Run("msg UMM_Shop_Show ShopParam(Horse,PlayingUI)", "drag buttonBackground -300 0");
		UIPanel panel = Find<UIPanel>("uiEquipmentList/uiScrollView");
		Assert.Equal(300f, panel.clipOffset.x);
		Run("release buttonBackground");
		Assert.Equal(0f, panel.clipOffset.x);
		// At the scroll step a 1000 drag does not log WeaponlistKnifeReached. Two more 1200 drags
		// and a release log it, and the offset stops at 2200 rather than the 3400 dragged in
		// total.
		Run("tap uiEquipmentList/buttonGun", "call UI_Shop SetTutorialStep Step_ScrollWeapon", "drag buttonBackground -1000 0");
		Assert.DoesNotContain("WeaponlistKnifeReached", log);
		Run("drag buttonBackground -1200 0", "drag buttonBackground -1200 0", "release buttonBackground");
		Assert.Contains("WeaponlistKnifeReached", log);
		Assert.Equal(2200f, panel.clipOffset.x);
	}

	[Fact]
	public void BackHidesAndReturnsToTheCaller()
	{
		// A UIDieRecover caller gets time scale 1 and a UMM_DiedRecover_Show Shop message, and the
		// model type resets to Null. A MainMenu caller gets UMM_MainMenu_Show.
		Run("msg UMM_Shop_Show ShopParam(Horse,UIDieRecover)", "tap uiBackMoneyBlood/buttonBack");
		Assert.Equal(1f, Time.timeScale);
		Assert.Contains("UMM_DiedRecover_Show Shop", log);
		Assert.False(Find("uiBackMoneyBlood/buttonBack").active);
		Assert.False(Find("UI_Shop").active);
		Assert.Equal(ShopModelType.Null, UI_Shop_Model.Instance.modelType);
		Run("msg UMM_Shop_Show ShopParam(Clothes,MainMenu)", "tap uiBackMoneyBlood/buttonBack");
		Assert.Contains("UMM_MainMenu_Show", log);
	}

	[Fact]
	public void StoreTutorialStepsAndButtonsUnderAPopup()
	{
		Run("msg UMM_Shop_Show ShopParam(Weapon,PlayingUI)", "call UI_Shop SetTutorialStep Step_WaitingClickWeapon");
		// Each waiting step lifts its target to panel depth 22. At Step_ScrollWeapon, row 11 is
		// free and row 1 cannot be bought, and the buy gives gun 121.
		Assert.Equal(22, Find<UIPanel>("objectButtonWeapon").depth);
		Run("call UI_Shop SetTutorialStep Step_ScrollWeapon");
		Assert.True(Rows()[11].labelFree.gameObject.active && !Rows()[1].buttonBuy.gameObject.active);
		Run("tap buttonBuy", "call UI_Shop SetTutorialStep Step_WaitingClickBack");
		Assert.True(GunLoader.GetGunRealtimeData(121).own);
		Assert.Equal(22, Find<UIPanel>("uiBackMoneyBlood/buttonBack").depth);
		// While disabled, the Clothes tab tap only logs disabled. Once buttons are enabled again,
		// the same tap switches the title to CLOTHES.
		Run("call UI_Shop SetTutorialStep Step_Recover", "call UI_Shop_Creator DisableButtons", "tap uiEquipmentList/buttonClothes");
		Assert.Contains("disabled", log);
		Run("call UI_Shop_Creator EnableButtons", "tap uiEquipmentList/buttonClothes");
		Assert.Equal("CLOTHES", Find<UILabel>("lTypeName").text);
	}
}
