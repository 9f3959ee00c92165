/*
 * Runs the settings window. Showing it freezes game time, sets its scale on first use, enables the
 * buttons and takes the escape key. Hiding gives time back and releases the escape key before the
 * out-animation plays. The music, sound and notification buttons each flip a saved flag, and
 * UpdateState makes the sprites follow that flag. The back button asks the UI manager to hide this
 * window and, when the pause window opened it, shows that window again. The credits button
 * replaces both this window and the main menu.
 */
using UnityEngine;

public class UI_Setting : MonoInstance<UI_Setting>, UIBase
{
	public UI_AnimationCtrl uiAnimationCtrl;
	
	public UIButton buttonBack;
	public UIButton buttonMusic;
	public UISprite spriteMusic;
	public UIButton buttonSound;
	public UISprite spriteSound;
	public UIButton buttonNotification;
	public UISprite spriteNotification;
	public UIButton buttonCredit;
	
	/// <summary>
	/// Set on each Show from its parameter; it decides where the back button returns to.
	/// </summary>
	private UIWindows whichCallMe;
	
	/// <summary>
	/// The scale is forced to one only on the first Show, so later Shows do not reset it.
	/// </summary>
	private bool hasSetScale = false;
	
	void Start ()
	{
		UIEventListener.Get(buttonBack.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get(buttonMusic.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get(buttonSound.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get(buttonNotification.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get(buttonCredit.gameObject).onClick = ButtonOnClicked;
	}
	
	public void Show(object param)
	{
		GameCtrl.SetTimeScale(0f);
		
		if (!hasSetScale) {
			transform.localScale = Vector3.one;
			hasSetScale = true;	
		}
		
		gameObject.SetActiveRecursively(true);
		
		// The parameter must be a UIWindows value; any other argument makes this cast throw.
		whichCallMe = (UIWindows)param;
		EnableButtons();
		UpdateState();
		
		// Show pushes and Hide pops the same delegate, so each Show needs exactly one matching
		// Hide.
		UI_Manage.GetInstance().PushInputEscapeLisener(KeyEscapeClicked);
		uiAnimationCtrl.Show(UIAnimationType.Alpha_Scale, WatingToShowFeatureView, AnimationOutFinished);
	}
	
	public void WatingToShowFeatureView()
	{
		AndroidUnityInteract.showFeatureView(AndroidUnityInteract.FeatureViewPosType.MIDDLE);
	}
	
	public void Hide(object param)
	{
		AndroidUnityInteract.hideFeatureView();
		// The buttons are disabled before the out-animation starts, so no click lands while the
		// window closes.
		DisableButtons();
		
		GameCtrl.RecoverTimeScale();
		
		UI_Manage.GetInstance().PopInputEscapeLisener(KeyEscapeClicked);
		uiAnimationCtrl.Hide(false);
	}
	
	/// <summary>
	/// Deactivates the whole window. It is passed to the animation controller and is also called
	/// directly by the creator before it destroys the UI.
	/// </summary>
	public void AnimationOutFinished()
	{
		gameObject.SetActiveRecursively(false);
	}
	
	public void UpdateState()
	{
		// Each toggle sets both the button's normal sprite and the shown sprite to the same name,
		// so the two never disagree.
		if (GameDataSave.IsMusicOn) {
			buttonMusic.normalSprite = "BT_daKaiNiu";
			spriteMusic.spriteName = "BT_daKaiNiu";
		}
		else {
			buttonMusic.normalSprite = "BT_guanBiNiu";
			spriteMusic.spriteName = "BT_guanBiNiu";
		}
		
		
		if (GameDataSave.IsSFXOn) {
			buttonSound.normalSprite = "BT_daKaiNiu";
			spriteSound.spriteName = "BT_daKaiNiu";
		}
		else {
			buttonSound.normalSprite = "BT_guanBiNiu";
			spriteSound.spriteName = "BT_guanBiNiu";
		}
		
		if (GameDataSave.IsNotificationOn) {
			buttonNotification.normalSprite = "BT_daKaiNiu";
			spriteNotification.spriteName = "BT_daKaiNiu";
		}
		else {
			buttonNotification.normalSprite = "BT_guanBiNiu";
			spriteNotification.spriteName = "BT_guanBiNiu";
		}
	}
	
	public void EnableButtons()
	{
		buttonBack.isEnabled = true;
		buttonMusic.isEnabled = true;
		buttonSound.isEnabled = true;
		buttonNotification.isEnabled = true;
		buttonCredit.isEnabled = true;
	}
	
	public void DisableButtons()
	{
		buttonBack.isEnabled = false;
		buttonMusic.isEnabled = false;
		buttonSound.isEnabled = false;
		buttonNotification.isEnabled = false;
		buttonCredit.isEnabled = false;
	}
	
	public void KeyEscapeClicked()
	{
		// Escape acts as the back button only while that button's object is active.
		if (buttonBack.gameObject.active) {
			ButtonOnClicked(buttonBack.gameObject);	
		}
	}
	
	private void ButtonOnClicked (GameObject button)
	{
		if (button == buttonBack.gameObject)
		{
			AudioController.GetInstance().PlaySound(AudioName.ui_button_close, 1f);
			// Only a window opened from Pause is reopened; MainMenu, Shop and any other caller
			// just close.
			UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Setting_Hide, null);
				
			{
				switch (whichCallMe)
				{
				case UIWindows.MainMenu:
					{
						
						break;
					}
				case UIWindows.Pause:
					{
						UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Pause_Show, null);
						break;
					}
				case UIWindows.Shop:
					{
						
						break;
					}
				}
			}
			
		}
		else if (button == buttonMusic.gameObject)
		{
			AudioController.GetInstance().PlaySound(AudioName.ui_button_normal, 1f);
			
			{
				// Flips the saved flag, switches the music to match, then redraws the toggle
				// sprites.
				if (GameDataSave.IsMusicOn) {
					GameDataSave.IsMusicOn = false;
					AudioController.GetInstance().TurnOffMusic();
					UpdateState();
				}
				else {
					GameDataSave.IsMusicOn = true;
					AudioController.GetInstance().TurnOnMusic();
					UpdateState();
				}
			}
		}
		else if (button == buttonSound.gameObject)
		{
			AudioController.GetInstance().PlaySound(AudioName.ui_button_normal, 1f);
			
			{
				if (GameDataSave.IsSFXOn) {
					GameDataSave.IsSFXOn = false;
					AudioController.GetInstance().TurnOffEffect();
					UpdateState();
				}
				else {
					GameDataSave.IsSFXOn = true;
					AudioController.GetInstance().TurnOnEffect();
					UpdateState();
				}
			}
		}
		else if (button == buttonNotification.gameObject)
		{
			AudioController.GetInstance().PlaySound(AudioName.ui_button_normal, 1f);
			
			{
				// The notification toggle only changes the saved flag and the sprites; no other
				// call follows it.
				if (GameDataSave.IsNotificationOn) {
					GameDataSave.IsNotificationOn = false;
					UpdateState();
				}
				else {
					GameDataSave.IsNotificationOn = true;
					UpdateState();
				}
			}
		}
		else if (button == buttonCredit.gameObject)
		{
			UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Setting_Hide, null);
			UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_MainMenu_Hide, null);
			// Passes UISetting as the caller of the credits window.
			UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Credits_Show, UIWindows.UISetting);
		}
	}
}
