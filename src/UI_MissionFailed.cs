/*
 * Runs the mission-failed popup. UI_MissionRelate calls Show with the window kind and its
 * parameters. Show fills in the mission name and the status of the special objectives, picks
 * between a free revival and a paid continue, pauses the game and pushes an Escape listener. Every
 * button goes through ButtonOnClicked, which leads to retry, continue, the give-up window, the
 * shop, or a rewarded ad whose success callback continues for free. Hide undoes the pause and pops
 * the listener, so each Show needs a matching Hide; after the intro animation, a static counter
 * shared across showings chooses between an ad, an offer and a tutorial step.
 */
using UnityEngine;

public class UI_MissionFailed : MonoInstance<UI_MissionFailed>, UIBase
{
	public UI_AnimationCtrl uiAnimationCtrl;
	/// <summary>
	/// Parent container stored by Show; the give-up button asks it to switch windows, so Show must
	/// run before any click.
	/// </summary>
	UI_MissionRelate uiMissionRelate;
	
	public UIButton buttonRetry;
	public UIButton buttonContinue;// 免费复活
	public UIButton buttonGiveUp;
	public UIButton buttonRetry2; // 用户同意看视频后重试
	public UIButton buttonStore; // 商店
	public UILabel lMissionName;
	
	// 仅重试
	public GameObject objectRetry;
	
	// 看视频后额外游戏
	public GameObject objectRetryContinue;
	public UIButton btUnityAds;
	public UISprite sUnityAds;
		
	public GameObject ExtraDescibe1;
	public GameObject ExtraDescibe2;
	public UISprite spriteExtra1;
	public UISprite spriteExtra2;
	public UILabel labelExtra1;
	public UILabel labelExtra2;
	
	public GameObject objectCost;
	public UISprite spriteCost;
	public UILabel labelCost;
	
	public GameObject objectFreeContinue;
	public UILabel lFreeTimes;
	
	private PriceType priceType;
	/// <summary>
	/// Continue cost for this showing; 0 marks a free revival, and ButtonOnClicked then counts a
	/// used free revival before calling ContinueMission.
	/// </summary>
	private int price;
	private bool buttonEnable;
	
	/// <summary>
	/// Period timer polled by Update; Show resets it to a 0.2 period, so ad readiness is checked
	/// five times a second while active.
	/// </summary>
	FlexibleRealTimeRegulator m_tTimeRegular = new FlexibleRealTimeRegulator();
		
	void Start () 
	{
		// All six buttons share one handler, which tells them apart by comparing the sender
		// against each button's GameObject.
		UIEventListener.Get (buttonRetry.gameObject).onClick = ButtonOnClicked;	
		UIEventListener.Get (buttonRetry2.gameObject).onClick = ButtonOnClicked;	
		UIEventListener.Get (buttonContinue.gameObject).onClick = ButtonOnClicked;	
		UIEventListener.Get (buttonGiveUp.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get (buttonStore.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get (btUnityAds.gameObject).onClick = ButtonOnClicked;
	}
	
	void Update () 
	{
		// Re-arm the timer before checking, so the next check comes one period later and the ad
		// button tracks readiness as it changes.
		if (m_tTimeRegular.IsTimeEnd()) {
			m_tTimeRegular.ReEnableRegulator ();
			UpdateUnityAdsButton ();
		}
	}
	
	/// <summary>
	/// Scale is forced to one only on the first Show; later showings keep whatever the animation
	/// leaves.
	/// </summary>
	bool hasSetScale = false;
	UIMissionRelatePara uiMissionRelPara = null;
	public void Show(UI_MissionRelate uiParent, MissionRelateWindows window, UIMissionRelatePara para)
	{
		uiMissionRelate = uiParent;
		// Keep a copy, because UI_MissionRelate later overwrites showWhich and whichCallMe on its
		// own uiPara when it switches windows.
		uiMissionRelPara = new UIMissionRelatePara(para);
		if (!hasSetScale) {
			transform.localScale = Vector3.one;
			hasSetScale = true;	
		}
		gameObject.SetActiveRecursively(true);
		
		// Reset the cost on every showing; the Retry-only window keeps 5 since its continue group
		// is hidden.
		price = 5;
		// UpdateMission reads uiMissionRelPara.IsShopCallMe, so the copy must be made first.
		UpdateMission();
		
		switch(window)
		{
		case MissionRelateWindows.MissionFailed_Retry:
			objectRetryContinue.SetActiveRecursively(false);
			break;
		
		case MissionRelateWindows.MissionFailed_RetryContinue:
			objectRetry.SetActiveRecursively(false);
			
			bool bFreeRevivalToday = false;
			// A free revival is offered only when the daily allowance is positive. A new day
			// resets the used count to 0; otherwise some of the allowance must still be left.
			int nFreeRevivalTimes = GameCtrl.GetInstance().m_pCtrlPlayer.m_dMyCtrlPlayerData.m_dPropertyAdd.FreeContinueTimes;
			if (nFreeRevivalTimes > 0)
			{
				if (GameDataSave.FreeRevivalDayTime != MathfVec.GetNativeDayTime() )
				{
					GameDataSave.FreeRevivalDayTime = MathfVec.GetNativeDayTime();
					GameDataSave.FreeRevivalTimesToday = 0;
					bFreeRevivalToday = true;
				}
				else if (GameDataSave.FreeRevivalTimesToday < nFreeRevivalTimes)
				{
					bFreeRevivalToday = true;
				}
			}
			
			if ( bFreeRevivalToday )
			{
				objectFreeContinue.SetActiveRecursively(true);
				objectCost.SetActiveRecursively(false);
				// Shows the revivals left today; with an allowance of 3 and 1 used today, the
				// label reads x2.
				lFreeTimes.text = "x" + (nFreeRevivalTimes - GameDataSave.FreeRevivalTimesToday);
				price = 0;
			}
			else
			{
				objectFreeContinue.SetActiveRecursively(false);
				objectCost.SetActiveRecursively(true);
				price = 5;
				labelCost.text = price.ToString();
				// The currency icon follows priceType, which ContinueMission also uses to choose
				// which balance to charge.
				spriteCost.spriteName = priceType == PriceType.Gem ? MyString.CommonGemName : MyString.CommonGoldName;
			}
			break;
		}

		// Hide disables every button, so each showing must turn them back on.
		EnableButtons();
		
		uiAnimationCtrl.Show(UIAnimationType.Alpha_Scale, AnimationInFinished, AnimationOutFinished);
		// Pause gameplay while the popup is up; Hide calls RecoverTimeScale.
		GameCtrl.SetTimeScale(0);
		
		// Hide pops this same delegate, so Escape goes to this window only while it is shown.
		UI_Manage.GetInstance().PushInputEscapeLisener(KeyEscapeClicked);
		
		m_tTimeRegular.ResetPeriodTime (0.2f);
		isUnityAdsReady = false;
		// The ad button starts greyed out on every showing; Update switches it once an ad is
		// ready.
		SetUnityAdsButtonState (false);
	}
	
	public void Hide()
	{
		// Close either tutorial step this window can open, so the overlay does not outlast the
		// popup.
		if (UI_Manage.GetInstance ().uiCommon.uiTutorial.GetCurStep () == TutorialStep.MissionFailedCloseGiveUp 
			|| UI_Manage.GetInstance().uiCommon.uiTutorial.GetCurStep() == TutorialStep.MissionFailedBuyWeapon) {
			CloseTutorial ();
		}
	
		DisableButtons();
		GameCtrl.RecoverTimeScale();
	
		UI_Manage.GetInstance().PopInputEscapeLisener(KeyEscapeClicked);
		
		// Deactivation waits for AnimationOutFinished, so the hide animation can play first.
		uiAnimationCtrl.Hide(false);
	}
	
	public void AnimationInFinished()
	{
		// Returns early when full-screen ads cannot be shown or the shop reopened this window, so
		// coming back from the shop is not counted as another failure.
		if(!AndroidUnityInteract.CanShowFullScreen() || (uiMissionRelPara != null && uiMissionRelPara.IsShopCallMe))
		{
			return;
		}
		MissionFailedTimesForAds++;
	
		// Counts back-to-back failures of the same branch mission. A main mission fails the type
		// test and always resets the streak to 1.
		if(lastMissionType == missionType && missionType == MissionUnlockType.Branch && lastMissionID == missionID)
		{
			sameMissionFailedNum++;
		} else
		{
			lastMissionType = missionType;
			lastMissionID = missionID;
			sameMissionFailedNum = 1;
		}
	
		// On the fifth failure in a row of one branch mission, and only once ever, show the
		// close-give-up tutorial instead of an ad. The streak goes back to 0, but the ad counter
		// has already moved up.
		if(sameMissionFailedNum >= 5 && GameDataSave.HasPlayedTutorial 
			&& !GameDataSave.HasPlayedCloseGiveUp && !uiMissionRelPara.IsShopCallMe)
		{
			sameMissionFailedNum = 0;
			Debug.Log ("****************TutorialStep.MissionFailedCloseGiveUp");
			
			GameDataSave.HasPlayedCloseGiveUp = true;
			UI_Manage.GetInstance ().uiCommon.uiTutorial.SetTutorialShow (TutorialStep.MissionFailedCloseGiveUp);
		} else if(uiMissionRelPara != null && !uiMissionRelPara.IsShopCallMe)
		{
			// The ad counter cycles: 1 shows a small full-screen ad; 2 shows the special offer if
			// one is available, otherwise the ad; 3 may show the buy-weapon tutorial and then
			// resets. If the tutorial took a turn at count 3, the counter was not reset, so the
			// next failure reaches 4 and uses default.
			switch(MissionFailedTimesForAds)
			{
				case 1:
					AndroidUnityInteract.showFullScreenSmall();
					Debug.Log ("****************1AndroidUnityInteract.showFullScreenSmall()");
					break;
				
				case 2:
					if(LimitedOfferLoader.CanShowSpecialOffer())
					{
						UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_SpecialOffer_Show, UIWindows.MissionRelateUI);
						Debug.Log ("****************LimitedOfferLoader.CanShowSpecialOffer()");
					} else
					{
						AndroidUnityInteract.showFullScreenSmall();
						Debug.Log ("****************2AndroidUnityInteract.showFullScreenSmall()");
					}
					break;
				
				case 3:
					// The buy-weapon tutorial shows once, only after the main tutorial, with at
					// least 10000 gold, and only when GunLoader.HasBuyedGoodWeapon(10000, 100)
					// returns false.
					if(GameDataSave.HasPlayedTutorial && !GameDataSave.HasPlayedBuyWeapon 
						&& GameDataSave.Gold >= 10000 
						&& !GunLoader.HasBuyedGoodWeapon(10000, 100))
					{
						GameDataSave.HasPlayedBuyWeapon = true;
						UI_Manage.GetInstance ().uiCommon.uiTutorial.SetTutorialShow (TutorialStep.MissionFailedBuyWeapon);
						Debug.Log ("****************TutorialStep.MissionFailedBuyWeapon");
					} else
					{
						AndroidUnityInteract.showFullScreenSmall();
						Debug.Log ("****************3AndroidUnityInteract.showFullScreenSmall()");
					}
					MissionFailedTimesForAds = 0;
					break;
				
				default:
					MissionFailedTimesForAds = 0;
					AndroidUnityInteract.showFullScreenSmall();
					Debug.Log ("****************4AndroidUnityInteract.showFullScreenSmall()");
					break;
			}
		}
	}
	
	public void AnimationOutFinished()
	{
		gameObject.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// Static, so the ad cycle carries across every showing; only AnimationInFinished moves it
	/// forward or resets it.
	/// </summary>
	public static int MissionFailedTimesForAds = 0;
	 
	/// <summary>
	/// UI_MissionRelate.EnableButtons also calls this, alongside its other child windows.
	/// </summary>
	public void EnableButtons()
	{
		buttonEnable = true;
		buttonRetry.isEnabled = true;
		buttonRetry2.isEnabled = true;
		buttonContinue.isEnabled = true;
		buttonGiveUp.isEnabled = true;
		buttonStore.isEnabled = true;
		btUnityAds.isEnabled = true;
	}
	
	public void DisableButtons()
	{
		buttonEnable = false;
		buttonRetry.isEnabled = false;
		buttonRetry2.isEnabled = false;
		buttonContinue.isEnabled = false;
		buttonGiveUp.isEnabled = false;
		buttonStore.isEnabled = false;
		btUnityAds.isEnabled = false;
	}
	
	public void KeyEscapeClicked()
	{
		// Escape only dismisses a showing small ad and an active tutorial step; it never hides
		// this window.
		if (AndroidUnityInteract.isFullScreenSmallShowing())
		{
			AndroidUnityInteract.hideFullScreenSmall();
		}
		if (UI_Manage.GetInstance ().uiCommon.uiTutorial.GetCurStep () == TutorialStep.MissionFailedCloseGiveUp 
			|| UI_Manage.GetInstance().uiCommon.uiTutorial.GetCurStep() == TutorialStep.MissionFailedBuyWeapon) {
			CloseTutorial ();
		} 
	}
	
	void ButtonOnClicked( GameObject button )
	{
		// Any click first closes an open tutorial step from this window, then handles the button.
		if (UI_Manage.GetInstance ().uiCommon.uiTutorial.GetCurStep () == TutorialStep.MissionFailedCloseGiveUp 
			|| UI_Manage.GetInstance().uiCommon.uiTutorial.GetCurStep() == TutorialStep.MissionFailedBuyWeapon) {
			CloseTutorial ();
		}
		if (button == buttonStore.gameObject)
		{
			AudioController.GetInstance().PlaySound(AudioName.ui_button_normal);
			AudioController.GetInstance().ClearMusic(AudioName.env);
			AudioController.GetInstance().PlaySound(AudioName.music_main);
			// Hide runs before the shop opens, which restores the time scale and drops the Escape
			// listener; the shop gets the copied parameters as mission context.
			Hide();
			UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Shop_Show, 
				new ShopParam(ShopWindow.Weapon, UIWindows.MissionRelateUI_MissionFailed, uiMissionRelPara));
		}
		else if (button == buttonRetry.gameObject || button == buttonRetry2.gameObject)
		{
			AudioController.GetInstance().PlaySound(AudioName.ui_button_normal);
			RetryMission();
		}
		else if (button == buttonContinue.gameObject)
		{
			AudioController.GetInstance().PlaySound(AudioName.ui_button_normal);
			
			// With price 0, ContinueMission charges nothing (balance < 0 is false and 0 is
			// subtracted), so only the daily count changes.
			if (price <= 0)
			{
				GameDataSave.FreeRevivalTimesToday++;
			}
			
			ContinueMission(false);
		}
		else if (button == buttonGiveUp.gameObject)
		{
			AudioController.GetInstance().PlaySound(AudioName.ui_button_close);
			// Switches to the give-up window through the parent; this window is not hidden here.
			uiMissionRelate.SetCurrentWindow(MissionRelateWindows.MissionGiveUp, UIWindows.MissionRelateUI);
		}
		else if (button == btUnityAds.gameObject)
		{
			AudioController.GetInstance().PlaySound(AudioName.ui_button_normal);
			// The ad plays only if ready at click time; a successful view calls
			// UnityAdsPlayedSuccessed.
			if ( AndroidUnityInteract.IsUnityAdsReady() )
			{
				AndroidUnityInteract.ShowUnityAds( UnityAdsPlayedSuccessed );
			}
		}
	}
	
	/// <summary>
	/// Also reached from the give-up window through UI_MissionRelate.RetryMission. The mission
	/// restarts, the popup hides and the player controller gets the recover message.
	/// </summary>
	public void RetryMission()
	{
		MissionCtrl.GetInstance().RetryMission();
		Hide();
		MessageDispatcher.Instance.DispatchMsg(0,GameCtrl.GetInstance().m_pCtrlPlayer.ID(), FSMMessageType.MyCtrl_RecoverSuccess);
	}
	
	/// <summary>
	/// When not free, charge price in the current currency. A shortfall (price 5, balance 3) opens
	/// the store and returns without hiding, so the popup stays up. Otherwise health is refilled to
	/// max, the HUD refreshes, the recover message goes out and the popup hides.
	/// </summary>
	public void ContinueMission( bool IsFree )
	{
		if ( !IsFree )
		{
			switch(priceType)
			{
				case PriceType.Gem:
					if ( GameDataSave.Gem < price ) // 钻石不足
					{
						UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Store_Show, new StoreParam(PriceType.Gem, UIWindows.MissionRelateUI));
						return;
					}
					GameDataSave.AddGem(-price);
					break;
					
				case PriceType.Gold:
					if ( GameDataSave.Gold < price ) // 金币不足
					{
						UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Store_Show, new StoreParam(PriceType.Gold, UIWindows.MissionRelateUI));
						return;
					}
					GameDataSave.AddGold(-price);
					break;
			}
		}
		
		MyPlayerRealtimeData myRtData = MyPlayerLoader.GetMyPlayerRealtimeData();
		myRtData.current_blood = myRtData.max_blood;
		UI_Manage.GetInstance().uiCommon.uiBackMoneyBlood.UpdateBlood();
		UI_Manage.GetInstance().uiCommon.uiBackMoneyBlood.UpdateMoney();
		
		MessageDispatcher.Instance.DispatchMsg(0,GameCtrl.GetInstance().m_pCtrlPlayer.ID(), FSMMessageType.MyCtrl_RecoverSuccess);
		Hide();
	}
	
	/// <summary>
	/// Reached from the give-up window through UI_MissionRelate.GiveUpMission. Clears the failed
	/// mission, prepares the next one and raises health to at least 10: 0 becomes 10, 25 stays 25.
	/// </summary>
	public void GiveUpMission()
	{
		MissionCtrl.GetInstance().MissionFailedClear();
		MissionCtrl.GetInstance().InitNextMission();
		
		MyPlayerRealtimeData myRtData = MyPlayerLoader.GetMyPlayerRealtimeData();
		myRtData.current_blood = Mathf.Max(10, myRtData.current_blood);
		UI_Manage.GetInstance().uiCommon.uiBackMoneyBlood.UpdateBlood();
		UI_Manage.GetInstance().uiCommon.uiBackMoneyBlood.UpdateMoney();
		
		MessageDispatcher.Instance.DispatchMsg(0,GameCtrl.GetInstance().m_pCtrlPlayer.ID(), FSMMessageType.MyCtrl_RecoverSuccess);
		Hide();
	}
	
	/// <summary>
	/// Streak state read by AnimationInFinished; missionType and missionID are refreshed by
	/// UpdateMission on each Show.
	/// </summary>
	MissionUnlockType lastMissionType = MissionUnlockType.Main;
	int lastMissionID = 0;
	int sameMissionFailedNum = 0;
	MissionUnlockType missionType = MissionUnlockType.Main;
	int missionID = 0;
	/// <summary>
	/// Chooses the main or branch mission from ReceivedCurMissionMain, sets its title and reports a
	/// lose event. Each special objective then shows the finished icon if saved as done or if
	/// CheckSpecialFinished passes; type User always shows the not-have icon.
	/// </summary>
	void UpdateMission()
	{
		if (!uiMissionRelPara.IsShopCallMe)
		{
			// No lose sound when the shop reopens this window.
			AudioController.GetInstance().PlaySound(AudioName.lose);
		}
		if ( GameDataSave.ReceivedCurMissionMain )
		{
			missionType = MissionUnlockType.Main;
			missionID = GameDataSave.MissionMainID;
			lMissionName.text = MissionString.MissionMainTitle[missionID];
			AndroidUnityInteract.FlurryTouched(AndroidUnityInteract.FlurryType.main_quest_lose, missionID);
		}
		else
		{
			missionType = MissionUnlockType.Branch;
			missionID = GameDataSave.MissionBranchID;
			lMissionName.text = MissionString.MissionBranchTitle[missionID];
			AndroidUnityInteract.FlurryTouched(AndroidUnityInteract.FlurryType.side_quest_lose, missionID);
		}
		
		switch(missionType)
		{
			case MissionUnlockType.Main: 
				MissionMainOriData oriData = MissionMainLoader.GetMissionOriData(missionID);
				MissionMainRealData realData = MissionMainLoader.GetMissionMainRealData(missionID);
				
				if (oriData.specialMission01 != MissionSpecialType.User)
				{
					if ( realData.hasFinishedSpecial1 || MissionCtrl.GetInstance().CheckSpecialFinished(oriData.specialMission01, oriData.special_01_para, true) )
					{
						spriteExtra1.spriteName = MyString.SpecMisFinishedUIname;
					}
					else
					{
						spriteExtra1.spriteName = MyString.SpecMisNoHaveUIname;
					}
				}
				else
				{
					spriteExtra1.spriteName = MyString.SpecMisNoHaveUIname;
				}
				
				if (oriData.specialMission02 != MissionSpecialType.User)
				{
					if ( realData.hasFinishedSpecial2 || MissionCtrl.GetInstance().CheckSpecialFinished(oriData.specialMission02, oriData.special_02_para, true) )
					{
						spriteExtra2.spriteName = MyString.SpecMisFinishedUIname;
					}
					else
					{
						spriteExtra2.spriteName = MyString.SpecMisNoHaveUIname;
					}
				}
				else
				{
					spriteExtra2.spriteName = MyString.SpecMisNoHaveUIname;
				}
				
				labelExtra1.text = MissionString.SpecialMissionMainDescibe1[missionID];
				labelExtra2.text = MissionString.SpecialMissionMainDescibe2[missionID];
				break;
			
			case MissionUnlockType.Branch: 	
				MissionBranchOriData oriDataBr = MissionBranchLoader.GetMissionBranchOriData(missionID);
				MissionBranchRealData realDataBr = MissionBranchLoader.GetMissionBranchRealData(missionID);
				
				if (oriDataBr.specialMission01 != MissionSpecialType.User)
				{
					if ( realDataBr.hasFinishedSpecial1 || MissionCtrl.GetInstance().CheckSpecialFinished(oriDataBr.specialMission01, oriDataBr.special_01_para, true) )
					{
						spriteExtra1.spriteName = MyString.SpecMisFinishedUIname;
					}
					else
					{
						spriteExtra1.spriteName = MyString.SpecMisNoHaveUIname;
					}
				}
				else
				{
					spriteExtra1.spriteName = MyString.SpecMisNoHaveUIname;
				}
				
				if (oriDataBr.specialMission02 != MissionSpecialType.User)
				{
					if ( realDataBr.hasFinishedSpecial2 || MissionCtrl.GetInstance().CheckSpecialFinished(oriDataBr.specialMission02, oriDataBr.special_02_para, true) )
					{
						spriteExtra2.spriteName = MyString.SpecMisFinishedUIname;
					}
					else
					{
						spriteExtra2.spriteName = MyString.SpecMisNoHaveUIname;
					}
				}
				else
				{
					spriteExtra2.spriteName = MyString.SpecMisNoHaveUIname;
				}
				
				labelExtra1.text = MissionString.SpecialMissionBranchDescibe1[missionID];
				labelExtra2.text = MissionString.SpecialMissionBranchDescibe2[missionID];
				break;
		}
	}
	 	
	bool isUnityAdsReady = false;

	/// <summary>
	/// Changes the sprites only when readiness differs from the cached isUnityAdsReady, not on
	/// every poll.
	/// </summary>
	void UpdateUnityAdsButton()
	{
		if ( AndroidUnityInteract.IsUnityAdsReady() )
		{
			if (!isUnityAdsReady)
			{
				SetUnityAdsButtonState(true);
			}
		}
		else
		{
			if (isUnityAdsReady)
			{
				SetUnityAdsButtonState(false);
			}
		}
	}
	
	void SetUnityAdsButtonState(bool isReady)
	{
		// Caches the state so UpdateUnityAdsButton can find changes.
		isUnityAdsReady = isReady;
		if(isReady)
		{
			// The button's normal sprite and the separate sprite are set together so they stay
			// matched.
			btUnityAds.normalSprite = "BT_shangDian";
			sUnityAds.spriteName = "BT_shangDian";
		}
		else 
		{
			btUnityAds.normalSprite = "UI_FREE_greybackground";
			sUnityAds.spriteName = "UI_FREE_greybackground";
		}
	}
	
	public void UnityAdsPlayedSuccessed()
	{
		SetUnityAdsButtonState( false );
		
		// The ad can finish after the popup has closed; continuing only while active avoids
		// refilling health and sending a recover message for a closed window.
		if(gameObject.active)
		{
			ContinueMission(true);
		}
	}

	void CloseTutorial()
	{
		// Ends the tutorial by moving it to FinishedAll rather than to a next step.
		UI_Manage.GetInstance().uiCommon.uiTutorial.SetTutorialShow(TutorialStep.FinishedAll);
	}
}
