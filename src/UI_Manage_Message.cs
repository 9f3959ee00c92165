using UnityEngine;

/// <summary>
/// The messages UI_Manage routes to a window's creator, to show or to hide it.
/// </summary>
public enum UI_Manage_Message
{
	UMM_Credits_Show,
	UMM_Dart_Show,
	UMM_DiedRecover_Show,
	UMM_HorseRide_Show,
	UMM_MainMenu_Hide,
	UMM_MainMenu_Show,
	UMM_Map_Hide,
	UMM_Map_Show,
	UMM_MissionRelate_Show,
	UMM_Pause_Show,
	UMM_QuickDraw_Show,
	UMM_Rate_Show,
	UMM_ReplayMission_Show,
	UMM_Setting_Show,
	UMM_Setting_Hide,
	UMM_SevenDaily_Show,
	UMM_SevenDaily_Hide,
	UMM_ShootPractice_Show,
	UMM_Shop_Hide,
	UMM_Shop_Show,
	UMM_SpecialOffer_Hide,
	UMM_SpecialOffer_Show,
	UMM_Store_Hide,
	UMM_Store_Show,
	UMM_TwentyOne_Show,
	UMM_TwentyOne_Hide,
	UMM_VipWindow_Show,
}
