using UnityEngine;
using Xunit;

public class PlayingUITests : GameFixture
{
	const string Hud = "UI_PlayingUI/";

	public PlayingUITests()
	{
		Run("wait 0.1");
	}

	static bool On(string path)
	{
		return Find(path).active;
	}

	[Fact]
	public void LevelStartsOnHudThatFollowsSceneAndWeapon()
	{
		Assert.Equal("6/60", Find<UILabel>("labelBullets").text);
		Assert.True(On(Hud + "ObjectShootAndReload/buttonShoot"));
		Assert.False(On(Hud + "objectHorseSprint"));
		Assert.Equal("500", Find<UILabel>("labelGold").text);
		Run("tap uiWeaponList/buttonKnife");
		Assert.Equal("BT_gongJiGongJi", Find<UISprite>("spriteShoot").spriteName);
		Assert.False(On(Hud + "uiBulletCtrl"));
		Run("call GameCtrl Quit Bar ForFighting", "call UI_PlayingUI_Creator Show null", "call GameCtrl Quit NoviceVillage ForFighting");
		Assert.False(On(Hud + "ObjectShootAndReload"));
		Assert.False(On(Hud + "buttonHorse"));
	}

	[Fact]
	public void ButtonsAndJoystickFeedInputAndSendMessages()
	{
		Run("press buttonShoot", "tap buttonShoot", "tap " + Hud + "buttonHorse", "call UI_PlayingUI SetHorseSprintEnable true", "press buttonHorseSprint");
		Assert.True(InputPool.buttonShootPressing && InputPool.buttonShootClicked && InputPool.buttonOnHorse);
		Assert.Equal(new Vector2(0, 1), InputPool.RockTouchingPos);
		Run("release buttonHorseSprint", "press uiJoystick", "drag uiJoystick 300 0");
		Assert.Equal(new Vector2(1, 0), InputPool.RockTouchingPos);
		Run("release uiJoystick");
		Assert.True(InputPool.isTouchRockEnd && !InputPool.IsTouchingRock);
		Run("tap buttonMission");
		Assert.Contains("UMM_ReplayMission_Show", log);
		NGUITools.Click(Find(Hud + "buttonPause"));
		NGUITools.Click(Find(Hud + "buttonPause"));
		Run("wait 0.1");
		Assert.Single(System.Text.RegularExpressions.Regex.Matches(log, "UMM_Pause_Show"));
		Run("call UI_PlayingUI DisableButtons", "tap " + Hud + "buttonPause", "tap uiBackMoneyBlood/buttonGemAdd");
		Assert.DoesNotContain("UMM_Pause_Show", log);
		Assert.True(On("UI_Store"));
		SystemInfo.systemMemorySize = 256;
		Run("call UI_PlayingUI EnableButtons", "tap " + Hud + "buttonStore", "tap uiWeaponCtrl/buttonWeaponShop");
		SystemInfo.systemMemorySize = 2048;
		Assert.Equal(MyString.NotSupport, Find<UILabel>("uiWordHints/labelWords").text);
	}

	[Fact]
	public void FollowButtonActsOnItsCollider()
	{
		Run("call UI_PlayingUI SetUIFollowTarget ColliderParam(SceneInOut_Mine,null) null null", "call UI_PlayingUI SetUIFollowActive true", "tap buttonFollow");
		Assert.Equal("BTGame_GoInCave", Find<UIButton>("buttonFollow").normalSprite);
		Assert.Contains("[scene] load Mine", log);
		Run("call GameCtrl Quit NoviceVillage ForFighting", "call UI_PlayingUI SetUIFollowTarget ColliderParam(TwentyOne,null) null null", "tap buttonFollow");
		Assert.Equal("BTGame_TwentyOne", Find<UISprite>("uiFollow/spriteButton").spriteName);
		Assert.True(On("UI_TwentyOne/uiTwentyOneEnter"));
	}

	[Fact]
	public void PotionIsUsedOrBoughtUnlessThePackIsFull()
	{
		var me = MyPlayerLoader.GetMyPlayerRealtimeData();
		me.current_blood = 50;
		Run("call UI_PlayingUI_Creator CheckBloodHints", "tap buttonMinBlood");
		Assert.Equal(80, me.current_blood);
		Assert.Equal(2, GameDataSave.MinBloodCurNum);
		me.current_blood = 30;
		GameDataSave.MinBloodCurNum = 0;
		GameDataSave.MaxBloodCurNum = 0;
		Run("call UI_PlayingUI_Creator CheckBloodHints");
		Assert.Equal("5", Find<UILabel>("uiBloodAddCtrl/objectBuyBullets/labelBuyCost").text);
		Run("tap buttonBuyBlood");
		Assert.Equal(15, GameDataSave.Gem);
		Assert.Equal("100/100", Find<UILabel>("uiBackMoneyBlood/labelBlood").text);
		me.current_blood = 30;
		PlayerPrefs.SetInt("MaxBloodMaxNum", 0);
		Run("call UI_PlayingUI_Creator CheckBloodHints", "tap buttonBuyBlood");
		Assert.Contains("[hint] " + MyString.PackageIsFull, log);
		Assert.Equal(15, GameDataSave.Gem);
	}

	[Fact]
	public void LowAmmoIsOfferedAndBought()
	{
		GameDataSave.PistolBullet = 10;
		Run("call UI_PlayingUI_Creator CheckBuyBulletHints 0");
		Assert.Equal("Buy_PistolAmmo", Find<UISprite>("spriteBuyBullet").spriteName);
		Assert.True(On("uiBulletCtrl/objectBuyBullets/buyBulletWords"));
		Run("tap buttonBulletsBuy");
		Assert.Equal(40, GameDataSave.PistolBullet);
		Assert.Equal(400, GameDataSave.Gold);
		Assert.Equal("6/40", Find<UILabel>("labelBullets").text);
		Assert.False(On("uiBulletCtrl/objectBuyBullets"));
	}

	[Fact]
	public void WeaponListSwitchesWeapons()
	{
		PlayerPrefs.SetInt("MyPlayer_long_gun_ID", 33);
		Run("call UI_PlayingUI_Creator ShopWeaponChange 33 true");
		Assert.Equal("Icon_Winchester", Find<UISprite>("spriteLongGun").spriteName);
		Assert.Equal("10/30", Find<UILabel>("labelBullets").text);
		Run("tap buttonPistol");
		Assert.Equal(0, MyPlayerLoader.GetMyPlayerRealtimeData().gun_kind_ID);
		Assert.Equal("6/60", Find<UILabel>("labelBullets").text);
	}

	[Fact]
	public void MarkersBarsAndSplashesShowThenGo()
	{
		Run("call UI_PlayingUI_Creator ShowAimFollowTagetUI", "call UI_PlayingUI_Creator SetAimFollowTarget World/myPlayer");
		Assert.True(On("uiAimedTarget"));
		Run("call UI_PlayingUI_BloodFactory GenerateEnemyBlood World/myPlayer", "call UI_PlayingUI_BloodFactory GenerateEnemyBlood World/cameraCtrl",
			"call UI_PlayingUI_BloodFactory SetCurrentBlood World/myPlayer 40 100", "call UI_Manage.uiPlayingUISubBloods ShowMyBloodSub -30",
			"call UI_PlayingUI SetMissionTimeRegulator 90", "call UI_Manage.uiCommon.uiScreenEffect ShowScreenEffect BloodLeft");
		Assert.Equal("40", Find<UILabel>("BloodFollow(Clone)/bloodLabel").text);
		Assert.Single(Engine.SceneObjects().FindAll(go => go.name == "bloodLabel" && go.active));
		Assert.Equal("-30", Find<UILabel>("uiPlayingUISubBloods/labelBlood").text);
		Assert.Equal("1:30", Find<UILabel>("labelTime").text);
		Run("wait 5");
		Assert.False(On("BloodFollow(Clone)") || On("uiPlayingUISubBloods") || On("uiScreenEffect"));
		Assert.Equal("1:25", Find<UILabel>("labelTime").text);
	}

	[Fact]
	public void VideoGivesTenGems()
	{
		Run("tap VideoIcon2");
		Assert.Equal("30", Find<UILabel>("labelGem").text);
	}

	[Fact]
	public void TutorialStepsShowTheirControls()
	{
		GameDataSave.HasPlayedTutorial = false;
		Run("call UI_PlayingUI SetTutorialStep Setp_MoveToDest", "call UI_PlayingUI SetTutorialStep Step_WaitingClickStore", "press uiJoystick");
		Assert.True(On(Hud + "buttonStore") && !On(Hud + "buttonPause") && !On("buttonShoot"));
		Assert.False(InputPool.IsTouchRockBegin);
		Run("call UI_PlayingUI SetTutorialStep Step_CallHorse", "tap " + Hud + "buttonHorse", "call UI_PlayingUI SetTutorialStep Step_WalkingToTown");
		Assert.Contains("[fsm] GameCtrl ClickedRideHorse", log);
		Assert.False(On("UI_PlayingUI"));
	}

	[Fact]
	public void TwentyOneOpensPlaysAndCloses()
	{
		Run("msg UMM_TwentyOne_Show UIToPara(Ready2Enter,PlayingUI)", "tap uiBackMoneyBlood/buttonGoldAdd");
		Assert.True(On("UI_Store") && On("UI_TwentyOne/uiTwentyOneEnter"));
		Run("back", "call UI_TwentyOne ShowBlackjack");
		Assert.True(On("uiBlackjack"));
		Run("wait 1", "call UI_TwentyOne SetCurrentWindow Playing_Bet TwentyOneUI", "call UI_TwentyOne SetWindowState Betting", "tap buttonBetGem", "call UI_TwentyOne UpdateScore true");
		Assert.False(On("uiBlackjack"));
		Assert.Equal(PriceType.Gem, UI_TwentyOne.instance.GetBetType());
		Assert.False(Find<UIButton>("buttonBetGold").isEnabled);
		Run("back");
		Assert.False(On("uiTwentyOneShooting"));
		Assert.Equal(1f, Time.timeScale);
	}
}
