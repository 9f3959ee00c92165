/*
 * Drives the map screen. Show sets game time to zero, activates the screen, and brings up the
 * shared coin/gem, blood and back bars. It also opens the map and the backpack on the blood tab,
 * enables buttons and plays an alpha fade. Hide reverses these steps and restores the time scale.
 * Store and common-bar buttons send UI_Manage messages to leave the map for the shop, the store or
 * play. SetTutorialStep gives chosen buttons their own UIPanel at depth 22 and removes those
 * panels in later steps.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UI_Map : MonoInstance<UI_Map>, UIBase
{
	public UI_AnimationCtrl uiAnimationCtrl;
	public UI_Map_MapCtrl uiMapCtrl;
	
	public UI_Map_BackPackCtrl uiBackPackCtrl;
	
	public UIButton buttonStore;
	
	/// <summary>
	/// Set from Show's param when one is given; a null param keeps the value from the previous
	/// Show.
	/// </summary>
	private UIWindows whichCallMe;
	private bool buttonEnable = false;
	
	// 看是否调整过UI的规格，只调整一次
	private bool hasSetScale = false;
	
	public ScreenAdaptorRoot screenAdaptorRoot;
	
	void Start()
	{
		UIEventListener.Get(buttonStore.gameObject).onClick = ButtonOnClicked;
	}
	
	void Update()
	{
		if( !buttonEnable )
			return;
	}
	
	private int beferoDepth;
	
	#region UIBase,功能里实现
	public void Show(object param)
	{
		Adunion4Unity.Instance.HiddenVideoIcon();
		
		if(hasSetScale == false)
		{
			transform.localScale = Vector3.one;//这样自己设置的本地化十倍无效了
			hasSetScale = true;
		}
		
		// Game time is set to zero while the map is open and Hide undoes it through
		// RecoverTimeScale, so every Show needs a matching Hide.
		GameCtrl.SetTimeScale(0);
		gameObject.SetActiveRecursively(true);
		
		if(param != null)
			whichCallMe = (UIWindows)param;
		
		ShowUICommon();
		uiMapCtrl.Show();

		// The backpack always reopens on the blood tab, so slot 0 is the blood vial slot that
		// Step_ClickUseBlood works on.
		uiBackPackCtrl.Show(PackWindow.Blood,this);
		
		this.EnableButtons();

		// AnimationOutFinished is handed to the animation controller as its callback; it shows the
		// minimap with hints and deactivates this screen.
		uiAnimationCtrl.Show(UIAnimationType.Alpha, null ,AnimationOutFinished);
			
		// Full-screen ads are requested only once the tutorial has been played and
		// GetShowFullScreenLastTimeDuration reports at least 60.
		if(GameDataSave.HasPlayedTutorial == true 
			&& AndroidUnityInteract.GetShowFullScreenLastTimeDuration() >= 60)
		{
			StartCoroutine(WaitingToShowAds());
		}
	}
	
	/// <summary>
	/// Waits 0.1 s measured with Time.realtimeSinceStartup, which keeps advancing whatever
	/// Time.timeScale is, checking once per frame via yield return null, then asks for the small
	/// full-screen ad.
	/// </summary>
	IEnumerator WaitingToShowAds()
	{
		float starttime = Time.realtimeSinceStartup;
		while(Time.realtimeSinceStartup - starttime < 0.1f)
		{
			yield return null;
		}
		
		AndroidUnityInteract.showFullScreenSmall();
	}
	
	/// <summary>
	/// Registers CommonButtonClicked as the handler for each of the three shared bars.
	/// </summary>
	public void ShowUICommon()
	{
		UI_Manage.GetInstance().uiCommon.Show(UICommonType.Coin_Gem, CommonButtonClicked);
		UI_Manage.GetInstance().uiCommon.Show(UICommonType.Blood, CommonButtonClicked);
		UI_Manage.GetInstance().uiCommon.Show(UICommonType.Back, CommonButtonClicked);
	}
	
	/// <summary>
	/// Unlike Show, this does not deactivate the screen object itself; that happens in
	/// AnimationOutFinished.
	/// </summary>
	public void Hide(object param)
	{
		if( Adunion4Unity.needVideoIcon2)
		{
		 	Adunion4Unity.Instance.ShowVideoIcon2();
		}
		
		this.DisableButtons();
		
		GameCtrl.RecoverTimeScale();

		uiBackPackCtrl.Hide();
		uiMapCtrl.Hide();
		
		UI_Manage.GetInstance().uiCommon.Hide(UICommonType.Coin_Gem);
		UI_Manage.GetInstance().uiCommon.Hide(UICommonType.Blood);
		UI_Manage.GetInstance().uiCommon.Hide(UICommonType.Back);

		uiAnimationCtrl.Hide(false);
	}
	
	public void AnimationOutFinished()
	{
		MiniMapCtrl.Instance.Show(MiniMapState.MiniMapWithHints);
		
		gameObject.SetActiveRecursively(false);
	}

	// 启用禁用按钮
	public void EnableButtons()
	{
		UI_Manage.GetInstance().uiCommon.EnableButtons();
		buttonEnable = true;
		
		uiMapCtrl.EnableButtons();
		uiBackPackCtrl.EnableButtons();
	}
	/// <summary>
	/// Unlike EnableButtons, this leaves the shared uiCommon buttons enabled.
	/// </summary>
	public void DisableButtons()
	{
		buttonEnable = false;
		
		uiMapCtrl.DisableButtons();
		uiBackPackCtrl.DisableButtons();
	}
	
	
	/// <summary>
	/// Only the store button is wired here; on a phone flagged as very bad, a NotSupport hint is
	/// shown and the shop is not opened, and no click sound plays.
	/// </summary>
	private void ButtonOnClicked(GameObject button)
	{
		// 加载商店
		if(button == buttonStore.gameObject)
		{
			if(GameSystemSetting.IsVeryBadPhone()== true)
			{
				UI_Manage.GetInstance().uiCommon.uiWordHints.PlayDisappearAni(MyString.NotSupport);
				return;
			}
			
			AudioController.GetInstance().PlaySound(AudioName.ui_button_normal,1);
			
			// The map is hidden through UI_Manage before the shop opens, and ShopParam names UIMap
			// as the caller.
			UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Map_Hide,null);
			UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Shop_Show, new ShopParam(ShopWindow.Clothes,UIWindows.UIMap,null));
			
			return;
		}
	}
	#endregion
	
	/// <summary>
	/// GemAdd and GoldAdd open the store on the matching currency with UIMap as the caller; Back
	/// leaves the map, restores the in-play common bar and its buttons, and switches from the main
	/// music to the env sound.
	/// </summary>
	public void CommonButtonClicked(UICommonButtons button)
	{
		switch(button)
		{
		case UICommonButtons.GemAdd:
			UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Store_Show,new StoreParam(PriceType.Gem,UIWindows.UIMap));
			break;
		case UICommonButtons.GoldAdd:
			UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Store_Show,new StoreParam(PriceType.Gold,UIWindows.UIMap));
			break;
		case UICommonButtons.Back:
			UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Map_Hide, null);
			UI_Manage.GetInstance().uiPlayingUICreator.ShowUICommon();
			UI_Manage.GetInstance().uiPlayingUICreator.EnableButtons();
			AudioController.GetInstance().ClearMusic(AudioName.music_main);
			AudioController.GetInstance().PlaySound(AudioName.env,1.0f);
			
			// Runs only while the tutorial is unfinished and a GameCtrl exists. Before the map
			// part is done, the game controller entity gets ClickedMapBack; afterwards the
			// tutorial word list is restored.
			if( GameDataSave.HasPlayedTutorial == false && GameCtrl.GetInstance() != null)
			{
				// 开始脚本
				if(GameDataSave.TutorialMapFinshed == false )
				{
					MessageDispatcher.Instance.DispatchMsg( -1, 
					     GameCtrl.GetInstance().gameCtrlEntity.ID(), FSMMessageType.ClickedMapBack);
				}
				else
				{
					UI_Manage.GetInstance().uiCommon.uiTutorial.RecoverWordsList();
				}
			}
			
			break;
		}
	}
	
	public void IsTouchingMap()
	{
		uiMapCtrl.HideAnimalSkinHints();
	}
	
	/// <summary>
	/// Steps ClickUseBlood and ClickBack need uiBackPackCtrl.uiMapList to have an entry at index 0.
	/// ClickUseBlood gives that slot's use button its own UIPanel at depth 22. ClickBack removes it
	/// and puts a depth-22 panel on the common back button instead, and Step_Recoiver removes that
	/// one. SetDirty marks the affected NGUI panels for rebuild after panels are added or removed.
	/// </summary>
	public void SetTutorialStep(UIMapTutorialStep tutorialStep)
	{
		switch(tutorialStep)
		{
		case UIMapTutorialStep.Step_ClickUseBlood:
			
			// 正确的位置
			screenAdaptorRoot.Adjust();
			
			uiBackPackCtrl.uiMapList[0].objectButtonUse.SetActiveRecursively(true);
			
			UIPanel panel = uiBackPackCtrl.uiMapList[0].objectButtonUse.AddComponent<UIPanel>();
			panel.depth = 22;
			
			panel.SetDirty();
			break;
		case UIMapTutorialStep.Step_ClickBack:
			uiBackPackCtrl.uiMapList[0].objectButtonUse.SetActiveRecursively(true);
			// panel is the variable declared in the previous case; all case sections of one switch
			// share a scope.
			panel = uiBackPackCtrl.uiMapList[0].objectButtonUse.GetComponent<UIPanel>();
			Destroy(panel);
			
			gameObject.GetComponent<UIPanel>().SetDirty();
			
			UIButton buttonBack = UI_Manage.GetInstance().uiCommon.uiBackMoneyBlood.buttonBack;
			panel = buttonBack.gameObject.AddComponent<UIPanel>();
			panel.depth = 22;
			
			panel.SetDirty();
			
			// 时间晚了
			buttonBack.gameObject.SetActiveRecursively(false);
			buttonBack.gameObject.SetActiveRecursively(true);
			
			UI_Manage.GetInstance().uiCommon.uiBackMoneyBlood.gameObject.GetComponent<UIPanel>().SetDirty();
			gameObject.GetComponent<UIPanel>().SetDirty();
			break;
		case UIMapTutorialStep.Step_Recoiver:
			panel = UI_Manage.GetInstance().uiCommon.uiBackMoneyBlood.buttonBack.gameObject.GetComponent<UIPanel>();
			Destroy(panel);
			UI_Manage.GetInstance().uiCommon.uiBackMoneyBlood.gameObject.GetComponent<UIPanel>().SetDirty();
			gameObject.GetComponent<UIPanel>().SetDirty();
	        break;
		}
	}
}
