using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The mission in play: starts it with its enemies placed, ends it when its enemies are beaten, and
/// clears it after a failure. The one of the loaded world; there is none without a world.
/// </summary>
public class MissionCtrl
{
	public MissionSpecialData m_dMissionSpecialData = new MissionSpecialData();
	
	private bool isInMission = false;
	private MissionUnlockType missionType;
	private int missionID;
	
	public static MissionCtrl GetInstance()
	{
		if (GameCtrl.GetInstance() == null || GameCtrl.GetInstance().m_MissionEntity == null)
		{
			return null;
		}
		return GameCtrl.GetInstance().m_MissionEntity.m_MissionCtrl;
	}
	
	public static bool IsInMission()
	{
		return GetInstance() != null && GetInstance().isInMission;
	}
	
	/// <summary>
	/// A main or a branch mission's row; both have the same columns.
	/// </summary>
	public static MissionMainOriData GetMissionOriData(MissionUnlockType type, int id)
	{
		if (type == MissionUnlockType.Main)
		{
			return MissionMainLoader.GetMissionOriData(id);
		}
		return MissionBranchLoader.GetMissionBranchOriData(id);
	}
	
	/// <summary>
	/// Puts goods (a reward or a drop) into the player's pack.
	/// </summary>
	public static void AddPlayerGoods(DropGoodsType type, int num)
	{
		GameDataSave.SetGoodsNum(type, GameDataSave.GetGoodsNum(type) + num);
	}
	
	/// <summary>
	/// The accepted mission becomes the current one of its kind, which the mission windows show,
	/// and starts.
	/// </summary>
	public void AcceptMission(MissionUnlockType type, int id)
	{
		GameDataSave.ReceivedCurMissionMain = type == MissionUnlockType.Main;
		if (type == MissionUnlockType.Main)
		{
			GameDataSave.MissionMainID = id;
		}
		else
		{
			GameDataSave.MissionBranchID = id;
		}
		missionType = type;
		missionID = id;
		StartMission();
	}
	
	/// <summary>
	/// Starts the current mission over: its enemies stand again, the counts and the timer restart,
	/// and the player's blood is full.
	/// </summary>
	public void RetryMission()
	{
		MyPlayerRealtimeData myRtData = MyPlayerLoader.GetMyPlayerRealtimeData();
		myRtData.current_blood = myRtData.max_blood;
		UI_Manage.GetInstance().uiCommon.uiBackMoneyBlood.UpdateBlood();
		StartMission();
	}
	
	/// <summary>
	/// Places the enemies anew, counts for the bonus objectives from nothing, and shows the mission
	/// and its time left on the HUD.
	/// </summary>
	void StartMission()
	{
		MissionMainOriData oriData = GetMissionOriData(missionType, missionID);
		isInMission = true;
		m_dMissionSpecialData = new MissionSpecialData();
		
		RemoveEnemies();
		List<PlayerBase> enemies = GameCtrl.GetInstance().m_MissionEntity.m_lEnemies;
		foreach (string pos in oriData.enemies.Split(';'))
		{
			string[] xyz = pos.Split(',');
			enemies.Add(GameCtrl.GetInstance().m_pEnemyFactory.CreateEnemy(new Vector3(
				float.Parse(xyz[0], CultureInfo.InvariantCulture), float.Parse(xyz[1], CultureInfo.InvariantCulture), float.Parse(xyz[2], CultureInfo.InvariantCulture))));
		}
		
		UI_PlayingUI hud = MonoInstance<UI_PlayingUI>.instance;
		if (hud != null)
		{
			hud.SetMissionTimeRegulator(oriData.time);
			hud.UpdateMissionDescribeState();
		}
	}
	
	void RemoveEnemies()
	{
		List<PlayerBase> enemies = GameCtrl.GetInstance().m_MissionEntity.m_lEnemies;
		foreach (PlayerBase enemy in enemies)
		{
			GameCtrl.GetInstance().m_pEnemyFactory.DeletePlayerBase(enemy);
		}
		enemies.Clear();
	}
	
	public bool IsInMissionKillAllPeople()
	{
		return isInMission && GetMissionOriData(missionType, missionID).killAll;
	}
	
	/// <summary>
	/// Any AI the player killed. A kill-all mission ends with its last enemy, any other with its
	/// first, the one to kill.
	/// </summary>
	public void KilledAI(Player player)
	{
		List<PlayerBase> enemies = GameCtrl.GetInstance().m_MissionEntity.m_lEnemies;
		if (!isInMission || !enemies.Contains(player.m_player))
		{
			return;
		}
		bool finished = IsInMissionKillAllPeople() ? enemies.TrueForAll(IsDead) : IsDead(enemies[0]);
		if (finished)
		{
			MissionSuccess();
		}
	}
	
	static bool IsDead(PlayerBase enemy)
	{
		return enemy.m_dPlayerBaseData.m_dProperty.m_dCurrentBlood <= 0;
	}
	
	/// <summary>
	/// Saves the bonus objectives met in this run, pays the reward, opens the next mission of the
	/// kind, ends this one and shows the success window.
	/// </summary>
	void MissionSuccess()
	{
		MissionMainOriData oriData = GetMissionOriData(missionType, missionID);
		bool special1 = CheckSpecialFinished(oriData.specialMission01, oriData.special_01_para, false);
		bool special2 = CheckSpecialFinished(oriData.specialMission02, oriData.special_02_para, false);
		if (missionType == MissionUnlockType.Main)
		{
			MissionMainRealData realData = MissionMainLoader.GetMissionMainRealData(missionID);
			realData.hasFinishedSpecial1 |= special1;
			realData.hasFinishedSpecial2 |= special2;
			GameDataSave.MissionMainID = missionID + 1;
		}
		else
		{
			MissionBranchRealData realDataBr = MissionBranchLoader.GetMissionBranchRealData(missionID);
			realDataBr.hasFinishedSpecial1 |= special1;
			realDataBr.hasFinishedSpecial2 |= special2;
			GameDataSave.MissionBranchID = missionID + 1;
		}
		GameDataSave.AddGold(oriData.reward_gold);
		UI_Manage.GetInstance().uiCommon.uiBackMoneyBlood.UpdateMoney();
		
		MissionFailedClear();
		InitNextMission();
		UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_MissionRelate_Show,
			new UIMissionRelatePara(MissionRelateWindows.MissionSuccess, UIWindows.PlayingUI, missionType, missionID));
	}
	
	/// <summary>
	/// Whether this run meets the bonus objective. A failed run did not reach the end, so it meets
	/// none of those that judge the whole run (not hit, hit rate, no knife, no blood vial). User is
	/// never met.
	/// </summary>
	public bool CheckSpecialFinished(MissionSpecialType type, int para, bool isFailed)
	{
		MissionSpecialData data = m_dMissionSpecialData;
		switch (type)
		{
		case MissionSpecialType.NotBeHit:
			return !isFailed && !data.playerBeHit;
		case MissionSpecialType.HeadshotNum:
			return data.headshotNum >= para;
		case MissionSpecialType.HitRate:
			return !isFailed && data.hitSumNum > 0 && data.hitNum * 100 >= para * data.hitSumNum;
		case MissionSpecialType.OneShootKill:
			return data.killEnemyOneShoot;
		case MissionSpecialType.KillOnHorseNum:
			return data.killOnHorseNum >= para;
		case MissionSpecialType.KnifeKillNum:
			return data.knifeKillNum >= para;
		case MissionSpecialType.GunTypeKill:
			// Kills made with no gun but the one of BulletType para.
			return data.killEnemyNum > 0 && data.usedGunTypes == 1 << para;
		case MissionSpecialType.NotUseKnife:
			return !isFailed && !data.hasUsedKnife;
		case MissionSpecialType.NotUseBlood:
			return !isFailed && !data.usedBlood;
		}
		return false;
	}
	
	/// <summary>
	/// Drops the current mission: its enemies go and the timer stops. Nothing is paid or saved.
	/// </summary>
	public void MissionFailedClear()
	{
		RemoveEnemies();
		UI_PlayingUI hud = MonoInstance<UI_PlayingUI>.instance;
		if (hud != null)
		{
			hud.DisableMissitonTimeRegulator();
		}
	}
	
	/// <summary>
	/// No mission is in play until the next is accepted; the HUD stops describing the last one.
	/// </summary>
	public void InitNextMission()
	{
		isInMission = false;
		UI_PlayingUI hud = MonoInstance<UI_PlayingUI>.instance;
		if (hud != null)
		{
			hud.UpdateMissionDescribeState();
		}
	}
	
	/// <summary>
	/// The mission's time has run out: it has failed, and the failed window offers only a retry.
	/// </summary>
	public void MissionTimeOut()
	{
		UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_MissionRelate_Show,
			new UIMissionRelatePara(MissionRelateWindows.MissionFailed_Retry, UIWindows.PlayingUI, missionType, missionID));
	}
	
	/// <summary>
	/// The player shot or stabbed at pos: the townsfolk near it would take fright. There are no
	/// townsfolk in this code base, and the mission enemies stand their ground.
	/// </summary>
	public void PlayerAttackedNpc(Vector3 pos)
	{
	}
}
