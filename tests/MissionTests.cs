/*
 * Checks the mission windows through the fixture's commands. It covers accepting or refusing from
 * the accept window, winning a main mission by shooting, ending a branch mission with the held
 * knife, failing by time or by death, and the revive, retry, store, shop and give-up choices in
 * the failed and give-up windows. Accept builds the message that opens the accept window for a
 * mission type and number, Die deals more damage than a full 100 blood, and Fail dies and waits
 * for the failed window. Saved gold, gems and mission ids are read back through GameDataSave, and
 * enemies through GameCtrl's mission entity.
 */
using UnityEngine;
using Xunit;

public class MissionTests : GameFixture
{
	/// <summary>
	/// 200 damage from ahead is twice a full 100 blood, so a fresh player dies from one call.
	/// </summary>
	const string Die = "call GameCtrl.m_pCtrlPlayer SubPlayerBlood 200 Vector3(0,0,5)";

	/// <summary>
	/// Accept("Main", 2) gives msg UMM_MissionRelate_Show
	/// UIMissionRelatePara(MissionAccept,PlayingUI,Main,2).
	/// </summary>
	static string Accept(string type, int id)
	{
		return "msg UMM_MissionRelate_Show UIMissionRelatePara(MissionAccept,PlayingUI," + type + "," + id + ")";
	}

	// Dies in the mission.
	void Fail()
	{
		// The 3 s wait lets the failed window open before the caller looks for it.
		Run(Die, "wait 3");
	}

	[Fact]
	public void AcceptShowsTheMissionRefusesAndStartsIt()
	{
		Run(Accept("Main", 2));
		Assert.Equal("The Bank Job", Find<UILabel>("uiMAccept/lMissionName").text);
		Assert.Equal("Kill 2 enemies on horseback", Find<UILabel>("uiMAccept/labelExtra1").text);
		// The accept window pauses the game, and back refuses: it closes the window without
		// starting the mission and resumes time.
		Assert.Equal(0f, Time.timeScale);
		Run("back");
		Assert.False(Find("uiMAccept").active || MissionCtrl.IsInMission());
		Assert.Equal(1f, Time.timeScale);

		Run(Accept("Main", 2), "tap buttonAccept");
		Assert.True(MissionCtrl.IsInMission() && GameDataSave.ReceivedCurMissionMain);
		// Once accepted, mission Main 2 brings three enemies and a 4:00 time limit.
		Assert.Equal(3, GameCtrl.GetInstance().m_MissionEntity.m_lEnemies.Count);
		Assert.Equal("4:00", Find<UILabel>("uiMissionTimeLeft/labelTime").text);
	}

	[Fact]
	public void KillingTheLastEnemyPaysAndShowsSuccess()
	{
		Run(Accept("Main", 1), "tap buttonAccept");
		// Thirteen rounds with one shot each, 2 s apart. Rounds 0, 6 and 12 start with a reload,
		// so each six-round clip covers six shots, and the other rounds use wait 0 as a filler
		// command.
		for (int i = 0; i < 13; i++)
		{
			Run(i % 6 == 0 ? "tap buttonBulletsReload" : "wait 0", "wait 2", "tap buttonShoot");
		}
		Assert.Equal("Stranger in Town", Find<UILabel>("uiMSuccess/lMissionName").text);
		Assert.Equal(MyString.SpecMisFinishedUIname, Find<UISprite>("uiMSuccess/spriteExtra1").spriteName);
		Assert.Equal(MyString.SpecMisNoHaveUIname, Find<UISprite>("uiMSuccess/spriteExtra2").spriteName);
		// The win brings gold to 800 and makes 2 the next main mission id.
		Assert.Equal(800, GameDataSave.Gold);
		Assert.Equal(2, GameDataSave.MissionMainID);
		Assert.False(MissionCtrl.IsInMission());
		Run("back");
		Assert.False(Find("uiMSuccess").active);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void HeldKnifeKillsEachEnemyInReachAndEndsTheMission()
	{
		// Branch 1 with the knife: the joystick is pushed forward for 2 s and then 0.5 s, and
		// after each walk shoot is held for 6 s so the knife reaches the enemies there.
		Run(Accept("Branch", 1), "tap buttonAccept", "tap uiWeaponList/buttonKnife");
		foreach (string walk in new[] { "wait 2", "wait 0.5" })
		{
			Run("press uiJoystick", "drag uiJoystick 0 100", walk, "release uiJoystick", "press buttonShoot", "wait 6", "release buttonShoot");
		}
		Assert.Equal(MyString.SpecMisFinishedUIname, Find<UISprite>("uiMSuccess/spriteExtra1").spriteName);
	}

	[Fact]
	public void TimedMissionFailsWhenItsTimeRunsOutWithRetryOnly()
	{
		// Waiting 150 s lets branch 1's time run out, and a failure by time offers retry but not
		// revive.
		Run(Accept("Branch", 1), "tap buttonAccept", "wait 150");
		Assert.True(Find("uiMFailed/objectRetry").active);
		Assert.False(Find("uiMFailed/objectRetryContinue").active);
	}

	[Fact]
	public void FailedWindowRevivesRetriesAndOpensStoreOrShop()
	{
		const string Continue = "tap uiMFailed/objectRetryContinue/buttonContinue";
		Run(Accept("Branch", 2), "tap buttonAccept");
		Fail();
		Assert.Equal("The Lost Whisky", Find<UILabel>("uiMFailed/lMissionName").text);
		Assert.Equal("Hit 80% of your shots", Find<UILabel>("uiMFailed/labelExtra1").text);
		// Reviving costs 5 gems, and back does not close the failed window.
		Assert.Equal("5", Find<UILabel>("objectCost/labelCost").text);
		Run("back");
		Assert.True(Find("uiMFailed").active);

		// Too few gems: the store opens over the window, nothing is spent.
		GameDataSave.SaveGem(3);
		Run(Continue);
		Assert.True(Find("UI_Store").active && Find("uiMFailed").active);
		Run("back");
		// With 20 gems the revive costs 5, leaving 15, refills blood to 100 and closes the window.
		GameDataSave.SaveGem(20);
		Run(Continue);
		Assert.Equal(15, GameDataSave.Gem);
		Assert.Equal(100, MyPlayerLoader.GetMyPlayerRealtimeData().current_blood);
		Assert.False(Find("uiMFailed").active);

		// One free continue shows as x1 and is spent before gems: the gem count stays 15 and
		// today's free revivals become 1.
		GameCtrl.GetInstance().m_pCtrlPlayer.m_dMyCtrlPlayerData.m_dPropertyAdd.FreeContinueTimes = 1;
		Fail();
		Assert.Equal("x1", Find<UILabel>("lFreeTimes").text);
		Run(Continue);
		Assert.Equal(15, GameDataSave.Gem);
		Assert.Equal(1, GameDataSave.FreeRevivalTimesToday);

		Fail();
		// The ad button revives without spending gems.
		Run("tap btUnityAds");
		Assert.False(Find("uiMFailed").active);
		Assert.Equal(15, GameDataSave.Gem);

		Fail();
		// Retry restarts the mission at full blood instead of reviving in place.
		Run("tap buttonRetry2");
		Assert.False(Find("uiMFailed").active);
		Assert.True(MissionCtrl.IsInMission());
		Assert.Equal(100, MyPlayerLoader.GetMyPlayerRealtimeData().current_blood);

		// The shop opened from here returns here.
		Fail();
		Run("tap uiMFailed/buttonStore");
		Assert.True(MonoInstance<UI_Shop>.instance.gameObject.active);
		Assert.False(Find("uiMFailed").active);
		Run("tap uiBackMoneyBlood/buttonBack");
		Run("wait 1");
		Assert.True(Find("uiMFailed").active);
	}

	[Fact]
	public void GiveUpBoxGoesBackRetriesAndGivesUp()
	{
		Run(Accept("Main", 2), "tap buttonAccept");
		Fail();
		Run("tap uiMFailed/buttonGiveUp");
		Assert.True(Find("uiMGiveUp/buttonRetry").active);
		// With retry shown, the give-up button sits at x 80; in the kill-all case below retry is
		// hidden and give-up moves to 0.
		Assert.Equal(80f, Find("uiMGiveUp/buttonGiveUp").transform.localPosition.x);
		Run("back");
		Assert.False(Find("uiMGiveUp").active);
		Assert.True(Find("uiMFailed").active);

		Run("tap uiMFailed/buttonGiveUp", "tap uiMGiveUp/buttonRetry");
		Assert.False(Find("uiMFailed").active || Find("uiMGiveUp").active);
		Assert.True(MissionCtrl.IsInMission());
		Assert.Equal(1f, Time.timeScale);

		Fail();
		Run("tap uiMFailed/buttonGiveUp", "tap uiMGiveUp/buttonGiveUp");
		Assert.False(Find("uiMFailed").active || Find("uiMGiveUp").active || MissionCtrl.IsInMission());
		// Giving up leaves the player at 10 blood, removes the mission's enemies and resumes time.
		Assert.Equal(10, MyPlayerLoader.GetMyPlayerRealtimeData().current_blood);
		Assert.Empty(GameCtrl.GetInstance().m_MissionEntity.m_lEnemies);
		Assert.Equal(1f, Time.timeScale);

		// A kill-all mission cannot be retried from the box.
		Run(Accept("Branch", 1), "tap buttonAccept");
		Fail();
		Run("tap uiMFailed/buttonGiveUp");
		Assert.False(Find("uiMGiveUp/buttonRetry").active);
		Assert.Equal(0f, Find("uiMGiveUp/buttonGiveUp").transform.localPosition.x);
	}
}
