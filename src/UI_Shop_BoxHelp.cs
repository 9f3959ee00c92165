/*
 * Shows the box help popup. Show hides the ad video icon, enables Back, pushes an Escape listener
 * and fades in. Hide brings the icon back if needVideoIcon is set, either deactivates at once or
 * fades out, and pops the listener.
 */
using UnityEngine;

public class UI_Shop_BoxHelp : MonoBehaviour 
{
	public UI_AnimationCtrl uiAnimationCtrl;
	public UIButton buttonBack;
	
	void Start () 
	{
		UIEventListener.Get(buttonBack.gameObject).onClick=ButtonOnClicked;
	}
	
	public void Show()
	{
		Adunion4Unity.Instance.HiddenVideoIcon();
		
		gameObject.SetActiveRecursively(true);
		
		EnableButtons();
		
		UI_Manage.GetInstance().PushInputEscapeLisener(KeyEscapeClicked);
		
		// No fade-in callback is needed; the fade-out callback deactivates the popup.
		uiAnimationCtrl.Show(UIAnimationType.Alpha_Scale, null, delegate
		{
			this.AnimationOutFinished();
		});
	}
	
	public void Hide(bool enforce)
	{
		if(Adunion4Unity.needVideoIcon){
			Adunion4Unity.Instance.ShowVideoIcon();
		}
		
		if(enforce)
			gameObject.SetActiveRecursively(false);
		else
			uiAnimationCtrl.Hide();
		
		UI_Manage.GetInstance().PopInputEscapeLisener(KeyEscapeClicked);
	}
	
	public void AnimationOutFinished()
	{
		gameObject.SetActiveRecursively(false);
	}
	
	public void EnableButtons()
	{
		buttonBack.isEnabled=true;
	}
	
	public void DisableButtons()
	{
		buttonBack.isEnabled=false;
	}
	
	public void KeyEscapeClicked()
	{
		// Escape acts like Back only while the button is active.
		if(buttonBack.gameObject.active)
		{
			ButtonOnClicked(buttonBack.gameObject);
		}
	}
	
	void ButtonOnClicked(GameObject button)
	{
		if(button==buttonBack.gameObject)
		{
			AudioController.GetInstance().PlaySound( AudioName.ui_button_close, 1.0f );	// 按鍵
			Hide(false);
		}
	}
}
