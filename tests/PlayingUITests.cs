/*
 * Drives the in-level HUD through script steps passed to Run and through direct NGUITools presses
 * and clicks, then checks widgets, the static InputPool flags, saved game data and the message
 * log. Every test starts after the constructor's tenth-of-a-second wait. On reads a found object's
 * active flag and Text reads a label's text by path. The C and U prefixes build call steps aimed
 * at the HUD's creator and at the HUD itself.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class PlayingUITests : GameFixture
{
	/// <summary>
	/// Both prefixes end in a space, so a method name and its arguments can be appended directly,
	/// as in U + "DisableButtons".
	/// </summary>
	const string C = "call UI_PlayingUI_Creator ", U = "call UI_PlayingUI ";

	public PlayingUITests()
	{
		Run("wait 0.1");
	}

	static bool On(string path)
	{
		return Find(path).active;
	}

	static string Text(string path)
	{
		return Find<UILabel>(path).text;
	}

	[Fact]
	public void LevelStartsOnHudThatFollowsSceneAndWeapon()
	{
		// The second number of the bullet label follows GameDataSave.PistolBullet: it reads 6/60
		// here and 6/40 once the pistol ammo is 40 in LowAmmoIsOfferedAndBought.
		Assert.True(On("buttonShoot") && !On("objectHorseSprint") && Text("labelBullets") == "6/60");
		Assert.Equal("Icon_Bowie", Find<UISprite>("spriteKnife").spriteName);
		Run("tap buttonKnife");
		// The knife hides both the bullet counter and the aim centre, and the pistol tap after
		// dismounting brings the aim centre back.
		Assert.True(Find<UISprite>("spriteShoot").spriteName == "BT_gongJiGongJi" && !On("uiBulletCtrl") && !On("AimCenterUI"));
		// Mounting and dismounting apply the horse's rules to the attack buttons.
		Run("call GameCtrl SetIsOnHorse true");
		Assert.True(On("objectHorseSprint") && !On("ObjectShootAndReload"));
		Run("call GameCtrl SetIsOnHorse false", "tap buttonPistol");
		Assert.True(On("buttonShoot") && On("AimCenterUI"));
		// A scene's door starts the level there by its rules.
		Run("call GameCtrl Quit Bar ForFighting");
		// The Bar hides shooting, the horse button and the aim centre, and returning to
		// NoviceVillage shows all three again.
		Assert.False(On("ObjectShootAndReload") || On("UI_PlayingUI/buttonHorse") || On("AimCenterUI"));
		Run("call GameCtrl Quit NoviceVillage ForFighting");
		Assert.True(On("buttonShoot") && On("UI_PlayingUI/buttonHorse") && On("AimCenterUI"));
	}

	[Fact]
	public void ButtonsAndJoystickFeedInputAndSendMessages()
	{
		// Press and Click are called directly, so the check sees the raw InputPool flags that the
		// shoot button sets.
		NGUITools.Press(Find("buttonShoot"), true);
		NGUITools.Click(Find("buttonShoot"));
		Assert.True(InputPool.buttonShootPressing && InputPool.buttonShootClicked);
		NGUITools.Press(Find("buttonShoot"), false);
		InputPool.buttonShootClicked = false; // the HUD's part only: no shot
		// While it is enabled, the sprint button pushes the stick fully forward to (0,1). A
		// 300-pixel joystick drag to the right then reads as (1,0), at unit length rather than
		// 300.
		Run(U + "SetHorseSprintEnable true", "press buttonHorseSprint");
		Assert.Equal(new Vector2(0, 1), InputPool.RockTouchingPos);
		Run("release buttonHorseSprint", "press uiJoystick", "drag uiJoystick 300 0");
		Assert.Equal(new Vector2(1, 0), InputPool.RockTouchingPos);
		// Releasing the joystick sets the end flag and clears the touching flag, and the mission
		// tap posts the replay-mission message.
		Run("release uiJoystick", "tap buttonMission");
		Assert.True(InputPool.isTouchRockEnd && !InputPool.IsTouchingRock && log.Contains("UMM_ReplayMission_Show"));
		// Two direct clicks and one tap made while buttons are disabled log exactly one pause show
		// between them, yet the gem-add tap still opens UI_Store.
		NGUITools.Click(Find("buttonPause"));
		NGUITools.Click(Find("buttonPause"));
		Run(U + "DisableButtons", "tap buttonPause", "tap buttonGemAdd");
		Assert.True(Regex.Matches(log, "UMM_Pause_Show").Count == 1 && On("UI_Store"));
		// At 256 of memory, both the store tap and the weapon-shop tap log the not-supported hint,
		// which gives the count of 2. With 2048 restored, the later store tap opens UI_Shop.
		SystemInfo.systemMemorySize = 256;
		Run(U + "EnableButtons", "tap buttonStore", "tap buttonWeaponShop");
		SystemInfo.systemMemorySize = 2048;
		Assert.Equal(2, Regex.Matches(log, MyString.NotSupport).Count);
		NGUITools.Click(Find("UI_PlayingUI/buttonHorse"));
		Assert.True(InputPool.buttonOnHorse);
		Run("wait 0.2", "tap buttonStore");
		Assert.True(On("UI_Shop"));
	}

	[Fact]
	public void FollowButtonActsOnItsCollider()
	{
		// A mine entrance collider gives the follow button the cave sprite, and tapping it loads
		// the Mine scene.
		Run(U + "SetUIFollowTarget ColliderParam(SceneInOut_Mine,null) null null", U + "SetUIFollowActive true", "tap buttonFollow");
		Assert.True(Find<UIButton>("buttonFollow").normalSprite == "BTGame_GoInCave" && log.Contains("[scene] load Mine"));
		// Back in NoviceVillage, a TwentyOne collider swaps the follow sprite and opens the
		// twenty-one entry panel instead.
		Run("call GameCtrl Quit NoviceVillage ForFighting", U + "SetUIFollowTarget ColliderParam(TwentyOne,null) null null", U + "SetUIFollowActive true", "tap buttonFollow");
		Assert.True(Find<UISprite>("uiFollow/spriteButton").spriteName == "BTGame_TwentyOne" && On("uiTwentyOneEnter"));
	}

	[Fact]
	public void PotionIsUsedOrBoughtUnlessThePackIsFull()
	{
		var me = MyPlayerLoader.GetMyPlayerRealtimeData();
		me.current_blood = 50;
		// At 50 blood the small potion is offered, and one tap raises blood by 30, from 50 to 80,
		// leaving MinBloodCurNum at 2.
		Run(C + "CheckBloodHints", "tap buttonMinBlood");
		Assert.True(me.current_blood == 80 && GameDataSave.MinBloodCurNum == 2);
		me.current_blood = 30;
		// With no potions of either size, buying spends gems. The fixture's 20 gems drop by the
		// cost of 5 to 15, and blood fills to 100/100.
		GameDataSave.MinBloodCurNum = GameDataSave.MaxBloodCurNum = 0;
		Run(C + "CheckBloodHints", "tap buttonBuyBlood");
		Assert.True(GameDataSave.Gem == 15 && Text("labelBlood") == "100/100");
		me.current_blood = 30;
		// A MaxBloodMaxNum of 0 leaves no room, so this buy only logs the package-full hint. Gems
		// stay at 15 while the cost label still reads 5.
		PlayerPrefs.SetInt("MaxBloodMaxNum", 0);
		Run(C + "CheckBloodHints", "tap buttonBuyBlood");
		Assert.True(log.Contains(MyString.PackageIsFull) && GameDataSave.Gem == 15 && Text("uiBloodAddCtrl/objectBuyBullets/labelBuyCost") == "5");
	}

	[Fact]
	public void LowAmmoIsOfferedAndBought()
	{
		// At 10 pistol bullets, slot 0 offers pistol ammo. Buying adds 30 bullets (10 to 40) for
		// 100 of the starting 500 gold, and the offer closes.
		GameDataSave.PistolBullet = 10;
		Run(C + "CheckBuyBulletHints 0");
		Assert.True(On("buyBulletWords") && Find<UISprite>("spriteBuyBullet").spriteName == "Buy_PistolAmmo");
		Run("tap buttonBulletsBuy");
		Assert.True(GameDataSave.PistolBullet == 40 && GameDataSave.Gold == 400 && Text("labelBullets") == "6/40");
		Assert.False(On("uiBulletCtrl/objectBuyBullets"));
	}

	[Fact]
	public void WeaponListSwitchesWeapons()
	{
		// The saved long-gun ID is set to 33 first, so ShopWeaponChange and the HUD both show gun
		// 33 with its 10/30 count.
		PlayerPrefs.SetInt("MyPlayer_long_gun_ID", 33);
		Run(C + "ShopWeaponChange 33 true");
		Assert.True(Find<UISprite>("spriteLongGun").spriteName == "Icon_Winchester" && Text("labelBullets") == "10/30");
		Run("tap buttonPistol");
		Assert.True(MyPlayerLoader.GetMyPlayerRealtimeData().gun_kind_ID == 0 && Text("labelBullets") == "6/60");
	}

	[Fact]
	public void MarkersBarsAndSplashesShowThenGo()
	{
		// One Run queues an aim marker, two enemy bars, 40 of 100 on myPlayer's bar, a -30
		// sub-blood number, the mission text, a blood screen effect and the headshot splash.
		Run(C + "ShowAimFollowTagetUI", "call UI_PlayingUI_BloodFactory GenerateEnemyBlood World/myPlayer",
			"call UI_PlayingUI_BloodFactory GenerateEnemyBlood World/cameraCtrl", "call UI_PlayingUI_BloodFactory SetCurrentBlood World/myPlayer 40 100",
			"call UI_Manage.uiPlayingUISubBloods ShowMyBloodSub -30", "call UI_PlayingUI.uiMissionDescribe Show", "call UI_Manage.uiCommon.uiScreenEffect ShowScreenEffect BloodLeft", C + "ShowHeadshoot");
		// 90 seconds shows as 1:30. After the 5-second wait the label starts with 1:2, so it has
		// counted down.
		UI_PlayingUI.instance.SetMissionTimeRegulator(90);
		Assert.True(On("uiAimedTarget") && On("uiHeadshoot") && Text("uiPlayingUISubBloods/labelBlood") == "-30" && Text("labelTime") == "1:30");
		// Only one active bloodLabel reads 40, the one on myPlayer's bar set by SetCurrentBlood.
		Assert.Single(Engine.SceneObjects().FindAll(go => go.name == "bloodLabel" && go.active && go.GetComponent<UILabel>().text == "40"));
		Assert.Equal(MissionString.MissionBranchTitle[1], Text("labelDescribe"));
		Run("wait 5");
		Assert.False(On("BloodFollow(Clone)") || On("uiPlayingUISubBloods") || On("uiScreenEffect") || On("uiHeadshoot"));
		Assert.StartsWith("1:2", Text("labelTime"));
	}

	[Fact]
	public void VideoGivesTenGems()
	{
		// The fixture starts at 20 gems, and the video adds 10 for 30.
		Run("tap VideoIcon2");
		Assert.Equal("30", Text("labelGem"));
	}

	[Fact]
	public void TutorialStepsShowTheirControls()
	{
		GameDataSave.HasPlayedTutorial = false;
		// With the tutorial unplayed, the store step leaves only the store button showing, and a
		// joystick press does not begin a rock touch.
		Run(U + "SetTutorialStep Setp_MoveToDest", U + "SetTutorialStep Step_WaitingClickStore", "press uiJoystick");
		Assert.True(On("buttonStore") && !On("buttonPause") && !On("buttonShoot") && !InputPool.IsTouchRockBegin);
		// The horse tap at its step sends ClickedRideHorse to GameCtrl's fsm, and the
		// walking-to-town step hides the whole HUD.
		Run(U + "SetTutorialStep Step_CallHorse", "tap UI_PlayingUI/buttonHorse", U + "SetTutorialStep Step_WalkingToTown");
		Assert.True(log.Contains("[fsm] GameCtrl ClickedRideHorse") && !On("UI_PlayingUI"));
	}

	[Fact]
	public void TwentyOneOpensPlaysAndCloses()
	{
		Run("msg UMM_TwentyOne_Show UIToPara(Ready2Enter,PlayingUI)", "tap buttonGoldAdd");
		Assert.True(On("UI_Store") && On("uiTwentyOneEnter"));
		// Back closes the store that gold-add opened over the twenty-one entry, and ShowBlackjack
		// then opens the blackjack panel.
		Run("back", "call UI_TwentyOne ShowBlackjack");
		Assert.True(On("uiBlackjack"));
		// Betting with gems and updating the score close blackjack and disable the gold bet, which
		// leaves Gem as the bet type.
		Run("wait 1", "call UI_TwentyOne SetCurrentWindow Playing_Bet TwentyOneUI", "call UI_TwentyOne SetWindowState Betting", "tap buttonBetGem", "call UI_TwentyOne UpdateScore true");
		Assert.False(On("uiBlackjack") || Find<UIButton>("buttonBetGold").isEnabled);
		Assert.Equal(PriceType.Gem, UI_TwentyOne.instance.GetBetType());
		Run("back");
		// Leaving the game hides the shooting panel and leaves the time scale at 1.
		Assert.True(!On("uiTwentyOneShooting") && Time.timeScale == 1f);
	}
}
