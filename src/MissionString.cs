using UnityEngine;

/// <summary>
/// Mission texts. The arrays are indexed by mission id, which starts at 1, so entry 0 is empty;
/// the titles are those of Data/MissionMain and Data/MissionBranch.
/// </summary>
public static class MissionString
{
	public static string CanNotRideHorse = "You can not ride a horse here!";

	public static string[] MissionMainTitle = { "", "Stranger in Town", "The Bank Job" };
	public static string[] MissionMainDescibe = { "", "Kill both outlaws in town", "Kill the bank robbers' leader" };
	public static string[] SpecialMissionMainDescibe1 = { "", "Finish without being hit", "Kill 2 enemies on horseback" };
	public static string[] SpecialMissionMainDescibe2 = { "", "Make 3 headshots", "Do not use blood vials" };

	public static string[] MissionBranchTitle = { "", "Rustlers at the Ranch", "The Lost Whisky" };
	public static string[] MissionBranchDescibe = { "", "Kill both rustlers at the ranch", "Kill the whisky thief" };
	public static string[] SpecialMissionBranchDescibe1 = { "", "Kill 2 rustlers with the knife", "Hit 80% of your shots" };
	public static string[] SpecialMissionBranchDescibe2 = { "", "", "Kill an enemy with one shot" };
}
