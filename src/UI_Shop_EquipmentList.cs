/*
 * Drives the shop's category tabs and the scrolling grid of item cells, and turns each cell's
 * preview, equip and buy clicks into changes to the shop model, the player's saved loadout and
 * currency. UI_Shop calls Show with a category. SetEquipmentType then restyles the tabs, rebuilds
 * the cell list through GenerateItems, which recycles cells between equipmentList and
 * destroyedList, and selects the currently equipped entry. Cell callbacks go through
 * SetCenteredItem to move the highlight, and nearly every path reaches its panels through the
 * uiShop reference that Show assigns, so it must be set before tabs or cells are used. Update adds
 * a snap to a stored weapon cell while the tutorial flags are unset.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UI_Shop_EquipmentList : MonoBehaviour {
	/// <summary>
	/// Assigned by Show; every info panel and the model UI are reached through it.
	/// </summary>
	[HideInInspector]
	public UI_Shop uiShop;
		
	//item类型的按钮
	public GameObject objectButtonWeapon;
	/// <summary>
	/// The five tab buttons share one click handler (see Start). The matching Front sprites and the
	/// NormalYpos/FocusYpos values below restyle them so the active tab is raised and recolored.
	/// </summary>
	public UIButton buttonClothes;
	public UIButton buttonGun;
	public UIButton buttonHorse;
	public UIButton buttonSupplies;
	public UIButton buttonBox;
	public UILabel lTypeName;
	public UISprite clothesFront;
	public UISprite gunFront;
	public UISprite horseFront;
	public UISprite suppliesFront;
	public UISprite boxFront;
	/// <summary>
	/// Local y values written by SetEquipButton: every tab is first set to NormalYpos, then only
	/// the selected one is moved to FocusYpos.
	/// </summary>
	public float NormalYpos;
	public float FocusYpos;
	public Color NormalColor = Color.gray;
	public Color FocusColor = Color.white;
	
	//UI需要的三样东西 Item预制，UIGrid和UICenterOnChild
	public GameObject ShopItemPrefab;
	/// <summary>
	/// uiCenterOnChild is used only by Update to snap onto the tutorial weapon cell. uiGrid is the
	/// parent of every live cell and is repositioned after each rebuild.
	/// </summary>
	public UICenterOnChild uiCenterOnChild;
	public UIGrid uiGrid;
	public UIScrollView uiScrollView;
	public UIPanel scrollViewPanel;
	/// <summary>
	/// Inactive parent that pooled cells are moved under; Show deactivates it so recycled cells
	/// stay hidden.
	/// </summary>
	public Transform DestroyedParent;
	
	//item列表的主要状态
	private List<UI_Shop_EquipmentItem> equipmentList = new List<UI_Shop_EquipmentItem>();
	/// <summary>
	/// equipmentList holds the visible cells in grid order, and each cell's uiIndex equals its
	/// position there because SetEquipList passes the loop index to Show; SetCenteredItem and
	/// UpdateItems rely on that match. destroyedList is the pool of deactivated cells, taken from
	/// its end when the list grows.
	/// </summary>
	List<UI_Shop_EquipmentItem> destroyedList = new List<UI_Shop_EquipmentItem>();			//销毁的Item之家缓存
	/// <summary>
	/// Category currently built. It is ShopWindow.Null after Hide, which makes the next
	/// SetEquipmentType for any real category rebuild.
	/// </summary>
	[HideInInspector]
	public ShopWindow currentEquipType = ShopWindow.Null;
	/// <summary>
	/// Gates the tutorial check in Update; cleared by DisableButtons and restored by EnableButtons.
	/// </summary>
	private bool buttonEnable = true;
	
	//特殊处理与见面的玩家mode和道具
	public GameObject CommonModelBack;
	/// <summary>
	/// Background objects that SetModelType hides together and then re-enables per category.
	/// </summary>
	public GameObject ComonPictureBack;
	public GameObject WeaponModelBack;
	public GameObject SupplyBack;
	/// <summary>
	/// Icons showing the player's equipped knife, pistol and long gun; UpdateItems sets their
	/// sprites only when the Weapon category is refreshed.
	/// </summary>
	public UISprite WeaponKnife;
	public UISprite WeaponGunShort;
	public UISprite WeaponGunLong;
	
	/// <summary>
	/// Set to the selected cell's uiIndex whenever a cell is previewed or selected.
	/// </summary>
	int backFrameIndex = -1;
	/// <summary>
	/// Selected cell reported by GetCurItemID and GetCurItemUIindex; set by SetCenteredItem and by
	/// SetDefaultState when it picks the equipped entry.
	/// </summary>
	UI_Shop_EquipmentItem curCenterItem;
	/// <summary>
	/// Cell chosen by HideBuyForTutorial; while non-null it arms the scroll check in Update.
	/// </summary>
	UI_Shop_EquipmentItem WeaponItem;
	
	/// <summary>
	/// All five tabs feed ButtonOnClicked, which tells them apart by comparing the sender's
	/// GameObject.
	/// </summary>
	void Start () {
		UIEventListener.Get(buttonClothes.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get(buttonGun.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get(buttonHorse.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get(buttonSupplies.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get(buttonBox.gameObject).onClick = ButtonOnClicked;
	}
	
	/// <summary>
	/// Update this instance.
	///	为了教程需要做的特殊处理，一旦滑动了，就算完成了。
	/// </summary>
	void Update () {
		// DisableButtons also stops the scroll view, so there is nothing to track while the shop
		// is locked.
		if(!buttonEnable) return;
		
		// Runs only while both tutorial flags are false, a target cell exists and the scroll view
		// is live. Disabling the scroll view below is what stops the snap and message from
		// repeating every frame.
		if(!GameDataSave.HasPlayedTutorial && !GameDataSave.TutorialStoreFinshed && WeaponItem != null && uiScrollView.enabled){
			// The panel clip offset is divided by this object's local scale so it can be compared
			// with the cell's local x. Example: clip offset x 600 at scale 2 gives 300, and a cell
			// at x 400 is 100 away, inside the 150 threshold.
			Vector3 vec = new Vector3(scrollViewPanel.clipOffset.x/transform.localScale.x, 
					scrollViewPanel.clipOffset.y/transform.localScale.y, 0);
			float offsetX = Mathf.Abs(vec.x - WeaponItem.transform.localPosition.x);
			if(offsetX < 150f){
				// Centers the cell, freezes scrolling, then notifies the game controller entity.
				// The message is skipped if no GameCtrl exists, but the snap still happens.
				uiCenterOnChild.CenterOn(WeaponItem.transform);
				uiScrollView.enabled = false;
				if(GameCtrl.GetInstance() != null) {
					//消息体：
					MessageDispatcher.Instance.DispatchMsg(	-1
															,GameCtrl.GetInstance().gameCtrlEntity.ID ()
															,FSMMessageType.WeaponlistKnifeReached);
				}
			}
		}
	}
	
	#region 被UI_Shop通讯函数
	/// <summary>
	/// Show the specified shop window.
	/// </summary>
	/// <param name="uiParent">UI Shop parent.</param>
	public void Show(ShopWindow window,UI_Shop uiParent){
		// uiShop must be assigned before SetEquipmentType, because SetModelType and SetEquipList
		// use its panels.
		this.uiShop = uiParent;
		DestroyedParent.gameObject.SetActiveRecursively(false);	
		// MustUpdate true forces a full rebuild even when the same category is reopened.
		SetEquipmentType(window,true);
	}
	
	/// <summary>
	/// Hides the ui shop.
	/// </summary>
	public void Hide() {
		// Resetting the category makes a later tab click on the previous category rebuild instead
		// of returning early.
		this.currentEquipType = ShopWindow.Null;
		this.gameObject.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// Pairs with DisableButtons: both toggle the scroll view, the Update gate and all five tabs
	/// together.
	/// </summary>
	public void EnableButtons() {
		uiScrollView.enabled = true;
		buttonEnable = true;
		buttonClothes.isEnabled = true;
		buttonGun.isEnabled = true;
		buttonHorse.isEnabled = true;
		buttonSupplies.isEnabled = true;
		buttonBox.isEnabled = true;
	}
	
	public void DisableButtons() {
		uiScrollView.enabled = false;
		buttonEnable = false;
		buttonClothes.isEnabled = false;
		buttonGun.isEnabled = false;
		buttonHorse.isEnabled = false;
		buttonSupplies.isEnabled = false;
		buttonBox.isEnabled = false;
	}
	#endregion
	
	/// <summary>
	/// Every branch plays the same click sound and calls SetEquipmentType without forcing. Clicking
	/// the active tab therefore only refreshes the model backgrounds, because SetModelType runs
	/// before the early return.
	/// </summary>
	void ButtonOnClicked(GameObject button){
		//底部按钮的点击
		if(button == buttonClothes.gameObject){
			AudioController.GetInstance().PlaySound(AudioName.ui_button_normal,1);
			SetEquipmentType(ShopWindow.Clothes,false);
		}else if(button == buttonGun.gameObject){
			AudioController.GetInstance().PlaySound(AudioName.ui_button_normal,1);
			
			// The unbraced first if guards the second, so the message is sent only while both
			// tutorial flags are false and a GameCtrl exists.
			SetEquipmentType(ShopWindow.Weapon,false);
			// 消息
			if(!GameDataSave.HasPlayedTutorial && !GameDataSave.TutorialStoreFinshed) 
			if(GameCtrl.GetInstance() != null) {
				//消息体：
				MessageDispatcher.Instance.DispatchMsg(	-1
														,GameCtrl.GetInstance().gameCtrlEntity.ID ()
														,FSMMessageType.ClickedButtonWeapon);
			}
		} else if(button == buttonHorse.gameObject){
			AudioController.GetInstance().PlaySound(AudioName.ui_button_normal,1);
			
			SetEquipmentType(ShopWindow.Horse,false);
		} else if(button == buttonSupplies.gameObject){
			AudioController.GetInstance().PlaySound(AudioName.ui_button_normal,1);
			
			SetEquipmentType(ShopWindow.Supplies,false);
		} else if(button == buttonBox.gameObject){
			AudioController.GetInstance().PlaySound(AudioName.ui_button_normal,1);
			
			SetEquipmentType(ShopWindow.Box,false);
		}
	}
	
	#region 被UI_Shop_EquipItem回调函数
	/// <summary>
	/// Previews a cell without equipping it: highlights it, updates the shop model and the matching
	/// info panel, but leaves the saved loadout untouched. ButtonItemBuyClicked calls this first,
	/// so a purchase also previews the item.
	/// </summary>
	public void ButtonItemBackClicked(UI_Shop_EquipmentItem item){
		SetCenteredItem(item);
				
		switch(item.shopType){
			case ShopWindow.Clothes:
				// The info panel gets the model's current head, body and pants IDs, so it reflects
				// the combined preview rather than only this cell.
				UI_Shop_Model.Instance.ClothesChangeClicked(item.clothesType,item.ID);
				uiShop.uiClothesInfo.UpdateState(UI_Shop_Model.Instance.GetHeadID(),UI_Shop_Model.Instance.GetBodyID(),
					UI_Shop_Model.Instance.GetPantID());
				
				break;
			case ShopWindow.Horse:
				UI_Shop_Model.Instance.HorseChangeClicked(item.ID,false);
				uiShop.uiHorseInfo.UpdateState(item.ID);
				break;
			case ShopWindow.Weapon:
				// Guns show the stat pentagon and hide the knife info; knives do the reverse. Any
				// other weapon type falls through without an update.
				switch(item.weaponType){
					case WeaponType.Gun_Short:
					case WeaponType.Gun_Long:
						UI_Shop_Model.Instance.WeaponChangeClicked(item.weaponType,item.ID);
						uiShop.uiPentagon.Show(item.ID);
						uiShop.uiKnifeInfo.Hide();
						break;
					case WeaponType.Knife:
						UI_Shop_Model.Instance.WeaponChangeClicked(item.weaponType,item.ID);
						uiShop.uiPentagon.Hide();
						uiShop.uiKnifeInfo.Show(item.ID);
						break;
				}
				break;
			case ShopWindow.Supplies:
				UI_Shop_Model.Instance.SupplayChangeClicked(item.supplyType,item.ID);
				uiShop.uiSupply.UpdateState(item.supplyType,item.ID);
				break;
			case ShopWindow.Box:
				UI_Shop_Model.Instance.BoxChangeClicked(item.ID);
				uiShop.uiBoxInfo.UpdateState(item.ID);
				break;
		}
		
		backFrameIndex = item.uiIndex;
	}
	
	/// <summary>
	/// Equips the cell: highlights it, updates the shop model and writes the choice into the
	/// player's realtime data. It then refreshes every cell sprite through UpdateItems, and for
	/// weapons also the equipped-weapon icons.
	/// </summary>
	public void ButtonItemEquipClicked(UI_Shop_EquipmentItem item){
		SetCenteredItem(item);
		
		MyPlayerRealtimeData myPlayerRealtimeData = MyPlayerLoader.GetMyPlayerRealtimeData();
		switch(item.shopType){
			case ShopWindow.Clothes:
				UI_Shop_Model.Instance.ClothesChangeClicked(item.clothesType,item.ID);
				switch(item.clothesType){
					case ClothesType.Head:
						// GameCtrl is asked to change clothes only when the ID differs, so
						// re-equipping the same piece does nothing in game.
						if(myPlayerRealtimeData.head_ID != item.ID) {
							myPlayerRealtimeData.head_ID = item.ID;
							if(GameCtrl.GetInstance()!=null)
								GameCtrl.GetInstance().ChangeClothes(item.clothesType,item.ID);
						}
						break;
					case ClothesType.Body:
						if(myPlayerRealtimeData.body_ID != item.ID) {
							myPlayerRealtimeData.body_ID = item.ID;
							if(GameCtrl.GetInstance()!=null)
								GameCtrl.GetInstance().ChangeClothes(item.clothesType,item.ID);
						}
						break;
					case ClothesType.Pants:
						if(myPlayerRealtimeData.pant_ID != item.ID) {
							myPlayerRealtimeData.pant_ID = item.ID;
							if(GameCtrl.GetInstance()!=null)
								GameCtrl.GetInstance().ChangeClothes(item.clothesType,item.ID);
						}
						break;
				}
				uiShop.uiClothesInfo.UpdateState(myPlayerRealtimeData.head_ID,myPlayerRealtimeData.body_ID,myPlayerRealtimeData.pant_ID);
				break;
			case ShopWindow.Horse:
				UI_Shop_Model.Instance.HorseChangeClicked(item.ID,false);
				// The in-game change is skipped when the ID is unchanged, but horse_ID is written
				// in every case.
				if(myPlayerRealtimeData.horse_ID != item.ID && GameCtrl.GetInstance() != null) {
					GameCtrl.GetInstance().ChangeHorse(item.ID);
				}
				myPlayerRealtimeData.horse_ID = item.ID;
				uiShop.uiHorseInfo.UpdateState(item.ID);
				break;
			case ShopWindow.Weapon:
				UI_Shop_Model.Instance.WeaponChangeClicked(item.weaponType,item.ID);
				switch(item.weaponType){
					case WeaponType.Gun_Long:
						uiShop.uiKnifeInfo.Hide();
						uiShop.uiPentagon.Show(item.ID);
						// Equipping either gun kind sets isUsingGun and gun_kind_ID;
						// SetDefaultState later reads these to pick the default bullet in
						// Supplies.
						myPlayerRealtimeData.isUsingGun = true;
						myPlayerRealtimeData.gun_kind_ID = item.ID;
						myPlayerRealtimeData.long_gun_ID = item.ID;
						UI_Manage.GetInstance().uiPlayingUICreator.ShopWeaponChange(item.ID,true);
						break;
					case WeaponType.Gun_Short:
						uiShop.uiKnifeInfo.Hide();
						uiShop.uiPentagon.Show(item.ID);
						myPlayerRealtimeData.isUsingGun = true;
						myPlayerRealtimeData.gun_kind_ID = item.ID;
						myPlayerRealtimeData.pistol_ID = item.ID;
						UI_Manage.GetInstance().uiPlayingUICreator.ShopWeaponChange(item.ID,true);
						break;
					case WeaponType.Knife:
						uiShop.uiKnifeInfo.Show(item.ID);
						uiShop.uiPentagon.Hide();
						// A knife clears isUsingGun but keeps the stored gun IDs, so the last guns
						// stay recorded.
						myPlayerRealtimeData.isUsingGun = false;
						myPlayerRealtimeData.knife_ID = item.ID;
						UI_Manage.GetInstance().uiPlayingUICreator.ShopWeaponChange(item.ID,false);
						break;
				}
				break;
			case ShopWindow.Box:
				UI_Shop_Model.Instance.BoxChangeClicked(item.ID);
				uiShop.uiBoxInfo.UpdateState(item.ID);
				break;
			case ShopWindow.Supplies:
				UI_Shop_Model.Instance.SupplayChangeClicked(item.supplyType,item.ID);
				uiShop.uiSupply.UpdateState(item.supplyType,item.ID);
				break;
		}
		
		// Uses currentEquipType, not item.shopType; the two agree as long as cells are built only
		// by SetEquipList for the current category.
		UpdateItems(currentEquipType);
	}
	
	
	/// <summary>
	/// Buys the cell's item. Clothes, weapons, horses and boxes follow one pattern: if MoneyEnough,
	/// deduct, refresh the money display, apply the purchase and report a buy event through
	/// AndroidUnityInteract. Otherwise the store opens for that currency, with Shop as the return
	/// window. Supplies use capacity checks and quantity math instead of ownership.
	/// </summary>
	public void ButtonItemBuyClicked(UI_Shop_EquipmentItem item){
		ButtonItemBackClicked(item);
		
		switch(item.shopType){
			case ShopWindow.Clothes:
				
				if(MoneyEnough(item.priceType,item.priceCost)){
					MoneyDeduct(item.priceType,item.priceCost);
					UI_Manage.GetInstance().uiCommon.uiBackMoneyBlood.UpdateMoney();
					// Ownership lives on the loader's realtime record; UpdateSprite then redraws
					// this cell from it.
					ClothesLoader.GetClothesRealtimeData(item.ID).own = true;
					item.UpdateSprite();
					
					AndroidUnityInteract.FlurryTouched(AndroidUnityInteract.FlurryType.clothes_buy,1);
				}else{
					UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Store_Show,
														new StoreParam(item.priceType,UIWindows.Shop));
				}
				break;
				
			case ShopWindow.Weapon:
				
				if(MoneyEnough(item.priceType,item.priceCost)){
					MoneyDeduct(item.priceType,item.priceCost);
					UI_Manage.GetInstance().uiCommon.uiBackMoneyBlood.UpdateMoney();
					switch(item.weaponType){
							case WeaponType.Gun_Short:
							case WeaponType.Gun_Long:
								GunLoader.GetGunRealtimeData(item.ID).own = true;
								AndroidUnityInteract.FlurryTouched(AndroidUnityInteract.FlurryType.gun_buy,1);
								break;
							case WeaponType.Knife:
								KnifeLoader.GetKnifeRealtimeData(item.ID).own = true;
								AndroidUnityInteract.FlurryTouched(AndroidUnityInteract.FlurryType.knife_buy,1);
								break;
					}
					item.UpdateSprite();
				}else{
					UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Store_Show,
														new StoreParam(item.priceType,UIWindows.Shop));
				}
				break;
			case ShopWindow.Horse:
				
				if(MoneyEnough(item.priceType,item.priceCost)){
					MoneyDeduct(item.priceType,item.priceCost);
					UI_Manage.GetInstance().uiCommon.uiBackMoneyBlood.UpdateMoney();
					HorseLoader.GetHorseRealtimeData(item.ID).own = true;
					item.UpdateSprite();
					
					AndroidUnityInteract.FlurryTouched(AndroidUnityInteract.FlurryType.horse_buy,1);
				}else{
					UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Store_Show,
														new StoreParam(item.priceType,UIWindows.Shop));
				}
				break;
			case ShopWindow.Supplies:
				// Supplies repeat the centering and model update that ButtonItemBackClicked
				// already did at the top of this method.
				SetCenteredItem(item);
				
				UI_Shop_Model.Instance.SupplayChangeClicked(item.supplyType,item.ID);				
				switch(item.supplyType){
					case SupplyType.Blood:
					
						// Blood ID 0 counts against the Min counters and any other ID against the
						// Max counters. A full pack shows a hint and returns, which skips the hint
						// check and panel refresh below.
						if(item.ID == 0) {
							if(GameDataSave.MinBloodCurNum >= GameDataSave.MinBloodMaxNum) {
								UI_Manage.GetInstance().uiCommon.uiWordHints.PlayDisappearAni(MyString.PackageIsFull,1.5f);
								return;
							}
						}
						else {
							if(GameDataSave.MaxBloodCurNum >= GameDataSave.MaxBloodMaxNum) {
								UI_Manage.GetInstance().uiCommon.uiWordHints.PlayDisappearAni(MyString.PackageIsFull,1.5f);
								return;
							}
						}
						
						
						if(MoneyEnough(item.priceType,item.priceCost)){
							MoneyDeduct(item.priceType,item.priceCost);
							UI_Manage.GetInstance().uiCommon.uiBackMoneyBlood.UpdateMoney();
							if(item.ID == 0) {
								GameDataSave.MinBloodCurNum ++;	
							}
							else {
								GameDataSave.MaxBloodCurNum ++;	
							}
							
							AndroidUnityInteract.FlurryTouched(AndroidUnityInteract.FlurryType.blood_buy,1);
						}else{
							UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Store_Show,
														new StoreParam(item.priceType,UIWindows.Shop));
						}
							
						// Runs after both a purchase and a failed payment, so the blood hints and
						// supply panel refresh either way.
						UI_Manage.GetInstance().uiPlayingUICreator.CheckBloodHints();
						uiShop.uiSupply.UpdateState(item.supplyType,item.ID);
						break;
						
					case SupplyType.Bullet:
						// Set before any check, so even a refused purchase (full pack or too
						// little gold) sets this flag.
						GameDataSave.HasShownBuyBulletTutorial = true;
						
						BulletOriData bulletOriData = BulletLoader.GetBulletOriData(item.ID);
						int maxBullet = 0;							//子弹增加的上限
						int bulletNumber = 0;						//实际增加的量
						int goldUsed = 0;							//消耗金币的量
						// All three bullet kinds share one formula against their own counter pair.
						// Example: price_gold 100, sell_num 20, current 140 of max 150 gives
						// maxBullet 10, bulletNumber 10 and goldUsed 100/20*10 = 50, so a partial
						// top-up costs proportionally. The cost is checked and deducted as Gold
						// whatever item.priceType is.
						switch((BulletType)bulletOriData.bullet_type){
							case BulletType.Rilfe:
								maxBullet = GameDataSave.RilfeBulletMax - GameDataSave.RilfeBullet;
								if(maxBullet <= 0){
									UI_Manage.GetInstance().uiCommon.uiWordHints.PlayDisappearAni(MyString.PackageIsFull,1.5f);
									return;
								}else{
									bulletNumber = Mathf.Min(maxBullet,bulletOriData.sell_num);
									goldUsed = bulletOriData.price_gold/bulletOriData.sell_num*bulletNumber;
									if(goldUsed > GameDataSave.Gold){
										UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Store_Show,
														new StoreParam(item.priceType,UIWindows.Shop));
										return;
									}else{
										MoneyDeduct(PriceType.Gold,goldUsed);
										GameDataSave.RilfeBullet += bulletNumber;
										// Clamps the counter to its maximum after adding.
										GameDataSave.RilfeBullet = Mathf.Min(GameDataSave.RilfeBullet,GameDataSave.RilfeBulletMax);
									}
								}
								AndroidUnityInteract.FlurryTouched(AndroidUnityInteract.FlurryType.ammo_buy,1);
								break;
							case BulletType.Shotgun:
								maxBullet = GameDataSave.ShotgunBulletMax - GameDataSave.ShotgunBullet;
								if(maxBullet <= 0){
									UI_Manage.GetInstance().uiCommon.uiWordHints.PlayDisappearAni(MyString.PackageIsFull,1.5f);
									return;
								}else{
									bulletNumber = Mathf.Min(maxBullet,bulletOriData.sell_num);
									goldUsed = bulletOriData.price_gold/bulletOriData.sell_num*bulletNumber;
									if(goldUsed > GameDataSave.Gold){
										UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Store_Show,
														new StoreParam(item.priceType,UIWindows.Shop));
										return;
									}else{
										MoneyDeduct(PriceType.Gold,goldUsed);
										GameDataSave.ShotgunBullet += bulletNumber;
										GameDataSave.ShotgunBullet = Mathf.Min(GameDataSave.ShotgunBullet,GameDataSave.ShotgunBulletMax);
									}
								}
								AndroidUnityInteract.FlurryTouched(AndroidUnityInteract.FlurryType.ammo_buy,1);
								break;
							case BulletType.Pistol:
								maxBullet = GameDataSave.PistolBulletMax - GameDataSave.PistolBullet;
								if(maxBullet <= 0){
									UI_Manage.GetInstance().uiCommon.uiWordHints.PlayDisappearAni(MyString.PackageIsFull,1.5f);
									return;
								}else{
									bulletNumber = Mathf.Min(maxBullet,bulletOriData.sell_num);
									goldUsed = bulletOriData.price_gold/bulletOriData.sell_num*bulletNumber;
									if(goldUsed > GameDataSave.Gold){
										UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Store_Show,
														new StoreParam(item.priceType,UIWindows.Shop));
										return;
									}else{
										MoneyDeduct(PriceType.Gold,goldUsed);
										GameDataSave.PistolBullet += bulletNumber;
										GameDataSave.PistolBullet = Mathf.Min(GameDataSave.PistolBullet,GameDataSave.PistolBulletMax);
									}
								}
								AndroidUnityInteract.FlurryTouched(AndroidUnityInteract.FlurryType.ammo_buy,1);
								break;
						}
						// Every failure path in the three bullet cases returns early, so these
						// refreshes follow a successful purchase of those kinds.
						if(GameCtrl.GetInstance() != null)
							GameCtrl.GetInstance().BuyedBullets();
						UI_Manage.GetInstance().uiCommon.uiBackMoneyBlood.UpdateMoney();
						UI_Manage.GetInstance().uiPlayingUICreator.CheckShootAndReloadButton();
						uiShop.uiSupply.UpdateState(item.supplyType,item.ID);
						break;
				}
				
				break;
			case ShopWindow.Box:
				
				// Read before the payment check because its boxType feeds the daily-mission update
				// on success.
				BoxOriData boxOriData = BoxLoader.GetBoxOriData(item.ID);

				if(MoneyEnough(item.priceType,item.priceCost)){
					MoneyDeduct(item.priceType,item.priceCost);
					UI_Manage.GetInstance().uiCommon.uiBackMoneyBlood.UpdateMoney();
					
					// A paid box records the daily mission and the achievement counter, then opens
					// the box panel with this ID.
					DailyMissionLoader.GetDailyMissionRealtimeData().SetOpenBox(boxOriData.boxType);
					UI_Manage.GetInstance().uiPlayingUICreator.CheckButtonMissionScale();
					AchievementLoader.GetAchievementRealtimeData().open_chest_num ++;
					
					uiShop.uiBoxOpen.Show(item.ID);
					AudioController.GetInstance().PlaySound(AudioName.ui_chestopen,1);
					
					AndroidUnityInteract.FlurryTouched(AndroidUnityInteract.FlurryType.chest_buy,1);
				}else{
					UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Store_Show,
														new StoreParam(item.priceType,UIWindows.Shop));
				}
				
				// Refreshes the box info panel whether or not payment succeeded.
				uiShop.uiBoxInfo.UpdateState(item.ID);
				break;
		}
	}
	#endregion
	
	#region 内部函数
	/// <summary>
	/// Central category switch. SetModelType runs every time, but the list is rebuilt only when the
	/// category changes or MustUpdate is true. The order matters: SetEquipList builds equipmentList
	/// before SetDefaultState searches it for equipped entries, and currentEquipType is updated
	/// last.
	/// </summary>
	public void SetEquipmentType(ShopWindow type,bool MustUpdate){
		SetModelType(type);
		
		if(currentEquipType == type && MustUpdate == false)return;
		
		SetEquipButton(type);
		SetEquipList(type);
		SetDefaultState(type);
		

		
		currentEquipType = type;		
	}
	
	/// <summary>
	/// Resets all tabs to NormalColor and NormalYpos, then raises and recolors only the tab for
	/// type. ShopWindow.Null leaves every tab normal and the title label unchanged.
	/// </summary>
	void SetEquipButton(ShopWindow type){
		clothesFront.color = NormalColor;
		gunFront.color = NormalColor;
		horseFront.color = NormalColor;
		suppliesFront.color = NormalColor;
		boxFront.color = NormalColor;
		
		Vector3 vec = Vector3.zero;
		vec = buttonClothes.transform.localPosition;
		vec.y = NormalYpos;
		buttonClothes.transform.localPosition = vec;
		
		vec = buttonGun.transform.localPosition;
		vec.y = NormalYpos;
		buttonGun.transform.localPosition = vec;
		
		vec = buttonHorse.transform.localPosition;
		vec.y = NormalYpos;
		buttonHorse.transform.localPosition = vec;
		
		vec = buttonSupplies.transform.localPosition;
		vec.y = NormalYpos;
		buttonSupplies.transform.localPosition = vec;
		
		vec = buttonBox.transform.localPosition;
		vec.y = NormalYpos;
		buttonBox.transform.localPosition = vec;
		
		switch(type){
			case ShopWindow.Clothes:
				lTypeName.text = "CLOTHES";
				clothesFront.color = FocusColor;
				vec = buttonClothes.transform.localPosition;
				vec.y = FocusYpos;
				buttonClothes.transform.localPosition = vec;
				break;
			
			case ShopWindow.Weapon:
				lTypeName.text = "WEAPONS";
				gunFront.color = FocusColor;
				vec = buttonGun.transform.localPosition;
				vec.y = FocusYpos;
				buttonGun.transform.localPosition = vec;
				break;
			
			case ShopWindow.Horse:
				lTypeName.text = "HORSES";
				horseFront.color = FocusColor;
				vec = buttonHorse.transform.localPosition;
				vec.y = FocusYpos;
				buttonHorse.transform.localPosition = vec;
				break;
				
			case ShopWindow.Supplies:
				lTypeName.text = "SUPPLIES";
				suppliesFront.color = FocusColor;
				vec = buttonSupplies.transform.localPosition;
				vec.y = FocusYpos;
				buttonSupplies.transform.localPosition = vec;
				break;
				
			case ShopWindow.Box:
				lTypeName.text = "CHESTS";
				boxFront.color = FocusColor;
				vec = buttonBox.transform.localPosition;
				vec.y = FocusYpos;
				buttonBox.transform.localPosition = vec;
				break;
		}	
	}
	
	/// <summary>
	/// Hides the weapon detail panels and sizes the cell list for the category. It then fills each
	/// cell through its Show overload and finally refreshes sprites via UpdateItems.
	/// </summary>
	public void SetEquipList(ShopWindow type){
		uiShop.uiKnifeInfo.Hide();
		uiShop.uiPentagon.Hide();
		
		switch(type){
			case ShopWindow.Clothes:		
				List<int> clothesIDs = ClothesLoader.GetClothesKindIDs();
				GenerateItems(clothesIDs.Count);
				
				ClothesType clothesType;
				for(int i=0;i<equipmentList.Count;i++){
					// The type comes from position, not data: index 0 is Head, 1 Body, 2 Pants, 3
					// Head again. The ID list is therefore taken to cycle head, body, pants in
					// that order.
					if(i%3 == 0) {
						clothesType = ClothesType.Head;
					}else if(i%3 == 1){
						clothesType = ClothesType.Body;
					}else{
						clothesType = ClothesType.Pants;
					}
					
					equipmentList[i].Show(this,i,clothesIDs[i],ShopWindow.Clothes,clothesType);
				}
				break;
				
			case ShopWindow.Weapon:
				
				List<int> gunKindIDs = GunLoader.GetGunKindIDs();
				List<int> knifeIDs = KnifeLoader.GetKnifeKindIDs();
				// Guns fill the first gunTotalNumber cells and knives follow. For example, 5 guns
				// and 3 knives give 8 cells, with cell 6 showing knifeIDs[1].
				int gunTotalNumber = gunKindIDs.Count;
				
				GenerateItems(gunKindIDs.Count + knifeIDs.Count);
				
				for(int i=0;i<equipmentList.Count;i++){
					if(i < gunTotalNumber){
						// RightGun and DoubleGun count as short guns; every other gun type is
						// shown as a long gun.
						switch((GunType)GunLoader.GetGunOriData(gunKindIDs[i]).gun_type) {
							case GunType.RightGun:
							case GunType.DoubleGun:
								equipmentList[i].Show(this,i,gunKindIDs[i],ShopWindow.Weapon,WeaponType.Gun_Short);
								break;
							default:
								equipmentList[i].Show(this,i,gunKindIDs[i],ShopWindow.Weapon,WeaponType.Gun_Long);
								break;
						}
					}else{
						equipmentList[i].Show(this,i,knifeIDs[i-gunTotalNumber],ShopWindow.Weapon,WeaponType.Knife);
					}
				}
				break;
				
			case ShopWindow.Horse:
				List<int> horseIDs = HorseLoader.GetHorseKindIDs();
				
				GenerateItems(horseIDs.Count);
					
				for(int i=0;i<equipmentList.Count;i++){
					equipmentList[i].Show(this,i,horseIDs[i],ShopWindow.Horse);
				}
				break;
				
			case ShopWindow.Supplies:
				List<int> bulletIDs = BulletLoader.GetBulletKindIDs();
				List<int> bloodIDs = BloodLoader.GetBloodKindIDs();
				
				GenerateItems(bulletIDs.Count+bloodIDs.Count);
					
				// Bullets take the even cells and blood the odd cells; with 2 bullets and 2 bloods
				// the order is bullet, blood, bullet, blood.
				for(int i=0;i<bulletIDs.Count;i++){
					equipmentList[2*i].Show(this,2*i,bulletIDs[i],ShopWindow.Supplies,SupplyType.Bullet);
				}
				for(int i=0;i<bloodIDs.Count;i++){
					equipmentList[2*i+1].Show(this,2*i+1,bloodIDs[i],ShopWindow.Supplies,SupplyType.Blood);
				}
				break;
			case ShopWindow.Box:
				List<int> boxIDs = BoxLoader.GetBoxKindIDs();
				
				GenerateItems(boxIDs.Count);
				for(int i=0;i<equipmentList.Count;i++){
					equipmentList[i].Show(this,i,boxIDs[i],ShopWindow.Box);
				}
				break;
		}
		
		UpdateItems(type);
	}
		
	/// <summary>
	/// Resizes equipmentList to number. Growing first reuses pooled cells from the end of
	/// destroyedList, then instantiates the rest from ShopItemPrefab; shrinking moves the tail
	/// cells into the pool under DestroyedParent. Example: 4 live cells, 2 pooled, number 7 gives
	/// moreNumber 3 and reuseNumber 2, so both pooled cells return and one new cell is created.
	/// </summary>
	private void GenerateItems(int number){
		int presentNumber = equipmentList.Count;		//现有的物品的数量
		
		GameObject itemObject;
		
		if(presentNumber < number){
			int moreNumber = number - presentNumber;		//需要增加的item数量
			int reuseNumber = Mathf.Min(moreNumber,destroyedList.Count);//可以用回收站里的直接拿过来用
			List<UI_Shop_EquipmentItem> refreshItems = destroyedList.GetRange(destroyedList.Count-reuseNumber,reuseNumber);//可以用回收站里的直接拿过来用
			destroyedList = destroyedList.GetRange(0,destroyedList.Count-reuseNumber);//去除掉拿过来用的部分
			
			//让上述列表里的内容显示出来
			for(int i=0;i<refreshItems.Count;i++){
				equipmentList.Add(refreshItems[i]);
				itemObject = refreshItems[i].gameObject;
				// Reparented cells get zero position and unit scale before uiGrid.Reposition lays
				// them out, and ParentHasChanged tells the widget its parent changed.
				itemObject.transform.parent = uiGrid.transform;
				itemObject.transform.localPosition = Vector3.zero;
				itemObject.transform.localScale = Vector3.one;
				itemObject.SetActiveRecursively(true);
				itemObject.GetComponent<UIWidget>().ParentHasChanged();
			}
			
			presentNumber = equipmentList.Count;
			for(int i=presentNumber;i<number;i++){
				itemObject = Instantiate(ShopItemPrefab) as GameObject;
				equipmentList.Add(itemObject.GetComponent<UI_Shop_EquipmentItem>());
				itemObject.transform.parent = uiGrid.transform;
				itemObject.transform.localPosition = Vector3.zero;
				itemObject.transform.localScale = Vector3.one;
				itemObject.GetComponent<UIWidget>().ParentHasChanged();
			}
			
		}else if(presentNumber > number){
			
			// Cells from index number onward leave the list; the first number cells keep their
			// positions and uiIndex values.
			List<UI_Shop_EquipmentItem> releaseItems = equipmentList.GetRange(number, presentNumber-number);
			equipmentList = equipmentList.GetRange(0,number);
			for(int i=0;i<releaseItems.Count;i++){
				destroyedList.Add(releaseItems[i]);
				itemObject = releaseItems[i].gameObject;
				itemObject.SetActiveRecursively(false);
				itemObject.transform.parent = DestroyedParent;
				itemObject.GetComponent<UIWidget>().ParentHasChanged();
			}	
		}
		// Layout and scroll position are reset now and the scroll is reset again one frame later
		// in ScrollToFirstItem.
		uiGrid.Reposition();
		uiScrollView.ResetPosition();
		StartCoroutine(ScrollToFirstItem());
		scrollViewPanel.SetDirty();
	}

	/// <summary>
	/// Waits one frame, then resets the scroll position again. One to six cells turn off bounds
	/// restriction and record the scroll view position, which OnDragFinished springs back to; more
	/// cells, or none, keep bounds restriction on.
	/// </summary>
	IEnumerator ScrollToFirstItem(){
		yield return null;
		uiScrollView.ResetPosition();
		if(equipmentList.Count <= 6 && equipmentList.Count >0) 
			uiScrollView.ShouldRestrictWithinBounds = false;
		else 
			uiScrollView.ShouldRestrictWithinBounds = true;
		uiScrollView.onDragFinished = OnDragFinished;
		if(equipmentList.Count > 0) {
			localPosition = uiScrollView.transform.localPosition;
		}
	}	
	/// <summary>
	/// Scroll view position captured in ScrollToFirstItem for non-empty lists.
	/// </summary>
	Vector3 localPosition= Vector3.zero;

	/// <summary>
	/// With 1 to 6 cells and momentum-and-spring drag, a finished drag springs the panel back to
	/// the position saved by ScrollToFirstItem, with spring strength set to 8 after Begin. This
	/// replaces the bounds restriction that is off for short lists.
	/// </summary>
	public void OnDragFinished()
	{
		if(equipmentList.Count <= 6 && equipmentList.Count > 0 && uiScrollView.dragEffect == UIScrollView.DragEffect.MomentumAndSpring){
			SpringPanel.Begin (uiScrollView.GetComponent<UIPanel>().gameObject, localPosition,13).strength =8;
		}
	}

	
	/// <summary>
	/// Sets the type of the model.
	/// </summary>
	/// <param name="type">Type.</param>
	public void SetModelType(ShopWindow type){
		// Hides all four backgrounds, then enables the ones for this category and tells the shop
		// model which model to show. Clothes, horses and weapons show the rendered model only if
		// GameSystemSetting allows it, while boxes and supplies always show it. Any other value
		// only sets the model type to Null.
		CommonModelBack.SetActiveRecursively(false);
		SupplyBack.SetActiveRecursively(false);
		WeaponModelBack.SetActiveRecursively(false);
		ComonPictureBack.SetActiveRecursively(false);
		
		switch(type){
			case ShopWindow.Clothes:
				CommonModelBack.SetActiveRecursively(true);
				ComonPictureBack.SetActiveRecursively(true);
				UI_Shop_Model.Instance.SetModelType(ShopModelType.Player);
				if(GameSystemSetting.ShouldShowShopPlayerModel()) {
					uiShop.uiModelUI.Show(UI_Shop_Model.Instance.GetModelTexture());
				} else {
					uiShop.uiModelUI.Hide();	
				}
				break;
			case ShopWindow.Horse:
				CommonModelBack.SetActiveRecursively(true);
				ComonPictureBack.SetActiveRecursively(true);
				UI_Shop_Model.Instance.SetModelType(ShopModelType.Horse);
				if(GameSystemSetting.ShouldShowShopHorseModel()) {
					uiShop.uiModelUI.Show(UI_Shop_Model.Instance.GetModelTexture());
				} else {
					uiShop.uiModelUI.Hide();	
				}
				break;
			case ShopWindow.Weapon:
				WeaponModelBack.SetActiveRecursively(true);
				UI_Shop_Model.Instance.SetModelType(ShopModelType.Weapon);
				if(GameSystemSetting.ShouldShowShopWeaponModel()) {
					uiShop.uiModelUI.Show(UI_Shop_Model.Instance.GetModelTexture());
				} else {
					uiShop.uiModelUI.Hide();	
				}
				break;
			case ShopWindow.Box:
				CommonModelBack.SetActiveRecursively(true);
				SupplyBack.SetActiveRecursively(true);
				UI_Shop_Model.Instance.SetModelType(ShopModelType.Box);
				uiShop.uiModelUI.Show(UI_Shop_Model.Instance.GetModelTexture());
				break;
			case ShopWindow.Supplies:
				CommonModelBack.SetActiveRecursively(true);
				SupplyBack.SetActiveRecursively(true);
				UI_Shop_Model.Instance.SetModelType(ShopModelType.Supply);
				uiShop.uiModelUI.Show(UI_Shop_Model.Instance.GetModelTexture());
				break;
				
			default:
				UI_Shop_Model.Instance.SetModelType(ShopModelType.Null);
				break;
		}
	}

	/// <summary>
	/// Gem and Gold are compared with &gt;=, so an exact balance is enough. Any other price type
	/// counts as unaffordable, which sends buy attempts to the store.
	/// </summary>
	public bool MoneyEnough(PriceType priceType,int priceCost){
		switch(priceType){
			case PriceType.Gem:
				return GameDataSave.Gem >= priceCost;
			case PriceType.Gold:
				return GameDataSave.Gold >= priceCost;
		}
		return false;
	}
	
	/// <summary>
	/// Spends by adding the negated cost; unknown price types deduct nothing. Callers check
	/// MoneyEnough first.
	/// </summary>
	public void MoneyDeduct(PriceType priceType,int priceCost){
		switch(priceType){
			case PriceType.Gem:
				GameDataSave.AddGem(-priceCost);
				break;
			case PriceType.Gold:
				GameDataSave.AddGold(-priceCost);
				break;
		}
	}	
	
	/// <summary>
	/// Updates the items.
	/// </summary>
	void UpdateItems(ShopWindow type){
		//遍历所有物品，更新显示
		for(int i=0;i<equipmentList.Count;i++){
			equipmentList[i].UpdateSprite();
		}

		// Only the Weapon category changes the equipped-weapon icons; all other categories get
		// just the sprite refresh above.
		MyPlayerRealtimeData myPlayerRealtimeData = MyPlayerLoader.GetMyPlayerRealtimeData();
		switch(type){
			case ShopWindow.Weapon:
				// All three icons are hidden first so that active can act as a found flag. A
				// matching equipped cell shows its icon, named by MyString.UIPlayingWeaponName at
				// the cell's list index, so that array must follow the weapon list order.
				WeaponGunShort.gameObject.SetActiveRecursively(false);
				WeaponGunLong.gameObject.SetActiveRecursively(false);
				WeaponKnife.gameObject.SetActiveRecursively(false);
				for(int i=0;i<equipmentList.Count;i++){
					switch(equipmentList[i].weaponType){
						case WeaponType.Gun_Short:
							if(myPlayerRealtimeData.pistol_ID == equipmentList[i].ID){
								WeaponGunShort.gameObject.SetActiveRecursively(true);
								WeaponGunShort.spriteName = MyString.UIPlayingWeaponName[i];
							}	
							break;
						case WeaponType.Gun_Long:
							if(myPlayerRealtimeData.long_gun_ID == equipmentList[i].ID){
								WeaponGunLong.gameObject.SetActiveRecursively(true);	
								WeaponGunLong.spriteName = MyString.UIPlayingWeaponName[i];
							}	
							break;
						case WeaponType.Knife:
							if(myPlayerRealtimeData.knife_ID == equipmentList[i].ID){
								WeaponKnife.gameObject.SetActiveRecursively(true);	
								WeaponKnife.spriteName = MyString.UIPlayingWeaponName[i];
							}		
							break;
					}
				}
				// Any icon still hidden had no matching cell and falls back to a fixed sprite
				// name, so all three icons end up visible.
				if(!WeaponGunShort.gameObject.active){
					WeaponGunShort.gameObject.SetActiveRecursively(true);	
					WeaponGunShort.spriteName = "Icon_Pistol";
				}
				if(!WeaponGunLong.gameObject.active){
					WeaponGunLong.gameObject.SetActiveRecursively(true);	
					WeaponGunLong.spriteName = "Icon_Shotgun";
				}
				if(!WeaponKnife.gameObject.active) {
					WeaponKnife.gameObject.SetActiveRecursively(true);	
					WeaponKnife.spriteName = "Icon_knige";
				}
				break;
		}
		
	}
	/// <summary>
	/// Sprite-only refresh for callers outside this class; unlike UpdateItems it leaves the weapon
	/// icons alone.
	/// </summary>
	public void UpdateItemState() {
		for(int i=0;i<equipmentList.Count;i++){
			equipmentList[i].UpdateSprite();
		}
	}
	
	/// <summary>
	/// Hides four info panels, then previews the equipped items for the new category in the shop
	/// model, highlights their cells and opens the matching panel. It runs after SetEquipList, so
	/// equipmentList is already built.
	/// </summary>
	private void SetDefaultState(ShopWindow type){
		uiShop.uiClothesInfo.Hide();
		uiShop.uiBoxInfo.Hide();
		uiShop.uiSupply.Hide();
		uiShop.uiHorseInfo.Hide();
		
		MyPlayerRealtimeData myPlayerRealtimeData = MyPlayerLoader.GetMyPlayerRealtimeData();
		switch(type){
			case ShopWindow.Clothes:
				// All three pieces are sent so the preview shows the full outfit. curCenterItem
				// becomes the head cell, while the body and pants cells are only highlighted.
				UI_Shop_Model.Instance.ClothesChangeClicked(ClothesType.Head,myPlayerRealtimeData.head_ID);
				UI_Shop_Model.Instance.ClothesChangeClicked(ClothesType.Body,myPlayerRealtimeData.body_ID);
				UI_Shop_Model.Instance.ClothesChangeClicked(ClothesType.Pants,myPlayerRealtimeData.pant_ID);				
				
				for(int i=0;i<equipmentList.Count;i++){
					if(equipmentList[i].clothesType == ClothesType.Head 
						&& equipmentList[i].ID == myPlayerRealtimeData.head_ID){
						equipmentList[i].EnableBackFrame(true);
						curCenterItem = equipmentList[i];
					}
					if(equipmentList[i].clothesType == ClothesType.Body 
						&& equipmentList[i].ID == myPlayerRealtimeData.body_ID){
						equipmentList[i].EnableBackFrame(true);
					}
					if(equipmentList[i].clothesType == ClothesType.Pants 
						&& equipmentList[i].ID == myPlayerRealtimeData.pant_ID){
						equipmentList[i].EnableBackFrame(true);
					}
				}
				uiShop.uiClothesInfo.Show(myPlayerRealtimeData.head_ID,
						myPlayerRealtimeData.body_ID,myPlayerRealtimeData.pant_ID);
				break;
			case ShopWindow.Weapon:
				// Only the equipped pistol is previewed and highlighted; the long gun and knife
				// cells are not.
				UI_Shop_Model.Instance.WeaponChangeClicked(WeaponType.Gun_Short,myPlayerRealtimeData.pistol_ID);
				
				uiShop.uiPentagon.Show(myPlayerRealtimeData.pistol_ID);
				uiShop.uiKnifeInfo.Hide();
				
				for(int i=0;i<equipmentList.Count;i++){
					if(equipmentList[i].weaponType == WeaponType.Gun_Short 
						&& equipmentList[i].ID == myPlayerRealtimeData.pistol_ID){
						equipmentList[i].EnableBackFrame(true);
						curCenterItem = equipmentList[i];
					}
				}
				break;
			case ShopWindow.Horse:
				UI_Shop_Model.Instance.HorseChangeClicked(myPlayerRealtimeData.horse_ID,false);
				for(int i=0;i<equipmentList.Count;i++){
					if(equipmentList[i].ID == myPlayerRealtimeData.horse_ID){
						equipmentList[i].EnableBackFrame(true);
						curCenterItem = equipmentList[i];
					}
				}		
				uiShop.uiHorseInfo.Show(myPlayerRealtimeData.horse_ID);
				break;
			case ShopWindow.Supplies:
				// Defaults to cell 0 unless a gun is in use and a bullet cell carries that gun's
				// bullet_ID; for example, a match at index 2 selects cell 2. Needs at least one
				// cell.
				int defaultItemIndex = 0;
				
				MyPlayerRealtimeData myPlayer = MyPlayerLoader.GetMyPlayerRealtimeData(); 
				if(myPlayer.isUsingGun){
					GunOriData currentGunData = GunLoader.GetGunOriData(myPlayer.gun_kind_ID);
					for (int i = 0; i < equipmentList.Count;i++) {
						if(equipmentList[i].supplyType == SupplyType.Bullet 
							&& equipmentList[i].ID == currentGunData.bullet_ID){
							defaultItemIndex = i;
							break;
						}
					}
				}
				// 特殊处理，选中第一个
				UI_Shop_Model.Instance.SupplayChangeClicked(equipmentList[defaultItemIndex].supplyType,equipmentList[defaultItemIndex].ID);
				equipmentList[defaultItemIndex].EnableBackFrame(true);
				curCenterItem = equipmentList[defaultItemIndex];
				uiShop.uiSupply.Show(equipmentList[defaultItemIndex].supplyType,equipmentList[defaultItemIndex].ID);
				break;
			case ShopWindow.Box:
				// Selects the first box cell, so the box list must not be empty.
				UI_Shop_Model.Instance.BoxChangeClicked(equipmentList[0].ID);
				equipmentList[0].EnableBackFrame(true);
				curCenterItem = equipmentList[0];		
				uiShop.uiBoxInfo.Show(equipmentList[0].ID);
				break;
		}
	}
	
	/// <summary>
	/// Moves the highlight to item. Clothes clear only cells of the same clothesType, so one head,
	/// one body and one pants cell stay lit together; every other category clears all cells.
	/// equipmentList[item.uiIndex] must be the item itself.
	/// </summary>
	private void SetCenteredItem(UI_Shop_EquipmentItem item){
		curCenterItem = item;
		
		switch(item.shopType){
			case ShopWindow.Clothes:
				
				for(int i=0;i<equipmentList.Count;i++){
					if(equipmentList[i].clothesType == item.clothesType){
						equipmentList[i].EnableBackFrame(false);
					}
				}
				equipmentList[item.uiIndex].EnableBackFrame(true);
				break;
				
			case ShopWindow.Horse:
				
				for(int i=0;i<equipmentList.Count;i++){
						equipmentList[i].EnableBackFrame(false);
				}
				equipmentList[item.uiIndex].EnableBackFrame(true);
				break;
				
			case ShopWindow.Weapon:
				
				for(int i=0;i<equipmentList.Count;i++){
						equipmentList[i].EnableBackFrame(false);
				}
				equipmentList[item.uiIndex].EnableBackFrame(true);
				break;
				
			case ShopWindow.Supplies:
				
				for(int i=0;i<equipmentList.Count;i++){
						equipmentList[i].EnableBackFrame(false);
				}
				equipmentList[item.uiIndex].EnableBackFrame(true);
				break;
				
			case ShopWindow.Box:
				
				for(int i=0;i<equipmentList.Count;i++){
						equipmentList[i].EnableBackFrame(false);
				}
				equipmentList[item.uiIndex].EnableBackFrame(true);
				break;
		}
		
		backFrameIndex = item.uiIndex;
	}

	/// <summary>
	/// Returns 0 when no cell is selected.
	/// </summary>
	public int GetCurItemID(){
		if(curCenterItem!=null){
			return curCenterItem.ID;
		}
		return 0;
	}
	/// <summary>
	/// Returns 0 when no cell is selected, the same value as the first cell's index.
	/// </summary>
	public int GetCurItemUIindex(){
		if(curCenterItem!=null){
			return curCenterItem.uiIndex;
		}
		return 0;
	}
	
	/// <summary>
	/// Keeps the buy button only on the long-gun cell with ID 121 and marks it free by hiding the
	/// gem, gold and price labels. It hides the buy button on every other cell and stores that cell
	/// in WeaponItem to arm the snap in Update. It must run after the Weapon list is built.
	/// </summary>
	public void HideBuyForTutorial() {
		for(int i=0;i<equipmentList.Count;i++){
			if(equipmentList[i].weaponType == WeaponType.Gun_Long && equipmentList[i].ID == 121) {
				equipmentList[i].buttonBuy.gameObject.SetActiveRecursively(true);
				equipmentList[i].spriteGem.gameObject.SetActiveRecursively(false);	
				equipmentList[i].spriteGold.gameObject.SetActiveRecursively(false);
				equipmentList[i].labelMoney.gameObject.SetActiveRecursively(false);
				equipmentList[i].labelFree.gameObject.SetActiveRecursively(true);
				WeaponItem = equipmentList[i];
				
			} else {
				equipmentList[i].buttonBuy.gameObject.SetActiveRecursively(false);
			}
		}
	}
	#endregion
}
