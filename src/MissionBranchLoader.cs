using UnityEngine;

// One row of Data/MissionBranch, ids from 1, with the columns of a main mission.
public class MissionBranchOriData : MissionMainOriData
{
}

// Saved as "MissionBranch_<id>_special1" and "_special2": the bonus objective was met once.
public class MissionBranchRealData
{
	private int id;

	public MissionBranchRealData(int _id)
	{
		id = _id;
	}

	public bool hasFinishedSpecial1
	{
		get { return PlayerPrefs.GetInt("MissionBranch_" + id + "_special1", 0) == 1; }
		set { PlayerPrefs.SetInt("MissionBranch_" + id + "_special1", value ? 1 : 0); }
	}

	public bool hasFinishedSpecial2
	{
		get { return PlayerPrefs.GetInt("MissionBranch_" + id + "_special2", 0) == 1; }
		set { PlayerPrefs.SetInt("MissionBranch_" + id + "_special2", value ? 1 : 0); }
	}
}

public static class MissionBranchLoader
{
	public static MissionBranchOriData GetMissionBranchOriData(int id)
	{
		return DataTable<MissionBranchOriData>.Load("MissionBranch").Get(id);
	}

	public static MissionBranchRealData GetMissionBranchRealData(int id)
	{
		return new MissionBranchRealData(id);
	}
}
