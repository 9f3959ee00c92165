/*
 * Names the windows, as recorded when one window asks to show another.
 */
using UnityEngine;

public enum UIWindows
{
	MainMenu,
	MissionRelateUI,
	MissionRelateUI_MissionFailed,
	Pause,
	PlayingUI,
	Shop,
	TwentyOneUI,
	UIDieRecover,
	UIMap,
	UISetting,
}
