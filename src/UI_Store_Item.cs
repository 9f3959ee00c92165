/*
 * One store pack: it shows the icon, price and amount for its list position in the chosen currency
 * and reports buy clicks to its UI_Store by that position. Init must run before any click, because
 * ButtonOnClicked uses the stored parent and index.
 */
using Common.ResEvent;
using Kernel;
using UnityEngine;

public class UI_Store_Item : MonoBehaviour
{

	public UIButton buttonBuy;

	public UISprite spriteMoney;

	public UILabel labelMoney;

	public UILabel labelCoin;

	public UISprite spriteAdFree;

	private UI_Store uiStore;

	private int index;

	public void Init(UI_Store uiParent, int _index)
	{
		uiStore = uiParent;
		this.index = _index;
	}

	void Start()
	{
		UIEventListener.Get(buttonBuy.gameObject).onClick = ButtonOnClicked;
	}

	public void EnableButtons()
	{
		this.buttonBuy.enabled = true;
	}
	//关闭监听按键功能
	public void DisableButtons()
	{
		this.buttonBuy.enabled = false;
	}

	//按键监听回调
	private void ButtonOnClicked(GameObject button)
	{
		if (button == this.buttonBuy.gameObject)
		{
			uiStore.BuyClicked(index);
		}
	}

    /// <summary>
    /// Reads the MyString gem or gold tables at index, so each table needs at least as many entries
    /// as the store has items. The parameter shadows the index field; UI_Store passes the same list
    /// position to both. MakePixelPerfect after the sprite swap sizes the icon to the new sprite.
    /// </summary>
    public void UpdateSprite(PriceType window, int index)
    {
        switch (window)
        {
            case PriceType.Gem:
                {
                    this.spriteMoney.spriteName = MyString.StoreGemListName[index];
                    this.labelMoney.text = "$" + MyString.StoreGemCost[index];
                    this.spriteMoney.MakePixelPerfect();
                    this.labelCoin.text = MyString.StoreGemGet[index].ToString();
				}
                break;
            case PriceType.Gold:
                {
                    this.spriteMoney.spriteName = MyString.StoreGoldListName[index];
                    this.labelMoney.text = "$" + MyString.StoreGoldCost[index];
                    this.spriteMoney.MakePixelPerfect();
                    this.labelCoin.text = MyString.StoreGoldGet[index].ToString();
				}
                break;
        }

    }
}
