using UnityEngine;

// Whether a mission is a main (story) mission or a branch (side) mission.
public enum MissionUnlockType
{
	Main,
	Branch,
}

// The bonus objectives a mission can have; the para of the objective is the count, the percent or
// (GunTypeKill) the BulletType it needs. User has no check and is never met.
public enum MissionSpecialType
{
	User,
	NotBeHit,
	HeadshotNum,
	HitRate,
	OneShootKill,
	KillOnHorseNum,
	KnifeKillNum,
	GunTypeKill,
	NotUseKnife,
	NotUseBlood,
}

// One row of Data/MissionMain, ids from 1. enemies holds where each enemy stands, "x,y,z" joined
// by ';'; the first is the one to kill when killAll is off. time is the limit the HUD counts down.
public class MissionMainOriData
{
	public string title;
	public MissionSpecialType specialMission01;
	public int special_01_para;
	public MissionSpecialType specialMission02;
	public int special_02_para;
	public bool killAll;
	public float time;
	public string enemies;
	public int reward_gold;
}

// Saved as "MissionMain_<id>_special1" and "_special2": the bonus objective was met once.
public class MissionMainRealData
{
	private int id;

	public MissionMainRealData(int _id)
	{
		id = _id;
	}

	public bool hasFinishedSpecial1
	{
		get { return PlayerPrefs.GetInt("MissionMain_" + id + "_special1", 0) == 1; }
		set { PlayerPrefs.SetInt("MissionMain_" + id + "_special1", value ? 1 : 0); }
	}

	public bool hasFinishedSpecial2
	{
		get { return PlayerPrefs.GetInt("MissionMain_" + id + "_special2", 0) == 1; }
		set { PlayerPrefs.SetInt("MissionMain_" + id + "_special2", value ? 1 : 0); }
	}
}

public static class MissionMainLoader
{
	public static MissionMainOriData GetMissionOriData(int id)
	{
		return DataTable<MissionMainOriData>.Load("MissionMain").Get(id);
	}

	public static MissionMainRealData GetMissionMainRealData(int id)
	{
		return new MissionMainRealData(id);
	}
}
