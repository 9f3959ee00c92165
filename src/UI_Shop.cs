/*
 * Runs the equipment shop screen. Show pauses the game with a time scale of 0, closes every
 * sub-panel, reads a ShopParam to learn which window opened it and which tab to show, then fades
 * in. After the fade-in a limited offer may pop up. After the fade-out the shop preview model, its
 * texture and the gun pentagon are released and the screen deactivates. While active, Update polls
 * ad availability every 0.2 seconds to swap the free-ads button sprite, Back returns to whichever
 * window opened the shop, and SetTutorialStep lifts chosen widgets above the rest by adding
 * high-depth panels.
 */
using UnityEngine;

public class UI_Shop : MonoInstance<UI_Shop>, UIBase
{
	// 內容部件
	public UI_AnimationCtrl uiAnimationCtrl;
	public UIButton btUnityAds;
	public UIButton btVip;
	public UISprite sUnityAds;
	public UI_Shop_EquipmentList uiEquipmentList;
	public UI_Shop_Pentagon uiPentagon;
	public UI_Shop_ModelUI uiModelUI;
	public UI_Shop_Upgrade uiUpgrade;
	public UI_Shop_ClothesInfo uiClothesInfo;
	public UI_Shop_BoxInfo uiBoxInfo;
	public UI_Shop_BoxInfo_Get uiBoxGet;
	public UI_Shop_BoxOpen uiBoxOpen;
	public UI_Shop_WeaponLevelUp uiWeaponLevelUp;
	public UI_Shop_Supply uiSupply;
	
	public UI_Shop_HorseInfo uiHorseInfo;
	public UI_Shop_UnityAdsGet uiUnityAdsGet;

	public UI_Shop_KnifeInfo uiKnifeInfo;

	// 這是誰叫出自己的
	private UIWindows whichCallMe;
	private ShopWindow window;
	/// <summary>
	/// Only read when returning to MissionRelateUI_MissionFailed, where it must be a
	/// UIMissionRelatePara or the cast throws.
	/// </summary>
	private object extraParam;
	/// <summary>
	/// Polling timer. Show sets its period to 0.2 seconds and Update rearms it each time it
	/// expires.
	/// </summary>
	private FlexibleRealTimeRegulator m_tTimeRegular=new FlexibleRealTimeRegulator();
	/// <summary>
	/// Lets Show reset the root scale to one only on the first opening.
	/// </summary>
	private bool hasSetScale=false;
	
	/// <summary>
	/// True only when opened from the map on the weapon tab after the tutorial has been played. It
	/// is recomputed on each Show.
	/// </summary>
	public bool ShouldShowUprageWeapon=false;
	/// <summary>
	/// Holds the scroll view panel depth saved by Step_ScrollWeapon so that Step_WaitingClickBack
	/// can restore it. The restore only puts back the right value if that step ran first.
	/// </summary>
	private int beferoDepth=0;
	/// <summary>
	/// Last ad state applied to the button, so sprites are reassigned only when readiness changes.
	/// </summary>
	private bool isUnityAdsReady=false;
	
	// Use this for initialization
	void Start () 
	{
		UIEventListener.Get(btUnityAds.gameObject).onClick=ButtonOnClicked;
		UIEventListener.Get(btVip.gameObject).onClick=ButtonOnClicked;
	}
	
	void Update()
	{
		// Ad readiness is rechecked every 0.2 seconds rather than every frame.
		if(m_tTimeRegular.IsTimeEnd()){
			m_tTimeRegular.ReEnableRegulator();
			UpdateUnityAdsButton();
		}
	}
	
	public void Show(object param)
	{
		GameCtrl.SetTimeScale(0);
		if (!hasSetScale)
		{
			gameObject.transform.localScale = Vector3.one;
			hasSetScale = true;
		}
		gameObject.SetActiveRecursively(true);
		
		// Every sub-panel is closed first, so a panel left open from an earlier visit does not
		// show over the new tab.
		uiPentagon.Hide();
		uiModelUI.Hide();
		uiUpgrade.Hide(true);
		uiKnifeInfo.Hide();
		
		uiSupply.Hide();
		uiBoxInfo.Hide();
		uiBoxGet.Hide(true);
		uiBoxOpen.Hide();
		uiWeaponLevelUp.Hide();
		uiHorseInfo.Hide();
		uiUnityAdsGet.Hide(true);
		
		UI_Manage.GetInstance().uiCommon.Show(UICommonType.Coin_Gem, CommonButtonClicked);
		UI_Manage.GetInstance().uiCommon.Show(UICommonType.Back, CommonButtonClicked);  // back button always show
		UI_Manage.GetInstance().uiCommon.Hide(UICommonType.Blood);

		// A param that is not a ShopParam makes this cast throw, and a null one fails on the next
		// line.
		ShopParam Pshop = (ShopParam)param;
		whichCallMe = Pshop.whichCall;
		extraParam = Pshop.extraParam;
		
		if (whichCallMe == UIWindows.UIMap && Pshop.window == ShopWindow.Weapon && GameDataSave.HasPlayedTutorial)
            ShouldShowUprageWeapon=true;
		else
            ShouldShowUprageWeapon=false;
		
		// The list gets this shop passed in so it can call back into it.
		uiEquipmentList.Show(Pshop.window,this);
		
		EnableButtons();
		// The first delegate runs when the fade-in ends and the second when the fade-out ends.
		uiAnimationCtrl.Show(UIAnimationType.Alpha, delegate
		{
			this.AnimationInFinished();
		}, delegate
		{
			this.AnimationOutFinished();
		});
		
		m_tTimeRegular.ResetPeriodTime(0.2f);
		// The button starts grey on every opening and only turns active once the 0.2 second poll
		// finds an ad ready.
		isUnityAdsReady=false;
		SetUnityAdsButtonState(false);
	}
	
	public void AnimationInFinished()
	{		
		// The offer is shown here at most once per day: the stored day is compared with today's
		// and written right after the message is sent.
		if (GameDataSave.HasPlayedSevenDailyTutorial 
		    && GameDataSave.HasPlayedTutorial 
		    && LimitedOfferLoader.CanShowSpecialOffer()
		    && GameDataSave.LTO_ShowDay_InStore != MathfVec.GetNativeDayTime())
		{
			UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_SpecialOffer_Show, UIWindows.Shop);
			GameDataSave.LTO_ShowDay_InStore = MathfVec.GetNativeDayTime();
		}
	}
	
	public void AnimationOutFinished()
	{
		// Releases the preview model and pentagon built for the shop before the object is
		// deactivated.
		UI_Shop_Model.Instance.SetModelType(ShopModelType.Null);
		UI_Shop_Model.Instance.DestroyTexture();
		UI_Shop_GunPentagon.Instance.DestroyPentagon();
		
		gameObject.SetActiveRecursively(false);
	}
	
	public void EnableButtons()
	{
		uiEquipmentList.SetModelType(uiEquipmentList.currentEquipType);
		
		UI_Manage.GetInstance().uiCommon.EnableButtons();
		uiEquipmentList.EnableButtons();
		
		btUnityAds.isEnabled=true;
		btVip.isEnabled=true;
		
		uiPentagon.EnableButtons();
	}
	
	public void DisableButtons()
	{
		btUnityAds.isEnabled=false;
		btVip.isEnabled=false;
		
		uiEquipmentList.DisableButtons();		
		uiPentagon.DisableButtons();
	}
	
	public void ShowUpgradeWindow()
	{
		uiUpgrade.Show(uiEquipmentList.GetCurItemID(), uiEquipmentList.GetCurItemUIindex());
	}
	
	// button event state
	void ButtonOnClicked(GameObject button)
	{
		AudioController.GetInstance().PlaySound( AudioName.ui_button_normal, 1.0f );	// 按鍵
		// The ad only plays if the ad service reports ready at click time; otherwise the click
		// just plays the sound.
		if (button == btUnityAds.gameObject && AndroidUnityInteract.IsUnityAdsReady())
		{
			AndroidUnityInteract.ShowUnityAds(UnityAdsPlayedSuccessed);
		}
		if(button == btVip.gameObject){
			UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_VipWindow_Show);
		}
	}
	
	public void CommonButtonClicked(UICommonButtons button)
	{
		switch(button)
		{
			case UICommonButtons.GemAdd:
				UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Store_Show, new StoreParam(PriceType.Gem, UIWindows.Shop));
				break;
			case UICommonButtons.GoldAdd:
				UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Store_Show, new StoreParam(PriceType.Gold, UIWindows.Shop));
				break;
			case UICommonButtons.BloodAdd:
				// Adding blood switches the list to the Supplies tab instead of opening the store.
				uiEquipmentList.SetEquipmentType(ShopWindow.Supplies, false);
				break;
			case UICommonButtons.Back:
				// The shop is hidden first, then the window that opened it is shown again.
				UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Shop_Hide);
				switch (whichCallMe)
				{
					case UIWindows.MainMenu:
						UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_MainMenu_Show);
						break;
					case UIWindows.PlayingUI:
						AudioController.GetInstance().ClearMusic(AudioName.music_main);
						AudioController.GetInstance().PlaySound(AudioName.env, 1.0f);
						UI_Manage.GetInstance().uiPlayingUICreator.ShowUICommon();
						
						// During the first-play tutorial, the back press is sent as a
						// ClickedShopBack message to the game controller's state machine. If the
						// store step is already done, the tutorial word list is restored instead.
						if(!GameDataSave.HasPlayedTutorial && GameCtrl.GetInstance()!=null){
							if(!GameDataSave.TutorialStoreFinshed){
								MessageDispatcher.Instance.DispatchMsg(-1, GameCtrl.GetInstance().gameCtrlEntity.ID(), FSMMessageType.ClickedShopBack);
							}else{
								UI_Manage.GetInstance().uiCommon.uiTutorial.RecoverWordsList();
							}
						}
						break;
					case UIWindows.MissionRelateUI_MissionFailed:
						AudioController.GetInstance().ClearMusic(AudioName.music_main);
						AudioController.GetInstance().PlaySound(AudioName.env, 1.0f);
						if(UI_Manage.GetInstance().uiPlayingUICreator.IsShowing())
							UI_Manage.GetInstance().uiPlayingUICreator.ShowUICommon();
						// The failed-mission window gets back the same parameter it passed in,
						// flagged as coming from the shop.
						UIMissionRelatePara para=(UIMissionRelatePara)extraParam;
						para.IsShopCallMe=true;
						UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_MissionRelate_Show, para);
						break;
					case UIWindows.UIDieRecover:
						AudioController.GetInstance().ClearMusic(AudioName.music_main);
						AudioController.GetInstance().PlaySound(AudioName.env, 1.0f);
						if(UI_Manage.GetInstance().uiPlayingUICreator.IsShowing())
							UI_Manage.GetInstance().uiPlayingUICreator.ShowUICommon();
						UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_DiedRecover_Show, UIWindows.Shop);
						break;
					case UIWindows.UIMap:
						UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Map_Show);
						break;
				}
				break;
		}
	}
	
	public void SetTutorialStep(UIShopTutorialStep tutorialStep)
	{
		switch(tutorialStep)
		{
			case UIShopTutorialStep.Step_WaitingClickWeapon:
				// Adding a UIPanel with depth 22 draws the weapon button above the rest of the
				// shop to highlight it.
				UIPanel uiPanel0=uiEquipmentList.objectButtonWeapon.AddComponent<UIPanel>();
				uiPanel0.depth=22;
				uiPanel0.SetDirty();
				break;
			case UIShopTutorialStep.Step_ScrollWeapon:
				// Removes the weapon button highlight, then lifts the whole list to 22 and its
				// scroll view to 23, so the scroll view stays above the list.
				Object.Destroy(uiEquipmentList.objectButtonWeapon.GetComponent<UIPanel>());
				this.gameObject.GetComponent<UIPanel>().SetDirty();
				UIPanel uiPanelList=uiEquipmentList.gameObject.AddComponent<UIPanel>();
				uiPanelList.depth=22;
				uiPanelList.SetDirty();
				// weaponlist change depth
				UIPanel uiPanel1=uiEquipmentList.uiScrollView.gameObject.GetComponent<UIPanel>();
				beferoDepth=uiPanel1.depth;
				uiPanel1.depth=23;
				uiPanel1.SetDirty();
				uiEquipmentList.HideBuyForTutorial();
				// Turning the centering component off and on again makes it re-run its enable
				// handling.
				uiEquipmentList.uiCenterOnChild.enabled=false;
				uiEquipmentList.uiCenterOnChild.enabled=true;
				break;
			case UIShopTutorialStep.Step_WaitingClickBack:
				// Undoes the list panel and scroll depth set by Step_ScrollWeapon, then highlights
				// the common Back button the same way.
				Object.Destroy(uiEquipmentList.gameObject.GetComponent<UIPanel>());
				// weaponlist change depth
				UIPanel uiPanel2=uiEquipmentList.uiScrollView.gameObject.GetComponent<UIPanel>();
				uiPanel2.depth=beferoDepth;
				uiPanel2.SetDirty();
				
				UIButton backButton=UI_Manage.GetInstance().uiCommon.uiBackMoneyBlood.buttonBack;
				UIPanel uiPanel3=backButton.gameObject.AddComponent<UIPanel>();
				uiPanel3.depth=22;
				uiPanel3.SetDirty();
				// Deactivating and reactivating the button makes its widgets re-run their enable
				// handling under the newly added panel.
				backButton.gameObject.SetActiveRecursively(false);
				backButton.gameObject.SetActiveRecursively(true);
				
				UI_Manage.GetInstance().uiCommon.uiBackMoneyBlood.gameObject.GetComponent<UIPanel>().SetDirty();
				this.gameObject.GetComponent<UIPanel>().SetDirty();
				uiEquipmentList.uiCenterOnChild.enabled=false;
				break;
			case UIShopTutorialStep.Step_Recover:
				// Removes the Back button highlight added in Step_WaitingClickBack.
				backButton=UI_Manage.GetInstance().uiCommon.uiBackMoneyBlood.buttonBack;
				Object.Destroy(backButton.gameObject.GetComponent<UIPanel>());
				UI_Manage.GetInstance().uiCommon.uiBackMoneyBlood.GetComponent<UIPanel>().SetDirty();
				break;
		}
	}
	
	
	void UpdateUnityAdsButton()
	{
		// SetUnityAdsButtonState is called only when the current readiness differs from the cached
		// one.
		if(AndroidUnityInteract.IsUnityAdsReady())
		{
			if(isUnityAdsReady==false){
				SetUnityAdsButtonState(true);
			}
		}else{
			if(isUnityAdsReady==true){
				SetUnityAdsButtonState(false);
			}
		}
	}
	
	void SetUnityAdsButtonState(bool  isReady)
	{
		isUnityAdsReady=isReady;
		if(isReady){
			btUnityAds.normalSprite="UI_FREE";
			sUnityAds.spriteName="UI_FREE";
		}else{
			btUnityAds.normalSprite="UI_FREE_grey";
			sUnityAds.spriteName="UI_FREE_grey";
		}
	}
	
	public void UnityAdsPlayedSuccessed()
	{
		Debug.Log("+++ UI_Shop.UnityAdsPlayedSuccessed() : Void");
		
		// The button goes grey after any reward and stays grey until the next poll finds an ad
		// ready.
		SetUnityAdsButtonState(false);
		
		// If the shop is open, the reward panel is shown. Otherwise 200 gold is granted and saved,
		// and the money display is refreshed directly.
		if(this.gameObject.active )
		{
			uiUnityAdsGet.Show();
		}else
		{
			GameDataSave.AddGold(200);
			GameDataSave.SaveGold(GameDataSave.Gold);
			UI_Manage.GetInstance().uiCommon.uiBackMoneyBlood.UpdateMoney();
		}
	}
	
	public void UpdateVipDefence()
	{
		uiClothesInfo.UpdateVipDefenceNum();
	}
}
