/*
 * UIMissionRelatePara carries which mission window to show, who opened it and which mission.
 * UI_MissionRelate is the container: Show casts its argument to that type, turns off every child
 * window, then shows one through SetCurrentWindow. Child windows call SetCurrentWindow to switch
 * to another, and the shared uiPara decides where Escape is forwarded.
 */
using UnityEngine;

public class UIMissionRelatePara
{
	public MissionRelateWindows showWhich;
	public UIWindows whichCallMe;
	public MissionUnlockType missionType;
	public int missionID;
	/// <summary>
	/// The four-argument constructor leaves this false; the copy constructor keeps it.
	/// </summary>
	public bool IsShopCallMe; // 排除商店呼叫自己的情况。
	
	public UIMissionRelatePara()
	{
	}
	
	public UIMissionRelatePara(UIMissionRelatePara copy)
	{
		showWhich = copy.showWhich;
		whichCallMe = copy.whichCallMe;
		missionType = copy.missionType;
		missionID = copy.missionID;
		IsShopCallMe = copy.IsShopCallMe;
	}
	
	/// <summary>
	/// Mission type defaults to Main and id to 0 when the window needs no particular mission.
	/// </summary>
	public UIMissionRelatePara ( MissionRelateWindows _windows, UIWindows _whichCall, MissionUnlockType _missionType = MissionUnlockType.Main, int _missionID = 0 )
	{
		showWhich = _windows;
		whichCallMe = _whichCall;
		missionType = _missionType;
		missionID = _missionID;
	}
}

public class UI_MissionRelate : MonoInstance<UI_MissionRelate>, UIBase {
	[HideInInspector]
	public UIMissionRelatePara uiPara;	
	
	public UI_MissionSuccess uiMSuccess;
	public UI_MissionFailed uiMFailed;
	public UI_MissionAccept uiMAccept;
	public UI_MissionGiveUp uiMGiveUp;
	
	private bool hasSetScale = false;
	public void Show(object param)
	{
		Debug.Log("+++ UI_MissionRelate.Show()");
		if (!hasSetScale) {
			transform.localScale = Vector3.one;
			hasSetScale = true;	
		}
		// The cast throws if param has another type; a null param passes the cast but fails in
		// SetCurrentWindow.
		uiPara = (UIMissionRelatePara) param;
		
		// Deactivating recursively and then activating only the root leaves every child window off
		// until SetCurrentWindow shows one.
		gameObject.SetActiveRecursively(false);
		gameObject.active = true;
		
		SetCurrentWindow (uiPara.showWhich, uiPara.whichCallMe);
	}
	
	public void SetCurrentWindow(MissionRelateWindows window, UIWindows whichCallMe)
	{
		// Record the new window in the shared uiPara so KeyEscapeClicked forwards to it.
		uiPara.showWhich = window;
		uiPara.whichCallMe = whichCallMe;
		
		switch(uiPara.showWhich)
		{
		case MissionRelateWindows.MissionAccept:
			uiMAccept.Show(this, uiPara.missionType, uiPara.missionID);
			break;
			
		case MissionRelateWindows.MissionSuccess:
			uiMSuccess.Show(this);
			break;
			
		case MissionRelateWindows.MissionFailed_Retry:
		case MissionRelateWindows.MissionFailed_RetryContinue:
			uiMFailed.Show(this, window, uiPara);
			break;
			
		case MissionRelateWindows.MissionGiveUp:
			uiMGiveUp.Show(this, whichCallMe);
			break;
		}
	}
	
	public void Hide(object param)
	{
		gameObject.SetActiveRecursively(false);
	}

	/// <summary>
	/// The give-up window is not included; it manages its own buttons in Show and Hide.
	/// </summary>
	public void EnableButtons()
	{
		uiMAccept.EnableButtons();
		uiMSuccess.EnableButtons();
		uiMFailed.EnableButtons();
	}
	
	public void DisableButtons()
	{
		uiMAccept.DisableButtons();
		uiMSuccess.DisableButtons();
		uiMFailed.DisableButtons();
	}
	
	public void KeyEscapeClicked()
	{
		if (gameObject.active)
		{
			switch (uiPara.showWhich)
			{
				case MissionRelateWindows.MissionAccept:
					uiMAccept.KeyEscapeClicked();
					break;
					
				case MissionRelateWindows.MissionSuccess:
					uiMSuccess.KeyEscapeClicked();
					break;
					
				case MissionRelateWindows.MissionFailed_Retry:
				case MissionRelateWindows.MissionFailed_RetryContinue:
					uiMFailed.KeyEscapeClicked();
					break;
					
				case MissionRelateWindows.MissionGiveUp:
					uiMGiveUp.KeyEscapeClicked();
					break;
			}
		}
	}
	
	public void CommonButtonClicked(UICommonButtons button)
	{
		switch (button)
		{
			// 钻石加好
			case UICommonButtons.GemAdd:
				UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Store_Show, new StoreParam(PriceType.Gem, UIWindows.MissionRelateUI));
				break;
				
			// 金币加号
			case UICommonButtons.GoldAdd:
				UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Store_Show, new StoreParam(PriceType.Gold, UIWindows.MissionRelateUI));
				break;
		}
	}
	
	/// <summary>
	/// Forwards to the failed window so that its Hide runs and closes the popup along with the
	/// retry.
	/// </summary>
	public void RetryMission()
	{
		uiMFailed.RetryMission();
	}
	
	public void GiveUpMission()
	{
		uiMFailed.GiveUpMission();
	}
	
	public void OnEnable()
	{
		Debug.Log("+++ UI_MissionRelate.OnEnable()");
	}
}
