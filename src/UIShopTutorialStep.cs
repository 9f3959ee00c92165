/*
 * Names the steps of the shop screen's tutorial.
 */
using UnityEngine;

public enum UIShopTutorialStep
{
	Step_Recover,
	Step_ScrollWeapon,
	Step_WaitingClickBack,
	Step_WaitingClickWeapon,
}
