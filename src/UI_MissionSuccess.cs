/*
 * Shows a won mission's title, reward and bonus objectives, read through the parent's uiPara. Show
 * pauses time, pushes its Escape listener and hands the money bar to the parent's button handler.
 * Hide restores time, pops the listener, gives the bar back to the HUD if the HUD is showing, and
 * plays the out-animation; the window deactivates itself when that animation ends. Any click the
 * handler receives closes the window, since OK is its only button.
 */
using UnityEngine;

/// <summary>
/// A mission won: its title, the bonus objectives met and the reward paid. Pauses the game while
/// open; OK or Escape closes it.
/// </summary>
public class UI_MissionSuccess : MonoBehaviour
{
	public UI_AnimationCtrl uiAnimationCtrl;
	
	public UIButton buttonOK;
	public UILabel lMissionName;
	public UILabel labelReward;
	public UISprite spriteExtra1;
	public UISprite spriteExtra2;
	public UILabel labelExtra1;
	public UILabel labelExtra2;
	
	bool hasSetScale = false;
	
	void Start ()
	{
		UIEventListener.Get (buttonOK.gameObject).onClick = ButtonOnClicked;
	}
	
	public void Show(UI_MissionRelate parent)
	{
		if (!hasSetScale) {
			transform.localScale = Vector3.one;
			hasSetScale = true;
		}
		gameObject.SetActiveRecursively(true);
		
		MissionMainOriData oriData = MissionCtrl.GetMissionOriData(parent.uiPara.missionType, parent.uiPara.missionID);
		lMissionName.text = oriData.title;
		labelReward.text = oriData.reward_gold.ToString();
		// Reuses the accept screen's static ShowSpecial, so both screens mark bonus objectives the
		// same way.
		UI_MissionAccept.ShowSpecial(parent.uiPara.missionType, parent.uiPara.missionID, spriteExtra1, spriteExtra2, labelExtra1, labelExtra2);
		
		EnableButtons();
		uiAnimationCtrl.Show(UIAnimationType.Alpha_Scale, null, AnimationOutFinished);
		GameCtrl.SetTimeScale(0);
		UI_Manage.GetInstance().PushInputEscapeLisener(KeyEscapeClicked);
		UI_Manage.GetInstance().uiCommon.Show(UICommonType.Coin_Gem, parent.CommonButtonClicked);
	}
	
	public void Hide()
	{
		DisableButtons();
		GameCtrl.RecoverTimeScale();
		UI_Manage.GetInstance().PopInputEscapeLisener(KeyEscapeClicked);
		// The money bar answers the HUD again.
		if (UI_Manage.GetInstance().uiPlayingUICreator.IsShowing())
		{
			UI_Manage.GetInstance().uiPlayingUICreator.ShowUICommon();
		}
		uiAnimationCtrl.Hide(false);
	}
	
	public void AnimationOutFinished()
	{
		gameObject.SetActiveRecursively(false);
	}
	
	public void EnableButtons()
	{
		buttonOK.isEnabled = true;
	}
	
	public void DisableButtons()
	{
		buttonOK.isEnabled = false;
	}
	
	public void KeyEscapeClicked()
	{
		// Escape acts as OK only while OK is enabled, so it does nothing once Hide has disabled
		// the button.
		if (buttonOK.isEnabled)
		{
			ButtonOnClicked(buttonOK.gameObject);
		}
	}
	
	void ButtonOnClicked(GameObject button)
	{
		AudioController.GetInstance().PlaySound(AudioName.ui_button_normal);
		Hide();
	}
}
