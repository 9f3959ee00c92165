using UnityEngine;

/// <summary>
/// The title of the mission in progress, shown while the player is in a mission.
/// </summary>
public class UI_PlayingUI_MissionDescribe : MonoBehaviour
{
	public UILabel labelDescribe;

	bool buttonEnable = true;

	public void Show()
	{
		gameObject.SetActiveRecursively(true);
		labelDescribe.text = GameDataSave.ReceivedCurMissionMain ? MissionString.MissionMainTitle[GameDataSave.MissionMainID] : MissionString.MissionBranchTitle[GameDataSave.MissionBranchID];
	}

	/// <summary>
	/// Hides the panel at once.
	/// </summary>
	public void HideForce()
	{
		gameObject.SetActiveRecursively(false);
	}

	public void EnableButtons()
	{
		buttonEnable = true;
	}

	public void DisableButtons()
	{
		buttonEnable = false;
	}
}
