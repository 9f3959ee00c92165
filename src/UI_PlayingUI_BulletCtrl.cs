/*
 * Shows the ammo count for the equipped gun, plus a buy panel when reserve bullets run low.
 * CheckBuyBulletHints sets the threshold and icon for each bullet type and shows or hides the
 * panel, and ShowBulletsAdd records which bullet ID the buy button will purchase. One button opens
 * the supplies shop. The other buys a pack directly through BuyBullets, which checks capacity,
 * charges gold or gems and adds the pack to GameDataSave. uiPlaying must be set, because hint
 * checks and money top-ups go through it.
 */
using UnityEngine;

public class UI_PlayingUI_BulletCtrl : MonoBehaviour {
	public UI_PlayingUI uiPlaying;
	public UIButton buttonBulletsAdd;
	public UILabel labelBullets;
	
	public GameObject objectBuyBullets;
	public UIButton buttonBulletsBuy;
	public UILabel labelBuyCost;
	public UISprite spriteMoneyType;
	public UISprite spriteBuyBullet;
	
	public GameObject buyBulletWords;
	
	/// <summary>
	/// Holds the bullet ID captured by ShowBulletsAdd; the buy button purchases whatever it last
	/// held.
	/// </summary>
	int bulletID;
	// Use this for initialization
	void Start () {
		UIEventListener.Get(buttonBulletsAdd.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get(buttonBulletsBuy.gameObject).onClick = ButtonOnClicked;
	}
	
	public void EnableButtons()
	{		
		buttonBulletsAdd.isEnabled = true;
		buttonBulletsBuy.isEnabled = true;
	}
	
	public void DisableButtons()
	{		
		buttonBulletsAdd.isEnabled = false;
		buttonBulletsBuy.isEnabled = false;
	}	
	
	public void Show()
	{
		buyBulletWords.SetActiveRecursively(false);
		MyPlayerRealtimeData myData = MyPlayerLoader.GetMyPlayerRealtimeData();
		SetBulletsActive(myData.gun_kind_ID, myData.isUsingGun);
		
		if(GameCtrl.GetInstance()!= null)
		{
			GameCtrl.GetInstance().myPlayer.UpdateBullets();
		}
	}
	
	void ButtonOnClicked(GameObject button)
	{
		if(button == buttonBulletsAdd.gameObject){
			AudioController.GetInstance().PlaySound(AudioName.ui_button_normal, 1);
			buyBulletWords.SetActiveRecursively(false);
			// Either button marks the buy-bullet hint as seen, so ShowBulletsAdd does not show it
			// again.
			GameDataSave.HasShownBuyBulletTutorial = true;
			
			// On phones flagged as very weak, the shop is not opened and only a not-supported hint
			// appears.
			if(GameSystemSetting.IsVeryBadPhone())
			{	
				UI_Manage.GetInstance().uiCommon.uiWordHints.PlayDisappearAni(MyString.NotSupport);
				return;
			}
			
			UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Shop_Show, new ShopParam(ShopWindow.Supplies, UIWindows.PlayingUI));
			
			// While the tutorial is unplayed, the store click is passed to the game's state
			// machine until the store step is finished. After that, the tutorial words are hidden
			// instead.
			if(!GameDataSave.HasPlayedTutorial && GameCtrl.GetInstance()!= null)
			{
				if(!GameDataSave.TutorialStoreFinshed)
				{
					
					MessageDispatcher.Instance.DispatchMsg(
						-1, 
				                                       GameCtrl.GetInstance().gameCtrlEntity.ID(),
				                                       FSMMessageType.ClickedButtonStore);
				}
				else
				{
					UI_Manage.GetInstance().uiCommon.uiTutorial.HideAllWordsTemp();
				}
			}
		}
		else if (button == buttonBulletsBuy.gameObject) {
			AudioController.GetInstance().PlaySound(AudioName.ui_button_normal, 1);
			buyBulletWords.SetActiveRecursively(false);
			GameDataSave.HasShownBuyBulletTutorial = true;
			BuyBullets(bulletID);
			// Bought bullets can change whether shooting or reloading is possible, so the parent
			// rechecks those buttons.
			uiPlaying.CheckShootAndReloadButton();
		}
	}
	
	public void UpdateGunBullets(int firstNum, int secondNum)
	{
		labelBullets.text = firstNum.ToString() + "/" + secondNum.ToString();
	}

	void BuyBullets(int ID)
	{
		BulletOriData bulletData = BulletLoader.GetBulletOriData(ID);
		switch((BulletType)bulletData.bullet_type)
		{
		// A full reserve for the bullet's type stops the purchase before any money is taken. Types
		// outside the three listed skip this check.
		case BulletType.Rilfe:
			if(GameDataSave.RilfeBullet >= GameDataSave.RilfeBulletMax)
			{
				UI_Manage.GetInstance().uiCommon.uiWordHints.PlayDisappearAni(MyString.PackageIsFull,1.5f);
				return;
			}
			break;
		case BulletType.Shotgun:
			if(GameDataSave.ShotgunBullet >= GameDataSave.ShotgunBulletMax)
			{
				UI_Manage.GetInstance().uiCommon.uiWordHints.PlayDisappearAni(MyString.PackageIsFull,1.5f);
				return;
			}
			break;
		case BulletType.Pistol:
			if(GameDataSave.PistolBullet >= GameDataSave.PistolBulletMax)
			{
				UI_Manage.GetInstance().uiCommon.uiWordHints.PlayDisappearAni(MyString.PackageIsFull,1.5f);
				return;
			}
			break;
		}
		
		// Gold is charged when a gold price is set, else gems. Short funds open the matching
		// top-up, and nothing is bought.
		if(bulletData.price_gold > 0) {
			if (GameDataSave.Gold < bulletData.price_gold)
			{
				uiPlaying.CommonButtonClicked(UICommonButtons.GoldAdd);
				return;
			}
			GameDataSave.AddGold(-bulletData.price_gold);
		}else{
			if (GameDataSave.Gem < bulletData.price_gem) {
				uiPlaying.CommonButtonClicked(UICommonButtons.GemAdd);
				return;
			}
			GameDataSave.AddGem(-bulletData.price_gem);
		}
		
		switch((BulletType)bulletData.bullet_type)
		{
		case BulletType.Rilfe:
			// The pack size is added and then clamped to the cap, so any overflow is lost. With
			// 280 of 300 Rilfe bullets and a pack of 50, the reserve ends at 300.
			GameDataSave.RilfeBullet +=  bulletData.sell_num;
			GameDataSave.RilfeBullet = Mathf.Clamp(GameDataSave.RilfeBullet,0,GameDataSave.RilfeBulletMax);
			break;
		case BulletType.Shotgun:
			GameDataSave.ShotgunBullet +=  bulletData.sell_num;
			GameDataSave.ShotgunBullet = Mathf.Clamp(GameDataSave.ShotgunBullet,0,GameDataSave.ShotgunBulletMax);
			break;
		case BulletType.Pistol:
			GameDataSave.PistolBullet +=  bulletData.sell_num;
			GameDataSave.PistolBullet = Mathf.Clamp(GameDataSave.PistolBullet,0,GameDataSave.PistolBulletMax);
			break;
		}
		
		UI_Manage.GetInstance().uiCommon.uiBackMoneyBlood.UpdateMoney();
		if(GameCtrl.GetInstance()!= null)
		{
			GameCtrl.GetInstance().BuyedBullets();
		}
	}
	
	public void CheckBuyBulletHints(int gunID)
	{
		GunOriData myGunData = GunLoader.GetGunOriData(gunID);
		int currentNum = 0;
		// Unknown types use a threshold of 10; Rilfe warns under 30, Shotgun under 15 and Pistol
		// under 20. With 12 shotgun shells, 12 < 15, so the buy panel appears, but only once the
		// tutorial has been played.
		int lowNum = 10;
		BulletType type = (BulletType)BulletLoader.GetBulletOriData(myGunData.bullet_ID).bullet_type;
		switch(type)
		{	
		case BulletType.Rilfe:
			currentNum = GameDataSave.ReadRilfeBullet();
			spriteBuyBullet.spriteName =MyString.MinBulletsUI[0];
		    lowNum = 30;
			break;
		case BulletType.Shotgun:
			currentNum = GameDataSave.ReadShotgunBullet();
			spriteBuyBullet.spriteName = MyString.MinBulletsUI[2];
		    lowNum = 15;
			break;
		case BulletType.Pistol:
			currentNum = GameDataSave.ReadPistolBullet();
			spriteBuyBullet.spriteName = MyString.MinBulletsUI[1];			
		    lowNum = 20;
			break;
		default:
			break;
		}
		
		if(currentNum < lowNum && GameDataSave.HasPlayedTutorial)
		{
			ShowBulletsAdd(myGunData.bullet_ID);			
		}
		else
		{
			HideBulletsAdd();
		}
	}
	
	public void SetBulletsActive(int ID, bool isGun)
	{
		// Equipping a gun activates the panel and asks the parent to check the buy hint. Switching
		// away hides the panel, but only if it is currently active.
		if(isGun)
		{
			gameObject.SetActiveRecursively(true);
			uiPlaying.CheckBuyBulletHints(ID);
		}
		else if(!isGun && gameObject.active)
		{
			gameObject.SetActiveRecursively(false);
		}
	}
	
	public void ShowBulletsAdd(int ID)
	{
		// Nothing is shown, and bulletID is not updated, while this panel is inactive.
		if(gameObject.active == false)
			return;
		
		objectBuyBullets.SetActiveRecursively(true);
		bulletID = ID;
		BulletOriData bulletData = BulletLoader.GetBulletOriData(ID);
		if(bulletData.price_gold > 0)
		{
			spriteMoneyType.spriteName = MyString.CommonGoldName;
			labelBuyCost.text = bulletData.price_gold.ToString();
		}
		else
		{
			spriteMoneyType.spriteName = MyString.CommonGemName;
		    labelBuyCost.text =  bulletData.price_gem.ToString();
		}
		
		// The hint words appear only after the tutorial, and only until either bullet button has
		// been clicked.
		if(GameDataSave.HasPlayedTutorial && !GameDataSave.HasShownBuyBulletTutorial)
		{
			buyBulletWords.SetActiveRecursively(true);
		}
		else
		{
			buyBulletWords.SetActiveRecursively(false);
		}
		
	}
	
	public void HideBulletsAdd()
	{
		objectBuyBullets.SetActiveRecursively(false);
	}
}
