using UnityEngine;

/// <summary>
/// The describe panel of the mission in progress, shown while the player is in a mission.
/// </summary>
public class UI_PlayingUI_MissionDescribe : MonoBehaviour
{
	bool buttonEnable = true;

	public void Show()
	{
		gameObject.SetActiveRecursively(true);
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
