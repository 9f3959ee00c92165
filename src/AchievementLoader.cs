/*
 * Gives the game one shared holder of achievement counters; each get or set of its properties goes
 * straight to PlayerPrefs, so the values persist and nothing is cached.
 */
using UnityEngine;

// Running totals for achievements, saved as "Achievement_<name>".
public class AchievementRealtimeData
{
	public int collect_whisky_num
	{
		// An unsaved counter reads as 0.
		get { return PlayerPrefs.GetInt("Achievement_collect_whisky_num", 0); }
		set { PlayerPrefs.SetInt("Achievement_collect_whisky_num", value); }
	}

	public int open_chest_num
	{
		get { return PlayerPrefs.GetInt("Achievement_open_chest_num", 0); }
		set { PlayerPrefs.SetInt("Achievement_open_chest_num", value); }
	}
}

public static class AchievementLoader
{
	private static AchievementRealtimeData realtimeData = new AchievementRealtimeData();

	public static AchievementRealtimeData GetAchievementRealtimeData()
	{
		return realtimeData;
	}
}
