using UnityEngine;

/// <summary>
/// Today's daily mission: open a chest. SetOpenBox records the day ("DailyMission_OpenBoxDay",
/// local day number) and the type of the chest opened ("DailyMission_OpenBoxType").
/// </summary>
public class DailyMissionRealtimeData
{
	public void SetOpenBox(BoxType type)
	{
		PlayerPrefs.SetInt("DailyMission_OpenBoxDay", MathfVec.GetNativeDayTime());
		PlayerPrefs.SetInt("DailyMission_OpenBoxType", (int)type);
	}
}

public static class DailyMissionLoader
{
	private static DailyMissionRealtimeData realtimeData = new DailyMissionRealtimeData();

	public static DailyMissionRealtimeData GetDailyMissionRealtimeData()
	{
		return realtimeData;
	}

	// True once today's mission is done: a chest was opened today.
	public static bool CanRewardDailyMission()
	{
		return PlayerPrefs.GetInt("DailyMission_OpenBoxDay", 0) == MathfVec.GetNativeDayTime();
	}
}
