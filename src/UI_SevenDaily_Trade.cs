/*
 * Offers a trade when a claimed gun or knife is already owned. It shows the item and its shop
 * price, and trading credits that price in gold or gems in place of the item. Trading then hands
 * the claim back to the window through ClickedTrade, which records it and closes this panel.
 * Closing with the back button records nothing, so the day stays claimable.
 */
using UnityEngine;

public class UI_SevenDaily_Trade : MonoBehaviour
{
	public UIButton buttonBack;
	public UIButton buttonTrade;
	public UISprite sTradeItem;
	public UISprite sPriceType;
	public UILabel lPrice;
	
	private UI_SevenDaily uiSevenDaily;
	
	private int index;
	private BoxDropType rewardType;
	private int rewardId;
	private int price;
	/// <summary>
	/// Starts as Gold. For reward types other than guns and knives, price and priceType keep their
	/// previous values.
	/// </summary>
	private PriceType priceType = PriceType.Gold;
	
	void Start ()
	{
		UIEventListener.Get(buttonBack.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get(buttonTrade.gameObject).onClick = ButtonOnClicked;
	}
	
	public void Show(UI_SevenDaily _uiSevenDaily, int _index, BoxDropType _rewardType, int _rewardId)
	{
		gameObject.SetActiveRecursively(true);
		
		uiSevenDaily = _uiSevenDaily;
		index = _index;
		rewardType = _rewardType;
		rewardId = _rewardId;
		
		UpdateState();
	}
	
	private void UpdateState()
	{
		sTradeItem.spriteName = MyString.GetDailyBounsName(rewardType, rewardId);
		sTradeItem.MakePixelPerfect();
		
		switch (rewardType)
		{
		case BoxDropType.Guns:
			{
				GunOriData gunOriData = GunLoader.GetGunOriData(rewardId);
				// Gold wins whenever a gold price is set; a zero or negative gold price falls back
				// to the gem price.
				if (gunOriData.price_gold > 0) {
					priceType = PriceType.Gold;
					price = gunOriData.price_gold;
				}
				else {
					priceType = PriceType.Gem;
					price = gunOriData.price_gem;
				}
				break;
			}
		case BoxDropType.Knifes:
			{
				KnifeOriData knifeOriData = KnifeLoader.GetKnifeOriData(rewardId);
				if (knifeOriData.price_gold > 0) {
					priceType = PriceType.Gold;
					price = knifeOriData.price_gold;
				}
				else {
					priceType = PriceType.Gem;
					price = knifeOriData.price_gem;
				}
				break;
			}			
		}
		
		switch (priceType)
		{
		case PriceType.Gem:
			sPriceType.spriteName = MyString.CommonGemName;
			break;
		case PriceType.Gold:
			sPriceType.spriteName = MyString.CommonGoldName;
			break;
		}
		
		lPrice.text = price.ToString();
	}
	
	public void Hide()
	{
		gameObject.SetActiveRecursively(false);
		
		UI_Manage.GetInstance().PopInputEscapeLisener(KeyEscapeClicked);
	}
	
	public void EnableButtons()
	{
		buttonBack.isEnabled = true;
		buttonTrade.isEnabled = true;
	}
	
	public void DisableButtons()
	{
		buttonBack.isEnabled = false;
		buttonTrade.isEnabled = false;
	}
	
	public void KeyEscapeClicked()
	{
		if (gameObject.active) {
			ButtonOnClicked(buttonBack.gameObject);	
		}
	}
	
	private void ButtonOnClicked (GameObject button)
	{
		if (button == buttonBack.gameObject)
		{
			AudioController.GetInstance().PlaySound(AudioName.ui_button_close, 1f);
			Hide();
		}
		else if (button == buttonTrade.gameObject)
		{
			AudioController.GetInstance().PlaySound(AudioName.ui_button_normal, 1f);
			
			// Credits the same amount the panel showed as the price.
			switch (priceType)
			{
			case PriceType.Gold:
				GameDataSave.AddGold(price);
				break;
			case PriceType.Gem:
				GameDataSave.AddGem(price);
				break;
			}
			
			UI_Manage.GetInstance().uiCommon.uiBackMoneyBlood.UpdateMoney();
			
			// ClickedTrade records the claim, redraws the day tile and hides this panel.
			uiSevenDaily.ClickedTrade(index, rewardType, rewardId);
		}
	}
}
