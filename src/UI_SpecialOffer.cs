/*
 * Drives the limited-time offer window. Each Show rebuilds one scrollable card per offer that is
 * still buyable. A timer polled in Update keeps the cost label, the countdown and the arrow
 * buttons in step with whichever card uiCenterOnChild has centered. Offer data comes from
 * LimitedOfferLoader as a static definition plus per-offer purchase state and start time. curID
 * remembers the offer shown last, and the buy button bills that offer. Hide marks the window as
 * seen, which keeps the tutorial object off on later opens and makes ScrollToFirstItem center a
 * random card.
 */
using Common.ResEvent;
using Kernel;
using UnityEngine;

public class UI_SpecialOffer : MonoInstance<UI_SpecialOffer>, UIBase
{
	//标示是否已经Show过
	private bool hasSetScale = false;

	public UI_AnimationCtrl uiAnimationCtrl;

	public UIButton buttonBack;
	public UIButton buttonBuy;
	public UIButton buttonLeft;
	public UIButton buttonRight;

	public UILabel labelCost,labelTimeLeft;

	public GameObject specialOfferItemPrefab;

	public UICenterOnChild uiCenterOnChild;

	public UIGrid uiGrid;

	public UIScrollView uiScrollView;

	public UIPanel scrollViewPanel;

	private int CurShowIndex = 0;

	public GameObject objectForTutorial;

	/// <summary>
	/// Cards currently under the grid, in creation order; the arrow buttons and the edge checks in
	/// Update step through these indices.
	/// </summary>
	private System.Collections.Generic.List<UI_SpecialOffer_Item> specialOfferList = new System.Collections.Generic.List<UI_SpecialOffer_Item>();
	/// <summary>
	/// Throttles the refresh in Update; Show sets its period to 0.1 s, so the countdown and arrows
	/// refresh about ten times a second rather than every frame.
	/// </summary>
	private FlexibleRealTimeRegulator m_tTimeRegulator = new FlexibleRealTimeRegulator();

	private void Start()
	{
		//注册按键监听回调
		UIEventListener.Get(this.buttonBack.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get(this.buttonBuy.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get(this.buttonLeft.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get(this.buttonRight.gameObject).onClick = ButtonOnClicked;
	}

	public void Show(object param)
	{
		//第一次显示，等比
		if (!hasSetScale)
		{
			this.transform.localScale = Vector3.one;
			hasSetScale = true;
		}

		gameObject.SetActiveRecursively(true);

		// Lets the back key close this window; Hide pops the same delegate, so Show and Hide must
		// stay paired.
		UI_Manage.GetInstance().PushInputEscapeLisener(KeyEscapeClicked);
		CreatItem();
		// CheckTutorial reads specialOfferList, so it must run after CreatItem has filled it.
		CheckTutorial();
		this.m_tTimeRegulator.ResetPeriodTime(0.1f);
		uiAnimationCtrl.Show(UIAnimationType.Alpha_Scale,null,AnimationOutFinished);
	}

	/// <summary>
	/// Rebuilds the cards from offers that are unbought and still within their time window. If none
	/// qualify, it falls back to the first unbought offer even if it has expired. With no unbought
	/// offer at all, no card is made and the buy and arrow buttons are hidden.
	/// </summary>
	public void CreatItem()
	{
		for (int i = 0; i < specialOfferList.Count; i++)
		{
			// DestroyImmediate rather than Destroy, so the old cards are already gone when
			// uiGrid.Reposition lays out children below.
			GameObject.DestroyImmediate(specialOfferList[i].gameObject);
		}
		this.specialOfferList.Clear();
		System.Collections.Generic.List<int> wantToCreat = new System.Collections.Generic.List<int>();
		System.Collections.Generic.List<int> allLimitedOffer= LimitedOfferLoader.GetLimitedOfferKindIDs();
		for(int i = 0;i < allLimitedOffer.Count;i++)
		{
			LimitedOfferOriData ori = LimitedOfferLoader.GetLimitedOfferOriDataID(allLimitedOffer[i]);
			LimitedOfferRealtimeData rela = LimitedOfferLoader.GetLimitedOfferRealtimeData(allLimitedOffer[i]);
			// Elapsed seconds are now minus the start time; with time 3600, an offer started 3000
			// s ago qualifies and one started 3700 s ago does not, while exactly 3600 still
			// counts.
			if(!rela.Buyed && (MathfVec.GetNativeSeconds() - rela.StartTime) <= ori.time)
			{
				wantToCreat.Add(allLimitedOffer[i]);
			}
		}
		if(wantToCreat.Count <= 0)
		{
			for(int i = 0;i < allLimitedOffer.Count;i++)
			{
				LimitedOfferRealtimeData rela = LimitedOfferLoader.GetLimitedOfferRealtimeData(allLimitedOffer[i]);
				if(!rela.Buyed)
				{
					wantToCreat.Add(allLimitedOffer[i]);
					// Only one fallback offer is taken, the first unbought one in loader order.
					break;
				}
			}
		}
		for (int i = 0; i < wantToCreat.Count; i++)
		{
			GameObject item = MonoBehaviour.Instantiate(specialOfferItemPrefab) as GameObject;
			UI_SpecialOffer_Item script = item.GetComponent<UI_SpecialOffer_Item>();
			script.Show(wantToCreat[i]);
			specialOfferList.Add(script);
			// Parenting and then resetting local position and scale puts the card in the grid's
			// space before Reposition arranges it.
			item.transform.parent = uiGrid.transform;
			item.transform.localPosition = Vector3.zero;
			item.transform.localScale = Vector3.one;
		}

		if (wantToCreat.Count > 0)
		{
			// Fills cost and countdown for the first card at once instead of waiting for the first
			// timer tick.
			UpdateState(wantToCreat[0]);
		}
		else
		{
			buttonBuy.gameObject.SetActiveRecursively(false);
			buttonLeft.gameObject.SetActiveRecursively(false);
			buttonRight.gameObject.SetActiveRecursively(false);
		}
		uiGrid.Reposition();
		uiScrollView.ResetPosition();
		// The coroutine waits a frame before centering, after the layout calls above.
		StartCoroutine(ScrollToFirstItem());
	}

	void Update()
	{
		// On each tick, finds the centered card, shows its offer and hides any arrow that would
		// step past an end. With 3 cards and index 2 centered, only the right arrow hides; a
		// single card hides both arrows. Centering the last card, or the only one, also hides the
		// tutorial object.
		if(m_tTimeRegulator.IsTimeEnd())
		{
			m_tTimeRegulator.ReEnableRegulator();
			if (specialOfferList.Count <= 0)
				return;
			for (int i = 0; i < specialOfferList.Count; i++)
			{
				if (specialOfferList[i].gameObject == uiCenterOnChild.centeredObject)
				{
					UpdateState(specialOfferList[i].ID);
					buttonLeft.gameObject.SetActiveRecursively(true);
					buttonRight.gameObject.SetActiveRecursively(true);
					if (i == 0)
					{
						buttonLeft.gameObject.SetActiveRecursively(false);
						if (specialOfferList.Count == 1)
						{
							buttonRight.gameObject.SetActiveRecursively(false);
							if (objectForTutorial.active)
							{
								objectForTutorial.SetActiveRecursively(false);
							}
						}
					}
					else if (i == specialOfferList.Count - 1)
					{
						buttonRight.gameObject.SetActiveRecursively(false);
						if (objectForTutorial.active)
						{
							objectForTutorial.SetActiveRecursively(false);
						}
						if (specialOfferList.Count == 1)
						{
							buttonLeft.gameObject.SetActiveRecursively(false);
						}
					}
					break;
				}
			}
		}
	}

	/// <summary>
	/// Refreshes the offer shown last, for example through UI_SpecialOffer_Creator.UpdateState;
	/// does nothing while the window is inactive.
	/// </summary>
	public void UpdateState()
	{
		if (!gameObject.active)
		{
			return;
		}
		UpdateState(this.curID);
	}
	/// <summary>
	/// -1 until an offer has been shown; the buy button does nothing while it is negative, and the
	/// cost label is rewritten only when the requested ID differs from this.
	/// </summary>
	private int curID = -1;
	private void UpdateState(int ID)
	{
		// Unknown IDs leave the labels and curID untouched.
		if(!LimitedOfferLoader.GetLimitedOfferKindIDs().Contains(ID))
			return ;
		LimitedOfferOriData ori = LimitedOfferLoader.GetLimitedOfferOriDataID(ID);
		LimitedOfferRealtimeData rela = LimitedOfferLoader.GetLimitedOfferRealtimeData(ID);
		if (rela.Buyed)
		{
			buttonBuy.gameObject.SetActiveRecursively(false);
			//已经购买
			labelTimeLeft.text = "00:00:00";
		}
		else
		{
			if (!buttonBuy.gameObject.active)
			{
				buttonBuy.gameObject.SetActiveRecursively(true);
			}
			//还未购买
			if (curID != ID)
			{
				labelCost.text = "$" + ori.price.ToString("#0.00");
			}
			
			// Seconds left are duration minus elapsed; with time 7200 and a start 3000 s ago this
			// gives 4200.
			long remainTime = ori.time - (MathfVec.GetNativeSeconds() - rela.StartTime);
			if (remainTime <= 0)
			{
				labelTimeLeft.text = "00:00:00";
				// An expired, unbought offer still becomes current and keeps its buy button
				// active.
				curID = ID;
				return ;
			}

			// 4200 splits into 1 h, 10 min and 0 s and prints as 01:10:00; hours are not wrapped
			// at 24, so 100 h prints as 100.
			long hour = remainTime / 3600;
			long minute = (remainTime % 3600) / 60;
			long seconds = remainTime % 60;

			string str = string.Empty;
			if (hour < 10)
			{
				str = "0" + hour.ToString();
			}
			else
			{
				str = hour.ToString();
			}
			str += ":";
			if (minute < 10)
			{
				str = str + "0" + minute.ToString();
			}
			else
			{
				str += minute.ToString();
			}
			str += ":";
			if (seconds < 10)
			{
				str = str + "0" + seconds.ToString();
			}
			else
			{
				str += seconds.ToString();
			}

			labelTimeLeft.text = str;
		}
		curID = ID;
	}

	/// <summary>
	/// Waits one frame, then resets the scroll view and recenters. Once the window has been closed
	/// before, it centers a random card instead. Random.Range with int bounds excludes the upper
	/// bound, and with an empty list the range check fails, so only the reset runs.
	/// </summary>
	private System.Collections.IEnumerator ScrollToFirstItem()
	{
		yield return null;
		if (GameDataSave.HasClickedSpecialOffer)
		{
			int randomIndex = Random.Range(0, specialOfferList.Count);
			if (randomIndex >= 0 && randomIndex < specialOfferList.Count)
			{
				uiScrollView.ResetPosition();
				uiCenterOnChild.Recenter();
				uiCenterOnChild.CenterOn(specialOfferList[randomIndex].transform);
			}
			else
			{
				uiScrollView.ResetPosition();
				uiCenterOnChild.Recenter();
			}
		}
		else
		{
			uiScrollView.ResetPosition();
			uiCenterOnChild.Recenter();
		}
	}
	
	public void Hide(object param)
	{
		// Set before CheckSpecialOffer is called, so that call already sees the window as seen.
		GameDataSave.HasClickedSpecialOffer = true;
		UI_Manage.GetInstance().uiMainMenuCreator.CheckSpecialOffer();
		UI_Manage.GetInstance().PopInputEscapeLisener(KeyEscapeClicked);
		// The window is deactivated later by AnimationOutFinished, which Show passed to
		// uiAnimationCtrl.Show.
		uiAnimationCtrl.Hide(false);
	}

	public void AnimationOutFinished()
	{
		gameObject.SetActiveRecursively(false);
	}

	//开启监听按键功能
	public void EnableButtons()
	{
		this.buttonBack.isEnabled = true;
		this.buttonBuy.isEnabled = true;
		this.buttonLeft.isEnabled = true;
		this.buttonRight.isEnabled = true;
	}

	//关闭监听按键功能
	public void DisableButtons()
	{
		this.buttonBack.isEnabled = false;
		this.buttonBuy.isEnabled = false;
		this.buttonLeft.isEnabled = false;
		this.buttonRight.isEnabled = false;
	}

	//安卓返回键点击回调
	public void KeyEscapeClicked()
	{
		// Ignored while the window is inactive.
		if (gameObject.active)
		{
			ButtonOnClicked(buttonBack.gameObject);
		}

	}

	//按键监听回调
	private void ButtonOnClicked(GameObject button)
	{
		if (button == this.buttonBack.gameObject)
		{
			AudioController.GetInstance().PlaySound(AudioName.ui_button_close);
			UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_SpecialOffer_Hide, null); 
		}
		else if (button == this.buttonBuy.gameObject)
		{
			if(curID >= 0)
			{
				AndroidUnityInteract.FlurryTouched(AndroidUnityInteract.FlurryType.LTO_buy,curID);
				AudioController.GetInstance().PlaySound(AudioName.ui_button_normal);
				// Bills the offer ID plus 12, so offer 1 is billed as 13; the UpdateState call
				// right after hides the buy button if the offer is by then marked bought.
				BillingManager.instance.callBilling(curID + 12);
				UpdateState(curID);
			}
		}
		else if (button == this.buttonLeft.gameObject)
		{
			AudioController.GetInstance().PlaySound(AudioName.ui_button_normal);
			// Steps to the card before the centered one; on the first card nothing moves.
			for (int i = 0; i < specialOfferList.Count; i++)
			{
				if (specialOfferList[i].gameObject == uiCenterOnChild.centeredObject)
				{
					if (i > 0)
					{
						uiCenterOnChild.CenterOn(specialOfferList[i - 1].transform);
					}
					break;
				}
			}
		}
		else if (button == this.buttonRight.gameObject)
		{
			AudioController.GetInstance().PlaySound(AudioName.ui_button_normal);
			// Steps to the card after the centered one; on the last card nothing moves.
			for (int i = 0; i < specialOfferList.Count; i++)
			{
				if (specialOfferList[i].gameObject == uiCenterOnChild.centeredObject)
				{
					if (i < specialOfferList.Count - 1)
					{
						uiCenterOnChild.CenterOn(specialOfferList[i + 1].transform);
					}
					break;
				}
			}
		}
	}

	/// <summary>
	/// Shows the tutorial object only before the window has ever been closed and only with at least
	/// two cards; Update hides it again once the last card is centered.
	/// </summary>
	private void CheckTutorial()
	{
        objectForTutorial.SetActiveRecursively(false);
		if (GameDataSave.HasClickedSpecialOffer)
		{
			objectForTutorial.SetActiveRecursively(false);
		}
		else if (specialOfferList.Count >= 2 && CurShowIndex < specialOfferList.Count - 1)
		{
			objectForTutorial.SetActiveRecursively(true);
		}
	}
}
