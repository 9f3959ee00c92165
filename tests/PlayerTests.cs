/*
 * Checks the player's own controls through the fixture's commands. It covers walking with the
 * joystick, mounting, sprinting, dismounting and losing the horse, shooting a bottle and mission
 * enemies with auto-aim, knife stab and swing, damage, defence and death, and practice shooting
 * combos. The constructor advances the game one second and keeps GameCtrl's player controller for
 * the tests, and Blood reads a character's current blood from its base data. Enemies come either
 * from accepting mission Main 1 or straight from the enemy factory at chosen positions.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class PlayerTests : GameFixture
{
	MyCtrlPlayer ctrl;

	public PlayerTests()
	{
		// The controller is read only after the first second has run, and every test starts from
		// that point.
		Run("wait 1");
		ctrl = GameCtrl.GetInstance().m_pCtrlPlayer;
	}

	static int Blood(PlayerBase p)
	{
		return p.m_dPlayerBaseData.m_dProperty.m_dCurrentBlood;
	}

	[Fact]
	public void WalksMountsSprintsGetsOffAndTheHorseDies()
	{
		Run("press uiJoystick", "drag uiJoystick 0 100", "release uiJoystick");
		// Pushing the joystick fully forward once moves the player to z 2, checked to one decimal
		// place.
		Assert.Equal(2f, ctrl.GetPosition().z, 1);
		Run("tap UI_PlayingUI/buttonHorse", "wait 3");
		Assert.True(GameCtrl.GetInstance().GetIsOnHorse());
		// Appending a newline lets a RunWithHorse line at the very end of the log match too, while
		// the newline in the search keeps a longer camera name from matching.
		Assert.Contains("[camera] RunWithHorse\n", log + "\n");
		Run("press buttonHorseSprint", "wait 1", "release buttonHorseSprint");
		// One second of sprint carries the player past z 15 and drains part of the sprint gauge.
		Assert.True(ctrl.GetPosition().z > 15f && Find<UISprite>("horseSprint").fillAmount < 1f);
		Run("tap UI_PlayingUI/buttonHorse", "wait 2");
		Assert.False(GameCtrl.GetInstance().GetIsOnHorse());
		// Getting off leaves the player exactly at the horse's position.
		Assert.Equal(ctrl.myHorse.GetPosition(), ctrl.GetPosition());

		// 250 damage kills the horse: the player is off it, the horse is inactive, and the state
		// machine is back on foot.
		Run("tap UI_PlayingUI/buttonHorse", "wait 2", "call GameCtrl.m_pCtrlPlayer SubHorseBlood 250");
		Assert.False(GameCtrl.GetInstance().GetIsOnHorse() || ctrl.myHorse.IsActive());
		Assert.Same(MyCtrlPlayerStates.PlayerOnFootState.Instance, ctrl.GetFSM().GetCurrentState());
	}

	[Fact]
	public void ShotsTakeTheBottleOnceReloadAndHitBodyAndHeadWithAutoAim()
	{
		// Two shots collect the bottle once and log the word once, as Regex.Count counts each
		// occurrence.
		Run("tap buttonShoot", "tap buttonShoot", "wait 2");
		Assert.Equal(1, GameDataSave.CollectableBottle);
		Assert.Equal(1, Regex.Count(log, "flurry"));
		Run("tap buttonBulletsReload", "wait 2");
		// After a reload the label reads 6 in the clip and 58 in reserve.
		Assert.Equal("6/58", Find<UILabel>("labelBullets").text);

		Run("call MissionCtrl AcceptMission Main 1", "tap buttonShoot");
		PlayerBase first = GameCtrl.GetInstance().m_MissionEntity.m_lEnemies[0];
		// The first auto-aimed shot takes the first enemy to 82 blood and focuses the aim on it.
		Assert.Equal(82, Blood(first));
		Assert.Equal(MyCtrlPlayer.AimTargetState.Aiming_Focus, ctrl.aimTargetState);
		Assert.True(Find("uiAimedTarget").active);

		// Dragging the camera 10 up moves the aim to the head. Three more shots kill the enemy,
		// giving 3 headshots out of 4 hits, and auto-aim moves on to the second enemy's upper arm.
		Run("drag objectCameraRotate 0 10", "tap buttonShoot", "tap buttonShoot", "tap buttonShoot");
		Assert.Equal(0, Blood(first));
		Assert.Same(GameCtrl.GetInstance().m_MissionEntity.m_lEnemies[1].m_dPlayer.UpperArm, ctrl.AimTargetPlayer);
		MissionSpecialData data = MissionCtrl.GetInstance().m_dMissionSpecialData;
		Assert.True(data.killEnemyNum == 1 && data.headshotNum == 3 && data.hitSumNum == 4 && !data.killEnemyOneShoot);
	}

	[Fact]
	public void KnifeStabsAheadAndSwingsAround()
	{
		EnemyFactory f = GameCtrl.GetInstance().m_pEnemyFactory;
		// Three enemies stand 1.5 units ahead, to the right and behind. A tap with weapon 0 stabs
		// only the one ahead (100 to 75), and a press and release swings, hitting ahead and to the
		// right for 25 each but not behind.
		PlayerBase ahead = f.CreateEnemy(new Vector3(0, 0, 1.5f)), side = f.CreateEnemy(new Vector3(1.5f, 0, 0)), behind = f.CreateEnemy(new Vector3(0, 0, -1.5f));
		Run("call GameCtrl ChangedWeapon 0 false", "tap buttonShoot", "wait 1");
		Assert.True(Blood(ahead) == 75 && Blood(side) == 100);
		Run("press buttonShoot", "release buttonShoot");
		Assert.True(Blood(ahead) == 50 && Blood(side) == 75 && Blood(behind) == 100);
	}

	[Fact]
	public void HitsCostBloodShowTheEdgeAndDeathFailsTheMissionUntilRetried()
	{
		// Negative damage leaves blood at 100/100.
		Run("call GameCtrl.m_pCtrlPlayer SubPlayerBlood -10 Vector3(0,0,5)");
		Assert.Equal("100/100", Find<UILabel>("labelBlood").text);
		// With 0.95 defence a 10-point hit still costs 1 blood, and a hit from -x shows the
		// left-edge effect.
		ctrl.m_dMyCtrlPlayerData.m_dPropertyAdd.defence = 0.95f;
		Run("call GameCtrl.m_pCtrlPlayer SubPlayerBlood 10 Vector3(-5,0,0)");
		Assert.Equal("99/100", Find<UILabel>("labelBlood").text);
		Assert.Equal("Screen_BloodLeft", Find<UISprite>("uiScreenEffect/spriteEffect").spriteName);

		ctrl.m_dMyCtrlPlayerData.m_dPropertyAdd.defence = 0f;
		// With defence back at 0, 200 damage in mission Main 1 kills and shows the failed window
		// with revive, and retry restores 100 blood and the on-foot state.
		Run("call MissionCtrl AcceptMission Main 1", "call GameCtrl.m_pCtrlPlayer SubPlayerBlood 200 Vector3(0,0,5)", "wait 1");
		Assert.True(Find("uiMFailed/objectRetryContinue").active);
		Run("tap buttonRetry2", "wait 1");
		Assert.Equal("100/100", Find<UILabel>("labelBlood").text);
		Assert.Same(MyCtrlPlayerStates.PlayerOnFootState.Instance, ctrl.GetFSM().GetCurrentState());
	}

	[Fact]
	public void PracticeShotsOnTheTargetMakeACombo()
	{
		// Practice init moves the player to the practice spot, and two target shots make a combo
		// of 2. After the camera turns 300 away, a shot and the recovery leave it at 0.
		Run("call GameCtrl.m_pCtrlPlayer InitPlayerShootPractice", "call GameCtrl.m_pCtrlPlayer GunShootPracticeTarget", "call GameCtrl.m_pCtrlPlayer GunShootPracticeTarget");
		Assert.Equal(ShootPracticePosCtrl.GetInstance().GetSpTransform().position, ctrl.GetPosition());
		Assert.Equal(2, ShootPracticeCtrl.combo);
		Run("drag objectCameraRotate 300 0", "call GameCtrl.m_pCtrlPlayer GunShootPracticeTarget", "call GameCtrl.m_pCtrlPlayer RecoverPlayerShootPractice");
		Assert.Equal(0, ShootPracticeCtrl.combo);
	}
}
