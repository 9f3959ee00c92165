/*
 * Checks the map screen by driving the game with the fixture's text commands. It opens by message
 * from the playing UI, pauses time, shows healing, gun-part, skin and bullet tabs with saved
 * counts, uses potions, leaves for the store or shop, and raises buttons for tutorial steps. Each
 * test starts from the fresh saves and scene the fixture builds and sets saved values directly
 * through GameDataSave or the player data where it needs them. It then reads results back from
 * objects found by the end of their scene path. Because Run replaces log, each log check sees only
 * the latest Run.
 */
using UnityEngine;
using Xunit;

public class MapTests : GameFixture
{
	[Fact]
	public void OpensPausedOnHealingTabWithBarsAndAdOnceAndBackCloses()
	{
		// The full-screen ad waits 60 s after the last one (its time is kept across tests).
		Run("wait " + Mathf.Max(0, 61 - AndroidUnityInteract.GetShowFullScreenLastTimeDuration()), "call MiniMapCtrl Hide");
		Run("msg UMM_Map_Show PlayingUI");
		// A time scale of 0 means opening the map paused the game, and pressing back must set it
		// to 1 again.
		Assert.Equal(0f, Time.timeScale);
		Assert.Contains("[ads] show full-screen ad", log);
		Assert.True(Find("uiBackMoneyBlood/labelGem").active && Find("uiBackMoneyBlood/labelBlood").active && Find("uiBackMoneyBlood/buttonBack").active);
		Assert.Equal(Color.white, Find<UISprite>("BloodFront").color);
		// The selected tab's button sits at x -358, while in the gun-part test the unselected
		// healing button is at -350, so selection shifts a button 8 units left.
		Assert.Equal(-358f, Find("buttonBlood").transform.localPosition.x);
		Assert.Equal("Item_BigBloodVial", Find<UISprite>("uiMapList1/spriteIcon").spriteName);
		// Only slots 0 and 1 hold healing items, so slot 2 is hidden.
		Assert.False(Find("uiMapList2").active);

		Run("tap uiBackMoneyBlood/buttonBack");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Find("UI_Map").active);
		Assert.False(Find("uiBackMoneyBlood/buttonBack").active);
		Assert.True(Find("uiMiniMapCtrl").active);

		Run("msg UMM_Map_Show PlayingUI");
		// This second opening comes within 60 s of the ad just shown, so no ad is expected.
		Assert.DoesNotContain("full-screen", log);
	}

	[Fact]
	public void TabsShowEachTypesSpriteAndSavedCount()
	{
		// Counts are saved before the map opens so the tabs read them when they fill.
		GameDataSave.SetGoodsNum(DropGoodsType.WHISKY, 7);
		GameDataSave.SetGoodsNum(DropGoodsType.WolfSkin, 2);
		Run("msg UMM_Map_Show PlayingUI", "tap buttonGunPart");
		Assert.Equal("Item_Whisky", Find<UISprite>("uiMapList4/spriteIcon").spriteName);
		Assert.Equal("7", Find<UILabel>("uiMapList4/labelNum").text);
		Assert.Equal(Color.white, Find<UISprite>("GunPartFront").color);
		Assert.Equal(Color.gray, Find<UISprite>("BloodFront").color);
		Assert.Equal(-350f, Find("buttonBlood").transform.localPosition.x);
		// The skin hints stay hidden on the gun-part tab.
		Assert.False(Find("uiMapCtrl/spriteAnimalSkinHints").active);

		Run("tap buttonAniSkin");
		Assert.Equal("Item_WolfSkin", Find<UISprite>("uiMapList2/spriteIcon").spriteName);
		Assert.Equal("2", Find<UILabel>("uiMapList2/labelNum").text);
		// Skins get no use button, unlike potions.
		Assert.False(Find("uiMapList2/objectButtonUse").active);

		Run("tap buttonBullet");
		// 60 is the bullet count of a fresh save, since this test never sets it.
		Assert.Equal("60", Find<UILabel>("uiMapList0/labelNum").text);
		Assert.False(Find("uiMapList3").active);
	}

	[Fact]
	public void UsingAPotionHealsUpToMaxAndOneYouHaveNoneOfDoesNothing()
	{
		// Blood 40 with no large potions: one small potion lifts it to 70 (40 + 30) and its count
		// falls to 2, using a large potion at count 0 leaves blood at 70, and a second small
		// potion reaches 100/100 with 1 left.
		MyPlayerLoader.GetMyPlayerRealtimeData().current_blood = 40;
		GameDataSave.MaxBloodCurNum = 0;
		Run("msg UMM_Map_Show PlayingUI", "tap uiMapList0/objectButtonUse");
		Assert.Equal(2, GameDataSave.MinBloodCurNum);
		Assert.Equal("2", Find<UILabel>("uiMapList0/labelNum").text);
		Assert.Equal("70/100", Find<UILabel>("labelBlood").text);

		Run("tap uiMapList1/objectButtonUse");
		Assert.Equal(0, GameDataSave.MaxBloodCurNum);
		Assert.Equal(70, MyPlayerLoader.GetMyPlayerRealtimeData().current_blood);

		Run("tap uiMapList0/objectButtonUse");
		Assert.Equal("100/100", Find<UILabel>("labelBlood").text);
		Assert.Equal("1", Find<UILabel>("uiMapList0/labelNum").text);
	}

	[Fact]
	public void FromTheHudTheMapTakesItsButtonsAndAPotionRefreshesItsOffer()
	{
		// 50 damage from ahead makes the blood-add offer appear. Opening the map from the HUD pack
		// button must disable shooting and hide the joystick, and using a potion and going back
		// must withdraw the offer and restore the controls.
		Run("call GameCtrl.m_pCtrlPlayer SubPlayerBlood 50 Vector3(0,0,5)");
		Assert.True(Find("uiBloodAddCtrl/buttonMinBlood").active);
		Run("tap uiMiniMapCtrl/buttonPack");
		Assert.False(Find<UIButton>("buttonShoot").isEnabled || Find("uiJoystick").active);
		Run("tap uiMapList0/objectButtonUse", "tap uiBackMoneyBlood/buttonBack");
		Assert.False(Find("uiBloodAddCtrl").active);
		Assert.True(Find<UIButton>("buttonShoot").isEnabled && Find("uiJoystick").active);
	}

	[Fact]
	public void StoreButtonLeavesForTheShopOrHintsOnAWeakPhoneAndPlusOpensTheStore()
	{
		Run("msg UMM_Map_Show PlayingUI", "tap buttonGemAdd");
		Assert.True(Find("UI_Store").active);

		// 256 MB stands for a weak phone; the finally block puts the static value back to 2048 so
		// later commands and tests see normal memory even if Run throws.
		SystemInfo.systemMemorySize = 256;
		try
		{
			Run("tap UI_Map/buttonStore");
		}
		finally
		{
			SystemInfo.systemMemorySize = 2048;
		}
		Assert.Contains("[hint] " + MyString.NotSupport, log);
		Assert.True(Find("UI_Map").active);

		Run("tap UI_Map/buttonStore");
		// With normal memory the store button leaves the map for the shop, which opens on the
		// clothes list.
		Assert.Equal("CLOTHES", Find<UILabel>("UI_Shop/uiEquipmentList/lTypeName").text);
		Assert.False(Find("UI_Map").active);
	}

	[Fact]
	public void TouchingTheMapHidesTheSkinHints()
	{
		// Pressing the map image, not only tapping it, is enough to hide the skin hints.
		Run("msg UMM_Map_Show PlayingUI", "press uiMapCtrl/buttonMap");
		Assert.False(Find("spriteAnimalSkinHints").active);
	}

	[Fact]
	public void TutorialStepsRaiseTheUseButtonThenBackThenRestore()
	{
		// Each tutorial step adds a UIPanel with depth 22 to the control it points at and removes
		// the previous one, so a null GetComponent shows the earlier control was put back.
		Run("msg UMM_Map_Show PlayingUI", "call UI_Map SetTutorialStep Step_ClickUseBlood");
		Assert.Equal(22, Find<UIPanel>("uiMapList0/objectButtonUse").depth);

		Run("call UI_Map SetTutorialStep Step_ClickBack");
		Assert.Null(Find<UIPanel>("uiMapList0/objectButtonUse"));
		Assert.Equal(22, Find<UIPanel>("uiBackMoneyBlood/buttonBack").depth);

		Run("call UI_Map SetTutorialStep Step_Recoiver");
		Assert.Null(Find<UIPanel>("uiBackMoneyBlood/buttonBack"));
	}
}
