/*
 * Offers the player a small or big healing potion during play, or a button to buy one, depending
 * on how much health is missing and what is in stock. CheckBloodHints picks a BloodAddState, and
 * SetCurrentState shows only the matching child. The button handler routes clicks to AddBlood or
 * BuyBlood, and both of those end by running the check again. Potion counts, caps, gold and gems
 * live in GameDataSave, while health lives in the player's realtime data. Show must run first to
 * store the parent UI, which BuyBlood needs to open the money top-ups.
 */
using UnityEngine;

public class UI_PlayingUI_BloodAdd : MonoBehaviour {
	UI_PlayingUI uiPlaying;
	public UIButton buttonMinBlood;
	public UIButton buttonMaxBlood;
	public UIButton buttonBuyBlood;
	public GameObject objectBuyBullets;
	public UILabel labelBuyCost;
	public UISprite spriteMoneyType;
	public UISprite spriteBlood;
	/// <summary>
	/// Holds which of the offers is on screen. BuyBlood reads it to decide which potion is being
	/// bought, and does nothing while it is Null, ShowSmall or ShowBig.
	/// </summary>
	BloodAddState bloodAddState = BloodAddState.Null;
	
	bool buttonEnable = true;
	
	// Use this for initialization
	void Start () {
		UIEventListener.Get(buttonBuyBlood.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get(buttonMinBlood.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get(buttonMaxBlood.gameObject).onClick = ButtonOnClicked;
	}
	
	void Update () {
		if(!buttonEnable) return;
	}
	
	public void EnableButtons()
	{
		buttonEnable = true;
		buttonBuyBlood.isEnabled = true;
		buttonMinBlood.isEnabled = true;
		buttonMaxBlood.isEnabled = true;
	}
	
	public void DisableButtons()
	{
		buttonEnable = false;
		buttonBuyBlood.isEnabled = false;
		buttonMinBlood.isEnabled = false;
		buttonMaxBlood.isEnabled = false;
	}
	
	public void Show(UI_PlayingUI uiParent)
	{
		uiPlaying = uiParent;
		CheckBloodHints();
	}
	
	void ButtonOnClicked(GameObject button)
	{
		if(button == buttonBuyBlood.gameObject){
			BuyBlood();
		}
		else if (button == buttonMinBlood.gameObject) {
			AddBlood(false);
		}
		else if (button == buttonMaxBlood.gameObject) {	
			AddBlood(true);
		}
	}
	
	void AddBlood(bool isBigBlood)
	{
		// A potion of the requested size must be in stock. Otherwise nothing is used and the hints
		// are only refreshed.
		if(isBigBlood && GameDataSave.MaxBloodCurNum > 0 || !isBigBlood && GameDataSave.MinBloodCurNum > 0)
		{
			BloodOriData bloodData = BloodLoader.GetBloodOriData(isBigBlood);
			MyPlayerRealtimeData myPlayerData = MyPlayerLoader.GetMyPlayerRealtimeData();
			// Heals by the potion's recover amount, capped at max health. With max 200, current
			// 170 and recover 50, the result is 200, not 220.
			myPlayerData.current_blood = Mathf.Min(myPlayerData.max_blood, bloodData.recover_blood + myPlayerData.current_blood);
			if(isBigBlood)
			{
				AudioController.GetInstance().PlaySound(AudioName.ui_use_blood2, 1);
				GameDataSave.MaxBloodCurNum--;
			}
			else
			{
				AudioController.GetInstance().PlaySound(AudioName.ui_use_blood1, 1);
				GameDataSave.MinBloodCurNum--;
			}
			
			// MissionCtrl may be absent, so the used-potion flag is only recorded when it exists.
			if(MissionCtrl.GetInstance() != null)
			{
				MissionCtrl.GetInstance().m_dMissionSpecialData.SetUsedBlood(true);
			}
		}
		else
		{
			CheckBloodHints();
			return;
		}
		
		UI_Manage.GetInstance().uiCommon.uiBackMoneyBlood.UpdateBlood();
		CheckBloodHints();
	}
	
	void BuyBlood()
	{
		bool isBigBlood = false;
		BloodOriData bloodData = null;
		switch(bloodAddState)
		{
		case BloodAddState.ShowBuyBig:
			bloodData = BloodLoader.GetBloodOriData(true);
			isBigBlood = true;
			break;
		case BloodAddState.ShowBuySmall:
			bloodData = BloodLoader.GetBloodOriData(false);
			isBigBlood = false;
			break;
		default:
			return;
		}
		
		if(isBigBlood)
		{
			// Capacity is checked before any money is taken, so a full stock never costs anything.
			if(GameDataSave.MaxBloodCurNum >= GameDataSave.MaxBloodMaxNum)
			{
				UI_Manage.GetInstance().uiCommon.uiWordHints.PlayDisappearAni(MyString.PackageIsFull,1.5f);
				return;
			}
		}
		else
		{
			if(GameDataSave.MinBloodCurNum >= GameDataSave.MinBloodMaxNum)
			{
				UI_Manage.GetInstance().uiCommon.uiWordHints.PlayDisappearAni(MyString.PackageIsFull,1.5f);
				return;
			}
		}
		
		// A positive gold price means gold is charged; otherwise the gem price is charged. Short
		// funds open the matching top-up through the parent UI, and nothing is bought.
		if(bloodData.price_gold > 0) {
			if (GameDataSave.Gold < bloodData.price_gold)
			{
				uiPlaying.CommonButtonClicked(UICommonButtons.GoldAdd);
				return;
			}
			GameDataSave.AddGold(-bloodData.price_gold);
		}else{
			if (GameDataSave.Gem < bloodData.price_gem) {
				uiPlaying.CommonButtonClicked(UICommonButtons.GemAdd);
				return;
			}
			GameDataSave.AddGem(-bloodData.price_gem);
		}

		
		// The bought potion is added to stock and then used at once by AddBlood. Buying therefore
		// heals straight away and leaves the stock count unchanged.
		if(isBigBlood)
		{
			GameDataSave.MaxBloodCurNum++;
			GameDataSave.MaxBloodCurNum = Mathf.Min(GameDataSave.MaxBloodCurNum, GameDataSave.MaxBloodMaxNum);
		}
		else
		{
			GameDataSave.MinBloodCurNum++;
			GameDataSave.MinBloodCurNum = Mathf.Min(GameDataSave.MinBloodCurNum, GameDataSave.MinBloodMaxNum);
		}
		
		AddBlood(isBigBlood);
		UI_Manage.GetInstance().uiCommon.uiBackMoneyBlood.UpdateMoney();
	}
	
	void SetCurrentState(BloodAddState state)
	{		
		// Everything, children included, is switched off first. Setting active on the root alone
		// then shows only the one child that the chosen case switches on.
		gameObject.SetActiveRecursively(false);
		bloodAddState = state;
		switch(bloodAddState)
		{
		case BloodAddState.Null:			
			break;
		case BloodAddState.ShowSmall:
			gameObject.active = true;
			buttonMinBlood.gameObject.SetActiveRecursively(true);
			break;
			
		case BloodAddState.ShowBig:
			gameObject.active = true;
		   	buttonMaxBlood.gameObject.SetActiveRecursively(true);
			break;
    	case BloodAddState.ShowBuySmall:
			gameObject.active = true;
			objectBuyBullets.SetActiveRecursively(true);
			BloodOriData bloodDataMin = BloodLoader.GetBloodOriData(false);
			// The money icon and price label follow the same gold-or-gem rule that BuyBlood
			// charges by.
			if(bloodDataMin.price_gold > 0)
			{
				spriteMoneyType.spriteName = MyString.CommonGoldName;
				labelBuyCost.text = bloodDataMin.price_gold.ToString();
				spriteBlood.spriteName = MyString.PlayingBuyBlood[0];
			}
			else
			{
				spriteMoneyType.spriteName = MyString.CommonGemName;
				labelBuyCost.text = bloodDataMin.price_gem.ToString();
				spriteBlood.spriteName = MyString.PlayingBuyBlood[0];
			}
			break;
		case BloodAddState.ShowBuyBig:
			gameObject.active = true;
			objectBuyBullets.SetActiveRecursively(true);
			BloodOriData bloodDataMax = BloodLoader.GetBloodOriData(true);
			if(bloodDataMax.price_gold > 0)
			{
				spriteMoneyType.spriteName = MyString.CommonGoldName;
			    labelBuyCost.text = bloodDataMax.price_gold.ToString();
				spriteBlood.spriteName = MyString.PlayingBuyBlood[1];
			}
			else
			{
				spriteMoneyType.spriteName = MyString.CommonGemName;
			    labelBuyCost.text = bloodDataMax.price_gem.ToString();
				spriteBlood.spriteName = MyString.PlayingBuyBlood[1];
			}
		   	break;
		}
	}
	
	// be called when current blood change
	public void CheckBloodHints()
	{		
		MyPlayerRealtimeData myPlayerData = MyPlayerLoader.GetMyPlayerRealtimeData();
	    // E.g. max 200, current 150 gives 50 missing, which offers a small potion first.
	    float missingBlood = myPlayerData.max_blood - myPlayerData.current_blood;
		// Missing health falls into bands. Under 40 shows nothing, and 40 to under 60 prefers the
		// small potion. Anything more prefers the big potion, unless health is zero or less, which
		// shows nothing. With max 200 and current 100, 100 is missing, so a big potion is offered
		// if one is stocked, else a small one, else the buy-big button.
		if(missingBlood < 40f)
		{
			SetCurrentState(BloodAddState.Null);
		}
		else if (missingBlood < 60f)
		{
			if(GameDataSave.MinBloodCurNum > 0)
				SetCurrentState(BloodAddState.ShowSmall);
			else if (GameDataSave.MaxBloodCurNum > 0)
				SetCurrentState(BloodAddState.ShowBig);
			else
				SetCurrentState(BloodAddState.ShowBuySmall);
		}
		else if (myPlayerData.current_blood <= 0)
		{
			SetCurrentState(BloodAddState.Null);
		}
		else
		{
			if(GameDataSave.MaxBloodCurNum > 0)
				SetCurrentState(BloodAddState.ShowBig);
			else if (GameDataSave.MinBloodCurNum > 0)
				SetCurrentState(BloodAddState.ShowSmall);
			else
				SetCurrentState(BloodAddState.ShowBuyBig);
		}
	}
}
