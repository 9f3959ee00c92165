/*
 * Names the steps of the map screen's tutorial.
 */
using UnityEngine;

public enum UIMapTutorialStep
{
	Step_ClickBack,
	Step_ClickUseBlood,
	Step_Recoiver,
}
