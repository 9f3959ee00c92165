/*
 * Hosts the twenty-one screen, switching between an entry panel and a playing panel by the
 * requested TwentyOneWindows value. UIToPara carries that value and the window that asked for it.
 * Show freezes time, stores the parameter and routes through SetCurrentWindow, and the back key
 * and Hide follow the same value to reach the right panel. Scoring, state and bet calls are
 * forwarded to the playing panel, while the shared coin and gem bar opens the store in the
 * matching currency.
 */
using UnityEngine;
using Kernel;

public class UIToPara
{
	public TwentyOneWindows showWhich;
	public UIWindows whichCallMe;
	public UIToPara()
	{
		
	}
	public UIToPara(TwentyOneWindows _windows, UIWindows _whichCall)
	{
		showWhich = _windows;
		whichCallMe= _whichCall;
	}
}


public class UI_TwentyOne : MonoInstance<UI_TwentyOne>, UIBase
{
	//标示是否已经Show过
	private bool hasSetScale = false;
	//进入UI
	public UI_TwentyOneEnter uiTwentyOneEnter;
	//射击界面
	public UI_TwentyOnePlaying uiTwentyOneShooting;
	//blackjack动画
	public UI_WordsHintAlpha uiBlackjack;
	//Bust动画
	public UI_WordsHintAlpha uiBust;

	//显示窗口参数
	[HideInInspector]public UIToPara uiPara = new UIToPara();
	//按键是否可用
	private bool buttonEnable = true;

	//--------------------功用函数-------------

	void Update()
	{
		if(!buttonEnable)
			return ;
	}

	//安卓返回键点击回调
	public void KeyEscapeClicked()
	{
		if (gameObject.active)
		{
			// Ready2Enter goes to the entry panel; every other value goes to the playing panel.
			switch (uiPara.showWhich)
			{
				case TwentyOneWindows.Ready2Enter:
					uiTwentyOneEnter.KeyEscapeClicked();
					break;
				default:
					uiTwentyOneShooting.KeyEscapeClicked();
					break;
			}
		}
		
	}
	//显示窗口
	public void SetCurrentWindow(TwentyOneWindows window,UIWindows whichCallMe)
	{
		uiPara.showWhich = window;
		uiPara.whichCallMe = whichCallMe;
		switch (uiPara.showWhich)
		{
			case TwentyOneWindows.Ready2Enter:
				UI_Manage.GetInstance().uiCommon.Show(UICommonType.Coin_Gem, CommonButtonClicked);
				uiTwentyOneEnter.Show(this);
				break;
			default:
				uiTwentyOneShooting.Show(this, uiPara.showWhich);
				break;
		}
	}


	//Show方法
	public void Show(System.Object param)
	{
		//第一次显示，等比
		if (!hasSetScale)
		{
			this.transform.localScale = Vector3.one;
			hasSetScale = true;
		}
		
		GameCtrl.SetTimeScale(0);
		// A param of another type throws here; a null param is stored and then fails when
		// SetCurrentWindow reads its fields.
		uiPara = (UIToPara)param;
		// Deactivating the whole hierarchy and then reactivating only the root resets the children
		// to inactive before SetCurrentWindow shows the requested panel.
		gameObject.SetActiveRecursively(false);
		//默认这里应该是不活跃的，因此省去后面的判断
		gameObject.active = true;
		SetCurrentWindow(uiPara.showWhich, uiPara.whichCallMe);
		UI_Manage.GetInstance().PushInputEscapeLisener(KeyEscapeClicked);
	}
	//Hide方法
	public void Hide(object param)
	{
		// Null and Playing_Bet deactivate the whole window. Ready2Enter hides the entry panel if
		// it is active, otherwise the whole window, and also hides an active playing panel. Other
		// values leave objects as they are, but time scale and the escape listener are restored in
		// every case.
		switch (uiPara.showWhich)
		{
			case TwentyOneWindows.Null:
				gameObject.SetActiveRecursively(false);
				break;
			case TwentyOneWindows.Ready2Enter:
				{
					if (uiTwentyOneEnter.gameObject.active)
					{
						uiTwentyOneEnter.Hide(null);
					}
					else
					{
						gameObject.SetActiveRecursively(false);
					}
					if (uiTwentyOneShooting.gameObject.active)
					{
						uiTwentyOneShooting.Hide();
					}
				}
				break;
			case TwentyOneWindows.Playing_Bet:
				gameObject.SetActiveRecursively(false);
				break;
			default:
				break;
		}
		GameCtrl.SetTimeScale(1);
		UI_Manage.GetInstance().PopInputEscapeLisener(KeyEscapeClicked);
	}
	//开启监听按键功能
	public void EnableButtons()
	{
		buttonEnable = true;
		this.uiTwentyOneEnter.EnableButtons();
		this.uiTwentyOneShooting.EnableButtons();
	}
	//关闭监听按键功能
	public void DisableButtons()
	{
		this.buttonEnable = false;
		this.uiTwentyOneEnter.DisableButtons();
		this.uiTwentyOneShooting.DisableButtons();
	}


	public void CommonButtonClicked(UICommonButtons button)
	{
		switch (button)
		{
			case UICommonButtons.GemAdd:
				// Opens the store in the currency of the tapped add button, with this screen
				// recorded as the caller.
				UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Store_Show, new StoreParam(PriceType.Gem, UIWindows.TwentyOneUI));
				break;
			case UICommonButtons.GoldAdd:
				UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Store_Show, new StoreParam(PriceType.Gold, UIWindows.TwentyOneUI));
				break;
			default:
				break;
		}
	}

	//显示Blackjack
	public void ShowBlackjack()
	{
		this.uiBlackjack.PlayAppearAni(1);
	}
	//显示Bust动画
	public void ShowBust()
	{
		this.uiBust.PlayAppearAni(1);
	}
	//更新分数
	public void UpdateScore(bool Finish)
	{
		this.uiTwentyOneShooting.UpdateScore(Finish);
	}
	//设置状态
	public void SetWindowState(TwentyOneWindowState state)
	{
		// Records this screen itself as the caller in uiPara before forwarding the state.
		uiPara.whichCallMe = UIWindows.TwentyOneUI;
		this.uiTwentyOneShooting.SetWindowState(state);
	}

	//获取下注类型
	public PriceType GetBetType()
	{
		return this.uiTwentyOneShooting.GetBetType();
	}
}
