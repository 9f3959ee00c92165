/*
 * Runs the give-up confirmation window. Show records which UI opened it, lays out the buttons,
 * pauses the game and pushes an Escape listener. Retry and give-up go through
 * uiMissionRelateCreator when opened from MissionRelateUI, and through MissionCtrl otherwise. Back
 * and Escape only hide the window.
 */
using UnityEngine;

public class UI_MissionGiveUp : MonoInstance<UI_MissionGiveUp>, UIBase
{
	public UI_AnimationCtrl uiAnimationCtrl;
	UI_MissionRelate uiMissionRelate;
	
	/// <summary>
	/// Decides how retry and give-up are carried out in ButtonOnClicked.
	/// </summary>
	UIWindows whichCallMe;
	
	public UIButton buttonRetry;
	public UIButton buttonGiveUp;
	public UIButton buttonBack;

	void Start () 
	{
		UIEventListener.Get (buttonRetry.gameObject).onClick = ButtonOnClicked;	
		UIEventListener.Get (buttonGiveUp.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get (buttonBack.gameObject).onClick = ButtonOnClicked;	
	}
	
	public void Show(UI_MissionRelate uiParent, UIWindows _whichCallMe)
	{	
		uiMissionRelate = uiParent;
		whichCallMe = _whichCallMe;
		// Recursive activation brings back a retry button that UpdateMission hid on an earlier
		// showing.
		gameObject.SetActiveRecursively(true);
		
		UpdateMission();
		
		EnableButtons();		
		
		// No intro-finished callback; only the outro deactivates the window.
		uiAnimationCtrl.Show(UIAnimationType.Alpha_Scale, null, AnimationOutFinished);	
		GameCtrl.SetTimeScale(0);
		
		UI_Manage.GetInstance().PushInputEscapeLisener(KeyEscapeClicked);
	}
	
	public void Hide()
	{
		DisableButtons();
		GameCtrl.RecoverTimeScale();
		
		UI_Manage.GetInstance().PopInputEscapeLisener(KeyEscapeClicked);
		
		uiAnimationCtrl.Hide(false);
	}
	
	public void AnimationOutFinished()
	{
		gameObject.SetActiveRecursively(false);
	}
	
	public void EnableButtons()
	{
		buttonRetry.isEnabled = true;
		buttonGiveUp.isEnabled = true;
		buttonBack.isEnabled = true;
	}
	
	public void DisableButtons()
	{
		buttonRetry.isEnabled = false;
		buttonGiveUp.isEnabled = false;
		buttonBack.isEnabled = false;
	}
	
	public void KeyEscapeClicked()
	{
		// Escape acts as Back only while that button is visible and enabled, so it is ignored once
		// Hide has disabled the buttons.
		if (buttonBack.gameObject.active && buttonBack.isEnabled)
		{
			ButtonOnClicked(buttonBack.gameObject);
		}
	}
	
	void ButtonOnClicked( GameObject button )
	{
		// 慎重重来
		if (button == buttonRetry.gameObject)
		{
			AudioController.GetInstance().PlaySound(AudioName.ui_button_normal);
			switch(whichCallMe)
			{
				// From the mission-relate UI, retry is passed to uiMissionRelateCreator; any other
				// caller retries straight through MissionCtrl.
				case UIWindows.MissionRelateUI:
					UI_Manage.GetInstance().uiMissionRelateCreator.RetryMission();
					break;
				
				default:
					MissionCtrl.GetInstance().RetryMission();
					break;
			}
			Hide();
		}
		// 任务失败
		else if (button == buttonGiveUp.gameObject)
		{	
			AudioController.GetInstance().PlaySound(AudioName.ui_button_normal);
			
			if ( GameDataSave.ReceivedCurMissionMain )
			{
				AndroidUnityInteract.FlurryTouched(AndroidUnityInteract.FlurryType.main_quest_giveup, GameDataSave.MissionMainID);
			}
			else
			{
				AndroidUnityInteract.FlurryTouched(AndroidUnityInteract.FlurryType.side_quest_giveup, GameDataSave.MissionBranchID);
			}
			
			// The default path clears and advances the mission like UI_MissionFailed.GiveUpMission
			// but leaves health alone, then refreshes uiReplayMissionCreator.
			switch(whichCallMe)
			{
				case UIWindows.MissionRelateUI:
					UI_Manage.GetInstance().uiMissionRelateCreator.GiveUpMission();
					break;
				
				default:
					MissionCtrl.GetInstance().MissionFailedClear();
					MissionCtrl.GetInstance().InitNextMission();
					UI_Manage.GetInstance().uiReplayMissionCreator.UpdateState();
					break;
			}
						
			Hide();
		}
		// 继续任务
		else if (button == buttonBack.gameObject)
		{
			AudioController.GetInstance().PlaySound(AudioName.ui_button_close);
			Hide();
		}
	}
	
	void UpdateMission()
	{
		// Kill-all missions hide retry and center give-up at x 0; other missions put it at x 80,
		// beside retry.
		if ( MissionCtrl.GetInstance() != null && MissionCtrl.GetInstance().IsInMissionKillAllPeople())
		{
			buttonRetry.gameObject.SetActiveRecursively(false);
			
			Vector3 localPos = buttonGiveUp.transform.localPosition;
			localPos.x = 0f;
			buttonGiveUp.transform.localPosition = localPos;
		}
		else
		{
			Vector3 localPos = buttonGiveUp.transform.localPosition;
			localPos.x = 80.0f;
			buttonGiveUp.transform.localPosition = localPos;
		}
	}
}
