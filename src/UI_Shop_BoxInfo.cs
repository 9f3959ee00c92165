/*
 * Shows the contents of one loot box and its refresh countdown. UpdateState picks the box's four
 * drop rows by box type. For each rarity tier it shows the item slot chosen by the stored index,
 * and hides the tier when the index is outside 0 to 3. UpdateRefresh, polled every 0.2 seconds by
 * Update, turns server time into an hh:mm:ss countdown and a refresh price, and reloads the box
 * when the countdown ends. The refresh button pays that price, while a finished reward video
 * refreshes the box for free through VideoCallBack.
 */
using UnityEngine;

public class UI_Shop_BoxInfo : MonoBehaviour
{
	public UI_Shop_BoxHelp uiHelp;
	
	public UIAtlas AtlasRgba1;
	public UIAtlas AtlasRgba2;
	
	public GameObject	objectRefresh;
	public UIButton		buttonRefresh;
	public UIButton		buttonHelp;
	public UILabel		lRefreshTime;
	public UISprite		sRefreshCost;
	public UILabel		lRefreshCost;
	
	public GameObject	allItems;
	
	public GameObject	objectItems1;
	public UISprite		sItem1;
	public UILabel		lItem1;
	public UISprite 	sOwned1;
	
	public GameObject	objectItems2;
	public UISprite		sItem2;
	public UILabel		lItem2;
	public UISprite		sOwned2;
	
	public GameObject	objectItems3;
	public UISprite		sItem3;
	public UILabel		lItem3;
	public UISprite		sOwned3;
	
	public GameObject	objectItems4;
	public UISprite		sItem4;
	public UILabel		lItem4;
	public UISprite		sOwned4;
	
	private PriceType 	priceType;
	/// <summary>
	/// Refresh price, recomputed by UpdateRefresh from the time left.
	/// </summary>
	private int			priceInt;
	
	/// <summary>
	/// Box whose data every refresh, redraw and payment uses; set by Show and UpdateState.
	/// </summary>
	private int			boxID;
	
	/// <summary>
	/// Countdown timer; Show sets a 0.2 second period.
	/// </summary>
	private FlexibleRealTimeRegulator m_tTimeRegulator = new FlexibleRealTimeRegulator();

	void Update()
	{
		if(m_tTimeRegulator.IsTimeEnd()){
			m_tTimeRegulator.ReEnableRegulator();
			UpdateRefresh();
		}
	}
	
	void Start ()
	{
		UIEventListener.Get(buttonRefresh.gameObject).onClick=ButtonOnClicked;
		UIEventListener.Get(buttonHelp.gameObject).onClick=ButtonOnClicked;
	}
	
	public void Show(int _BoxID)
	{
		// Marks the video icon as wanted, so the help popup brings it back when it closes, and
		// routes the video reward to VideoCallBack.
		Adunion4Unity.needVideoIcon=true;
		AdVedioCallBack.Instance.SetCallback(VideoCallBack);
		Adunion4Unity.Instance.ShowVideoIcon();
		Debug.Log("+++ UI_Shop_BoxInfo.Show()");
		
		this.boxID=_BoxID;
		
		gameObject.SetActiveRecursively(true);
		
		// The help popup is closed at once, without animation, on each opening.
		uiHelp.Hide(true);
		
		UpdateState(_BoxID);
		EnableButtons();
		
		m_tTimeRegulator.ResetPeriodTime(0.2f);
		
		// On the very first opening, the help popup opens automatically and the flag is saved so
		// this is not repeated.
		if(!GameDataSave.HasShowBoxHelp)
		{
			ButtonOnClicked(buttonHelp.gameObject);
			GameDataSave.HasShowBoxHelp=true;
		}
		
		// Without server time the countdown can't be computed, so the refresh block is hidden;
		// UpdateRefresh also returns early in that case.
		if(MathfVec.ServeTimeReady()==false)
			objectRefresh.SetActiveRecursively(false);
	}
	
	public void UpdateState(int     BoxID)
	{
		boxID=BoxID;
		
		// The box data is given the chance to roll over before it is read, so the slots show the
		// current contents.
		BoxLoader.CheckShouldRefresh(BoxID);
		
		BoxRealtimeData 	boxRT	=BoxLoader.GetBoxRealtimeData();
		BoxOriData			boxOri	=BoxLoader.GetBoxOriData(BoxID);
		
		int         BoxItemStart		=0;
		int			VeryRareIndex		=0;
		int			RareIndex			=0;
		int			UncommonIndex		=0;
		int			CommonIndex			=0;
		
		// Each box type owns four consecutive drop rows starting at BoxItemStart, one per tier
		// from very rare to common; Silver, for example, uses rows 8 to 11. A type not listed
		// keeps start 0 and all indexes at 0.
		switch(boxOri.boxType)
		{
			case BoxType.Wooden:
				BoxItemStart		=0;
				VeryRareIndex		=boxRT.WoodenVeryRareIndex;
				RareIndex			=boxRT.WoodenRareIndex;
				UncommonIndex		=boxRT.WoodenUncommonIndex;
				CommonIndex			=boxRT.WoodenCommonIndex;
				break;
			case BoxType.Bronze:
				BoxItemStart		=4;
				VeryRareIndex		=boxRT.BronzeVeryRareIndex;
				RareIndex			=boxRT.BronzeRareIndex;
				UncommonIndex		=boxRT.BronzeUncommonIndex;
				CommonIndex			=boxRT.BronzeCommonIndex;
				break;
			case BoxType.Silver:
				BoxItemStart		=8;
				VeryRareIndex		=boxRT.SilverVeryRareIndex;
				RareIndex			=boxRT.SilverRareIndex;
				UncommonIndex		=boxRT.SilverUncommonIndex;
				CommonIndex			=boxRT.SilverCommonIndex;
				break;
			case BoxType.Gold:
				BoxItemStart		=12;
				VeryRareIndex		=boxRT.GoldVeryRareIndex;
				RareIndex			=boxRT.GoldRareIndex;
				UncommonIndex		=boxRT.GoldUncommonIndex;
				CommonIndex			=boxRT.GoldCommonIndex;
				break;
		}
		
		BoxDropOriData boxDrop=BoxDropLoader.GetBoxDropOriData(BoxItemStart+0);
		objectItems1.SetActiveRecursively(true);
		// The stored index picks which of the row's four items is shown; with index 2 the slot
		// shows item3 of the row. Any other value hides the slot.
		switch(VeryRareIndex)
		{
			case 0:
				SetItemSpriteLabel(boxDrop.boxDropType1, boxDrop.item1_id, boxDrop.item1_num, sItem1, lItem1, sOwned1);
				break;
			case 1:
				SetItemSpriteLabel(boxDrop.boxDropType2, boxDrop.item2_id, boxDrop.item2_num, sItem1, lItem1, sOwned1);
				break;
			case 2:
				SetItemSpriteLabel(boxDrop.boxDropType3, boxDrop.item3_id, boxDrop.item3_num, sItem1, lItem1, sOwned1);
				break;
			case 3:
				SetItemSpriteLabel(boxDrop.boxDropType4, boxDrop.item4_id, boxDrop.item4_num, sItem1, lItem1, sOwned1);
				break;
			default:
				objectItems1.SetActiveRecursively(false);
				break;
		}
		
		boxDrop=BoxDropLoader.GetBoxDropOriData(BoxItemStart+1);
		objectItems2.SetActiveRecursively(true);
		switch(RareIndex)
		{
			case 0:
				SetItemSpriteLabel(boxDrop.boxDropType1, boxDrop.item1_id, boxDrop.item1_num, sItem2, lItem2, sOwned2);
				break;
			case 1:
				SetItemSpriteLabel(boxDrop.boxDropType2, boxDrop.item2_id, boxDrop.item2_num, sItem2, lItem2, sOwned2);
				break;
			case 2:
				SetItemSpriteLabel(boxDrop.boxDropType3, boxDrop.item3_id, boxDrop.item3_num, sItem2, lItem2, sOwned2);
				break;
			case 3:
				SetItemSpriteLabel(boxDrop.boxDropType4, boxDrop.item4_id, boxDrop.item4_num, sItem2, lItem2, sOwned2);
				break;
			default:
				objectItems2.SetActiveRecursively(false);
				break;
		}
		
		boxDrop=BoxDropLoader.GetBoxDropOriData(BoxItemStart+2);
		objectItems3.SetActiveRecursively(true);
		switch(UncommonIndex)
		{
			case 0:
				SetItemSpriteLabel(boxDrop.boxDropType1, boxDrop.item1_id, boxDrop.item1_num, sItem3, lItem3, sOwned3);
				break;
			case 1:
				SetItemSpriteLabel(boxDrop.boxDropType2, boxDrop.item2_id, boxDrop.item2_num, sItem3, lItem3, sOwned3);
				break;
			case 2:
				SetItemSpriteLabel(boxDrop.boxDropType3, boxDrop.item3_id, boxDrop.item3_num, sItem3, lItem3, sOwned3);
				break;
			case 3:
				SetItemSpriteLabel(boxDrop.boxDropType4, boxDrop.item4_id, boxDrop.item4_num, sItem3, lItem3, sOwned3);
				break;
			default:
				objectItems3.SetActiveRecursively(false);
				break;
		}
		
		boxDrop=BoxDropLoader.GetBoxDropOriData(BoxItemStart+3);
		objectItems4.SetActiveRecursively(true);
		switch(CommonIndex)
		{
			case 0:
				SetItemSpriteLabel(boxDrop.boxDropType1, boxDrop.item1_id, boxDrop.item1_num, sItem4, lItem4, sOwned4);
				break;
			case 1:
				SetItemSpriteLabel(boxDrop.boxDropType2, boxDrop.item2_id, boxDrop.item2_num, sItem4, lItem4, sOwned4);
				break;
			case 2:
				SetItemSpriteLabel(boxDrop.boxDropType3, boxDrop.item3_id, boxDrop.item3_num, sItem4, lItem4, sOwned4);
				break;
			case 3:
				SetItemSpriteLabel(boxDrop.boxDropType4, boxDrop.item4_id, boxDrop.item4_num, sItem4, lItem4, sOwned4);
				break;
			default:
				objectItems4.SetActiveRecursively(false);
				break;
		}
		
		// Ends by refreshing the countdown and price for the same box.
		UpdateRefresh();
	}
	
	private void UpdateRefresh()
	{
		if(MathfVec.ServeTimeReady()==false)
			return;
		
		BoxOriData     		boxOri	=BoxLoader.GetBoxOriData(boxID);
		BoxRealtimeData     boxRT	=BoxLoader.GetBoxRealtimeData();
		
		long intervalRefreshSeconds=0;
		switch(boxOri.boxType)
		{
			case BoxType.Wooden:
				// Seconds elapsed, by server time, since this box type was last refreshed.
				intervalRefreshSeconds=MathfVec.GetServeSecondsTime()-boxRT.WoodenRefreshTime;
				break;
			case BoxType.Bronze:
				intervalRefreshSeconds=MathfVec.GetServeSecondsTime()-boxRT.BronzeRefreshTime;
				break;
			case BoxType.Silver:
				intervalRefreshSeconds=MathfVec.GetServeSecondsTime()-boxRT.SilverRefreshTime;
				break;
			case BoxType.Gold:
				intervalRefreshSeconds=MathfVec.GetServeSecondsTime()-boxRT.GoldRefreshTime;
				break;
		}
		// cd_time is in hours; left is the number of seconds until the next refresh.
		long time=boxOri.cd_time*3600;
		long left=time-intervalRefreshSeconds;
		// Once the countdown runs out the box is reloaded, and UpdateState calls this method again
		// with the new data.
		if(left<=0){
			lRefreshTime.text="00:00:00";
			UpdateState(boxID);
			return;
		}
		// For left = 3700 this gives hour 1, min 1 and sec 40, shown as 01:01:40, since each part
		// is padded to two digits.
		long hour=left/3600;
		long min=(left%3600)/60;
		long sec=left%60;
		string TextTime=string.Empty;
		if(hour<10){
			TextTime="0"+hour.ToString();
		}else{
			TextTime=hour.ToString();
		}
		TextTime+=":";
		if(min<10){
			TextTime+="0"+min.ToString();
		}else{
			TextTime+=min.ToString();
		}
		TextTime+=":";
		if(sec<10){
			TextTime+="0"+sec.ToString();
		}else{
			TextTime+=sec.ToString();
		}
		
		lRefreshTime.text=TextTime;
		// Each started hour costs 2. For example, left = 3700 gives 1*2 + 2 = 4, while left = 7200
		// gives exactly 4.
		priceInt=(int)((left/3600)*2);
		if((left%3600)>0){
			priceInt+=2;
		}
		lRefreshCost.text=priceInt.ToString();
	}
	
	private void SetItemSpriteLabel(BoxDropType boxDropType, int boxDropID, int boxDropNum, UISprite sItem, UILabel lItem, UISprite sOwned)
	{
		// Each drop type picks its atlas and sprite. Only Goods show a quantity, and the owned
		// mark appears for clothes, guns and knives the player already owns.
		switch(boxDropType)
		{
			case BoxDropType.Clothes:
				sItem.atlas=AtlasRgba2;
				sItem.spriteName=MyString.ClothesUIName[(ClothesLoader.GetClothesOriDataID(boxDropID)).src_index];
				sItem.MakePixelPerfect();
				lItem.text=string.Empty;
				if((ClothesLoader.GetClothesRealtimeData(boxDropID)).own)
				{
					sOwned.gameObject.SetActiveRecursively(true);
				}else
				{
					sOwned.gameObject.SetActiveRecursively(false);
				}
				break;
			case BoxDropType.Goods:
				sItem.atlas=AtlasRgba1;
				sItem.spriteName=MyString.GetDropItemUIName((GoodsLoader.GetGoodsOriData(boxDropID)).dropGoodsType);
				sItem.MakePixelPerfect();
				lItem.text=boxDropNum.ToString();
				sOwned.gameObject.SetActiveRecursively(false);
				break;
			case BoxDropType.Guns:
				sItem.atlas=AtlasRgba2;
				// Integer division, so gun ids 0 to 10 all use the first sprite entry.
				sItem.spriteName=MyString.UIShopWeaponName[boxDropID/11];
				sItem.MakePixelPerfect();
				lItem.text=string.Empty;
				if((GunLoader.GetGunRealtimeData(boxDropID)).own)
				{
					sOwned.gameObject.SetActiveRecursively(true);
				}else
				{
					sOwned.gameObject.SetActiveRecursively(false);
				}
				break;
			case BoxDropType.Knifes:
				sItem.atlas=AtlasRgba2;
				// Knife sprites start at entry 22, so knife id 1 uses entry 23.
				sItem.spriteName=MyString.UIShopWeaponName[22+boxDropID];
				sItem.MakePixelPerfect();
				lItem.text=string.Empty;
				if((KnifeLoader.GetKnifeRealtimeData(boxDropID)).own)
				{
					sOwned.gameObject.SetActiveRecursively(true);
				}else
				{
					sOwned.gameObject.SetActiveRecursively(false);
				}
				break;
		}
	}
	
	public void Hide()
	{
		// Clears the video icon flag, so closing the help popup later does not bring the icon
		// back.
		Adunion4Unity.needVideoIcon=false;
		Adunion4Unity.Instance.HiddenVideoIcon();
		
		Debug.Log("+++ UI_Shop_BoxInfo.Hide()");
		gameObject.SetActiveRecursively(false);
	}
	
	public void EnableButtons()
	{
		buttonRefresh.enabled=true;
		buttonHelp.enabled=true;
	}
	
	public void DisableButtons()
	{
		buttonRefresh.enabled=false;
		buttonHelp.enabled=false;
	}
	
	private void ButtonOnClicked(GameObject button)
	{
		Debug.Log("+++ UI_Shop_BoxInfo.ButtonOnClicked(GameObject) : Void");
		
		if(button==buttonRefresh.gameObject)
		{
			AudioController.GetInstance().PlaySound( AudioName.ui_button_normal, 1.0f );	// 按鍵
			switch(priceType)
			{
				case PriceType.Gem:
					// If the balance is short, the store opens for that currency. Otherwise the
					// price is taken, the box is refreshed and redrawn, the money display is
					// updated and an analytics event is logged.
					if(priceInt>GameDataSave.Gem)
					{
						UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Store_Show, new StoreParam(priceType, UIWindows.Shop));
					}else{
						GameDataSave.AddGem(-priceInt);
						BoxLoader.GetBoxRealtimeData().RefreshBox(BoxLoader.GetBoxOriData(boxID).boxType);
						UpdateState(boxID);
						UI_Manage.GetInstance().uiCommon.uiBackMoneyBlood.UpdateMoney();
						AndroidUnityInteract.FlurryTouched(AndroidUnityInteract.FlurryType.chest_refresh, 1);
					}
					break;
				case PriceType.Gold:
					if(priceInt>GameDataSave.Gold)
					{
						UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Store_Show, new StoreParam(priceType, UIWindows.Shop));
					}else
					{
						GameDataSave.AddGold(-priceInt);
						BoxLoader.GetBoxRealtimeData().RefreshBox(BoxLoader.GetBoxOriData(boxID).boxType);
						UpdateState(boxID);
						UI_Manage.GetInstance().uiCommon.uiBackMoneyBlood.UpdateMoney();
						AndroidUnityInteract.FlurryTouched(AndroidUnityInteract.FlurryType.chest_refresh, 1);
					}
					break;
			}
		}else if(button==buttonHelp.gameObject)
		{
			AudioController.GetInstance().PlaySound( AudioName.ui_button_normal, 1.0f );	// 按鍵
			uiHelp.Show();
		}
	}

	public void VideoCallBack(int videoId)
	{
		// A completed reward video refreshes the current box for free and redraws it.
		BoxLoader.GetBoxRealtimeData().RefreshBox(BoxLoader.GetBoxOriData(boxID).boxType);
		UpdateState(boxID);
	}
}
