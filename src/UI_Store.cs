/*
 * Shows the currency store with game time frozen, listing packs in either gems or gold. StoreParam
 * carries the currency and the calling window. Show gives each item its index, switches the title
 * and item contents only when the currency changes, and pauses time; Hide restores time and a
 * video icon. Item clicks come back through BuyClicked, which turns the item index into a billing
 * ID.
 */
using System.Collections.Generic;
using Kernel;
using UnityEngine;

public struct StoreParam
{
	public PriceType window;
	public UIWindows whichCall;
	public StoreParam(PriceType win,UIWindows which)
	{
		window = win;
		whichCall = which;
	}
}
public class UI_Store : MonoInstance<UI_Store>, UIBase
{
	//标示是否已经Show过
	private bool hasSetScale = false;
	public UI_AnimationCtrl uiAnimationCtrl;

	public List<UI_Store_Item> storeItems;

	public UIButton buttonBack;

    public UILabel labelName;

    /// <summary>
    /// Nullable, so the first Show always differs and fills the list; later opens in the same
    /// currency skip SetStoreList.
    /// </summary>
    private PriceType? currentPriceType;
	//在累计奖励，转盘，商店 - > 来自哪个窗口
	private UIWindows whichCallStore;
	void Start()
	{
		UIEventListener.Get(buttonBack.gameObject).onClick = ButtonOnClicked;
	}

	public void Show(object param)
	{
		Adunion4Unity.Instance.HiddenVideoIcon();
		GameCtrl.SetTimeScale(0);
		//第一次显示，等比
		if (!hasSetScale)
		{
			this.transform.localScale = Vector3.one;
			hasSetScale = true;
		}
		this.gameObject.SetActive(true);
		
		for (int i = 0; i < storeItems.Count; i++)
		{
			storeItems[i].Init(this, i);
		}
		// Unboxing throws unless param is a boxed StoreParam, null included.
		StoreParam sp = (StoreParam)param;
		SetPriceType(sp.window);
		whichCallStore = sp.whichCall;
		EnableButtons();
		UI_Manage.GetInstance().PushInputEscapeLisener(KeyEscapeClicked);
		this.uiAnimationCtrl.Show(UIAnimationType.Alpha_Scale, null, this.AnimationOutFinished);
	}

	public void Hide(object param)
	{
        // Only one of the two icons is restored; the first wins when both flags are set.
        if(Adunion4Unity.needVideoIcon)
            Adunion4Unity.Instance.ShowVideoIcon();
        else if(Adunion4Unity.needVideoIcon2)
        {
            Adunion4Unity.Instance.ShowVideoIcon2();
        }
		DisableButtons();
		GameCtrl.RecoverTimeScale();
		UI_Manage.GetInstance().PopInputEscapeLisener(KeyEscapeClicked);
		this.uiAnimationCtrl.Hide(false);
	}

	public void AnimationOutFinished()
	{
		this.gameObject.SetActive(false);
	}

	//开启监听按键功能
	public void EnableButtons()
	{
		this.buttonBack.isEnabled = true;
	}

	//关闭监听按键功能
	public void DisableButtons()
	{
		this.buttonBack.isEnabled = false;
	}

	//安卓返回键点击回调
	public void KeyEscapeClicked()
	{
		if (this.buttonBack.gameObject.active)
		{
			ButtonOnClicked(this.buttonBack.gameObject);
		}
		
	}

	//按键监听回调
	private void ButtonOnClicked(GameObject button)
	{
		//跳转到主相关
		if (button == this.buttonBack.gameObject)
		{
			AudioController.GetInstance().PlaySound(AudioName.ui_button_close);
			UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Store_Hide, null);
		}
	}

	/// <summary>
	/// Gem items bill index plus 6 and gold items the index itself; for example, gem item 2 bills
	/// 8. A null currentPriceType matches no case and bills the raw index.
	/// </summary>
	public void BuyClicked(int index)
	{
		switch (currentPriceType)
		{
			case PriceType.Gem:
				index = index + 6;
				break;
			case PriceType.Gold:
				break;
		}
		BillingManager.instance.callBilling(index);
		AudioController.GetInstance().PlaySound(AudioName.ui_button_normal);
	}

	private void SetPriceType(PriceType window)
	{
		if (window == currentPriceType)
		{
			return;
		}
		this.SetStoreList(window);
		switch (window)
		{
			case PriceType.Gem:
				labelName.text = "DIAMONDS";
				break;
			case PriceType.Gold:
				labelName.text = "GOLDS";
				break;
			default:
				break;
		}
		currentPriceType = window;
	}

	private void SetStoreList(PriceType window)
	{
		for (int i = 0; i < storeItems.Count; i++)
		{
			storeItems[i].UpdateSprite(window, i);
		}
	}
}
