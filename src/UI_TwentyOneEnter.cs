using UnityEngine;

/// <summary>
/// The enter screen of the twenty-one game; back closes the game and gives the common bars back to
/// the HUD.
/// </summary>
public class UI_TwentyOneEnter : MonoBehaviour
{
	bool buttonEnable = true;

	public void Show(UI_TwentyOne parent)
	{
		gameObject.SetActiveRecursively(true);
		EnableButtons();
	}

	public void Hide(object param)
	{
		gameObject.SetActiveRecursively(false);
	}

	public void KeyEscapeClicked()
	{
		if (!buttonEnable) {
			return;
		}
		AudioController.GetInstance().PlaySound(AudioName.ui_button_close, 1);
		UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_TwentyOne_Hide, null);
		UI_Manage.GetInstance().uiPlayingUICreator.ShowUICommon();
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
