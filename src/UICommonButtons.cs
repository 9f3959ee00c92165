/*
 * Tells a window's common-button listener which shared button was clicked.
 */
using UnityEngine;

public enum UICommonButtons
{
	Back,
	BloodAdd,
	GemAdd,
	GoldAdd,
	MiniMapPack,
}
