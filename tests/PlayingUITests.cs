using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class PlayingUITests : GameFixture
{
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
		Assert.True(On("buttonShoot") && !On("objectHorseSprint") && Text("labelGold") == "500" && Text("labelBullets") == "6/60");
		Run("tap buttonKnife");
		Assert.Equal("BT_gongJiGongJi", Find<UISprite>("spriteShoot").spriteName);
		Assert.False(On("uiBulletCtrl"));
		Run("call GameCtrl Quit Bar ForFighting", "call UI_PlayingUI_Creator Show null", "call GameCtrl Quit NoviceVillage ForFighting");
		Assert.False(On("ObjectShootAndReload") || On("UI_PlayingUI/buttonHorse"));
	}

	[Fact]
	public void ButtonsAndJoystickFeedInputAndSendMessages()
	{
		Run("press buttonShoot", "tap buttonShoot", "tap UI_PlayingUI/buttonHorse", "call UI_PlayingUI SetHorseSprintEnable true", "press buttonHorseSprint");
		Assert.True(InputPool.buttonShootPressing && InputPool.buttonShootClicked && InputPool.buttonOnHorse);
		Assert.Equal(new Vector2(0, 1), InputPool.RockTouchingPos);
		Run("release buttonHorseSprint", "press uiJoystick", "drag uiJoystick 300 0");
		Assert.Equal(new Vector2(1, 0), InputPool.RockTouchingPos);
		Run("release uiJoystick", "tap buttonMission");
		Assert.True(InputPool.isTouchRockEnd && !InputPool.IsTouchingRock);
		Assert.Contains("UMM_ReplayMission_Show", log);
		NGUITools.Click(Find("buttonPause"));
		NGUITools.Click(Find("buttonPause"));
		Run("call UI_PlayingUI DisableButtons", "tap buttonPause", "tap buttonGemAdd");
		Assert.Single(Regex.Matches(log, "UMM_Pause_Show"));
		Assert.True(On("UI_Store"));
		SystemInfo.systemMemorySize = 256;
		Run("call UI_PlayingUI EnableButtons", "tap buttonStore", "tap buttonWeaponShop");
		SystemInfo.systemMemorySize = 2048;
		Assert.Equal(2, Regex.Matches(log, MyString.NotSupport).Count);
	}

	[Fact]
	public void FollowButtonActsOnItsCollider()
	{
		Run("call UI_PlayingUI SetUIFollowTarget ColliderParam(SceneInOut_Mine,null) null null", "call UI_PlayingUI SetUIFollowActive true", "tap buttonFollow");
		Assert.Equal("BTGame_GoInCave", Find<UIButton>("buttonFollow").normalSprite);
		Assert.Contains("[scene] load Mine", log);
		Run("call GameCtrl Quit NoviceVillage ForFighting", "call UI_PlayingUI SetUIFollowTarget ColliderParam(TwentyOne,null) null null", "tap buttonFollow");
		Assert.Equal("BTGame_TwentyOne", Find<UISprite>("uiFollow/spriteButton").spriteName);
		Assert.True(On("uiTwentyOneEnter"));
	}

	[Fact]
	public void PotionIsUsedOrBoughtUnlessThePackIsFull()
	{
		var me = MyPlayerLoader.GetMyPlayerRealtimeData();
		me.current_blood = 50;
		Run("call UI_PlayingUI_Creator CheckBloodHints", "tap buttonMinBlood");
		Assert.True(me.current_blood == 80 && GameDataSave.MinBloodCurNum == 2);
		me.current_blood = 30;
		GameDataSave.MinBloodCurNum = GameDataSave.MaxBloodCurNum = 0;
		Run("call UI_PlayingUI_Creator CheckBloodHints", "tap buttonBuyBlood");
		Assert.True(GameDataSave.Gem == 15 && Text("labelBlood") == "100/100");
		me.current_blood = 30;
		PlayerPrefs.SetInt("MaxBloodMaxNum", 0);
		Run("call UI_PlayingUI_Creator CheckBloodHints", "tap buttonBuyBlood");
		Assert.True(log.Contains(MyString.PackageIsFull) && GameDataSave.Gem == 15 && Text("uiBloodAddCtrl/objectBuyBullets/labelBuyCost") == "5");
	}

	[Fact]
	public void LowAmmoIsOfferedAndBought()
	{
		GameDataSave.PistolBullet = 10;
		Run("call UI_PlayingUI_Creator CheckBuyBulletHints 0");
		Assert.True(On("buyBulletWords") && Find<UISprite>("spriteBuyBullet").spriteName == "Buy_PistolAmmo");
		Run("tap buttonBulletsBuy");
		Assert.True(GameDataSave.PistolBullet == 40 && GameDataSave.Gold == 400 && Text("labelBullets") == "6/40");
		Assert.False(On("uiBulletCtrl/objectBuyBullets"));
	}

	[Fact]
	public void WeaponListSwitchesWeapons()
	{
		PlayerPrefs.SetInt("MyPlayer_long_gun_ID", 33);
		Run("call UI_PlayingUI_Creator ShopWeaponChange 33 true");
		Assert.True(Find<UISprite>("spriteLongGun").spriteName == "Icon_Winchester" && Text("labelBullets") == "10/30");
		Run("tap buttonPistol");
		Assert.True(MyPlayerLoader.GetMyPlayerRealtimeData().gun_kind_ID == 0 && Text("labelBullets") == "6/60");
	}

	[Fact]
	public void MarkersBarsAndSplashesShowThenGo()
	{
		Run("call UI_PlayingUI_Creator ShowAimFollowTagetUI", "call UI_PlayingUI_BloodFactory GenerateEnemyBlood World/myPlayer",
			"call UI_PlayingUI_BloodFactory GenerateEnemyBlood World/cameraCtrl", "call UI_PlayingUI_BloodFactory SetCurrentBlood World/myPlayer 40 100",
			"call UI_Manage.uiPlayingUISubBloods ShowMyBloodSub -30", "call UI_PlayingUI.uiMissionDescribe Show", "call UI_Manage.uiCommon.uiScreenEffect ShowScreenEffect BloodLeft");
		UI_PlayingUI.instance.SetMissionTimeRegulator(90);
		Assert.True(On("uiAimedTarget") && Text("uiPlayingUISubBloods/labelBlood") == "-30" && Text("labelTime") == "1:30");
		Assert.Single(Engine.SceneObjects().FindAll(go => go.name == "bloodLabel" && go.active && Text("bloodLabel") == "40"));
		Assert.Equal(MissionString.MissionBranchTitle[1], Text("labelDescribe"));
		Run("wait 5");
		Assert.False(On("BloodFollow(Clone)") || On("uiPlayingUISubBloods") || On("uiScreenEffect"));
		Assert.StartsWith("1:2", Text("labelTime"));
	}

	[Fact]
	public void VideoGivesTenGems()
	{
		Run("tap VideoIcon2");
		Assert.Equal("30", Text("labelGem"));
	}

	[Fact]
	public void TutorialStepsShowTheirControls()
	{
		GameDataSave.HasPlayedTutorial = false;
		Run("call UI_PlayingUI SetTutorialStep Setp_MoveToDest", "call UI_PlayingUI SetTutorialStep Step_WaitingClickStore", "press uiJoystick");
		Assert.True(On("buttonStore") && !On("buttonPause") && !On("buttonShoot") && !InputPool.IsTouchRockBegin);
		Run("call UI_PlayingUI SetTutorialStep Step_CallHorse", "tap UI_PlayingUI/buttonHorse", "call UI_PlayingUI SetTutorialStep Step_WalkingToTown");
		Assert.Contains("[fsm] GameCtrl ClickedRideHorse", log);
		Assert.False(On("UI_PlayingUI"));
	}

	[Fact]
	public void TwentyOneOpensPlaysAndCloses()
	{
		Run("msg UMM_TwentyOne_Show UIToPara(Ready2Enter,PlayingUI)", "tap buttonGoldAdd");
		Assert.True(On("UI_Store") && On("uiTwentyOneEnter"));
		Run("back", "call UI_TwentyOne ShowBlackjack");
		Assert.True(On("uiBlackjack"));
		Run("wait 1", "call UI_TwentyOne SetCurrentWindow Playing_Bet TwentyOneUI", "call UI_TwentyOne SetWindowState Betting", "tap buttonBetGem", "call UI_TwentyOne UpdateScore true");
		Assert.False(On("uiBlackjack") || Find<UIButton>("buttonBetGold").isEnabled);
		Assert.Equal(PriceType.Gem, UI_TwentyOne.instance.GetBetType());
		Run("back");
		Assert.False(On("uiTwentyOneShooting"));
		Assert.Equal(1f, Time.timeScale);
	}
}
