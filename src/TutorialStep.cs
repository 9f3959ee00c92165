/*
 * Tutorial steps; UI_Common_Tutorial shows a step's name as its words, and shows none for
 * FinishedAll.
 */
using UnityEngine;

public enum TutorialStep
{
	Claim7DailyReward,
	FinishedAll,
	MapItem0_Expand,
	MapItem1_Expand,
	MapItem2_Expand,
	MapItem3_Expand,
	MapItem4_Expand,
	MissionFailedBuyWeapon,
	MissionFailedCloseGiveUp,
	UpgradWeapon,
}
