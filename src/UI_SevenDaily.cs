/*
 * Runs the seven-day reward window. Show freezes game time, hides the trade panel, takes the
 * escape key and asks each day item to lay itself out with its index. While the day-one tutorial
 * is pending, escape is ignored and the day-one claim button gets its own panel until the first
 * claim. A claim reads that day's reward and grants it, or opens the trade panel for a gun or
 * knife already owned. SetReward records the claim only after something was granted or traded.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_SevenDaily : MonoInstance<UI_SevenDaily>, UIBase
{
	public UI_AnimationCtrl uiAnimationCtrl;
	public UI_SevenDaily_Trade uiTrade;
	
	public List<UI_SevenDaily_Item> itemsList;
	public UIButton buttonBack;
	
	private bool hasSetScale = false;
	
	void Start ()
	{
		UIEventListener.Get(buttonBack.gameObject).onClick = ButtonOnClicked;
	}
	
	public void Show(object param)
	{
		Adunion4Unity.Instance.HiddenVideoIcon();
		
		Debug.Log("+++ UI_SevenDaily.Show()");
		if (!hasSetScale) {
			transform.localScale = Vector3.one;
			hasSetScale = true;	
		}
		
		GameCtrl.SetTimeScale(0f);
		
		gameObject.SetActiveRecursively(true);
		uiTrade.Hide();
		
		UI_Manage.GetInstance().PushInputEscapeLisener(KeyEscapeClicked);
		
		EnableButtons();
		
		// Each item gets its list position as its day index, so the list order decides which day a
		// tile shows.
		for (int i = 0; i < itemsList.Count; ++i) {
			itemsList[i].Show(this, i);	
		}
		
		uiAnimationCtrl.Show(UIAnimationType.Alpha_Scale, AnimationInFinished, AnimationOutFinished);
	}
	
	public void AnimationInFinished()
	{
		if (GameDataSave.HasPlayedSevenDailyTutorial) {
			AndroidUnityInteract.showFeatureView(AndroidUnityInteract.FeatureViewPosType.MIDDLE);	
		}
		
		if (!GameDataSave.HasPlayedSevenDailyTutorial && itemsList[0].buttonClaim.gameObject.active) {
			UI_Manage.GetInstance().uiCommon.uiTutorial.SetTutorialShow(TutorialStep.Claim7DailyReward);
			
			// The added UIPanel with depth 23 stays on the day-one claim button until
			// ClickedClaimed removes it after the first claim.
			GameObject objButtonClaim1 = itemsList[0].buttonClaim.gameObject;
			UIPanel uiPanel = objButtonClaim1.AddComponent<UIPanel>();
			uiPanel.depth = 23;
			uiPanel.SetDirty();
			
			gameObject.GetComponent<UIPanel>().SetDirty();


			objButtonClaim1.SetActiveRecursively(false);
			objButtonClaim1.SetActiveRecursively(true);


		}
	}
	
	public void Hide(object param)
	{
		if (Adunion4Unity.needVideoIcon2) {
			Adunion4Unity.Instance.ShowVideoIcon2();
		}
		
		AndroidUnityInteract.hideFeatureView();
		DisableButtons();
		
		GameCtrl.RecoverTimeScale();
		
		UI_Manage.GetInstance().PopInputEscapeLisener(KeyEscapeClicked);
		
		uiAnimationCtrl.Hide(false);
	}
	
	public void AnimationOutFinished()
	{
		gameObject.SetActiveRecursively(false);
		
		// The rate window is requested after every close until the saved flag says it was shown.
		if (!GameDataSave.ShowedRate) {
			UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Rate_Show, null);
		}
	}
	
	public void EnableButtons()
	{
		buttonBack.isEnabled = true;
	}
	
	public void DisableButtons()
	{
		buttonBack.isEnabled = false;
	}
	
	public void KeyEscapeClicked()
	{
		// Until the tutorial is finished, escape does nothing here.
		if (gameObject.active && GameDataSave.HasPlayedSevenDailyTutorial) {
			ButtonOnClicked(buttonBack.gameObject);	
		}
	}
	
	private void ButtonOnClicked (GameObject button)
	{
		
		if (button == buttonBack.gameObject)
		{
			AudioController.GetInstance().PlaySound(AudioName.ui_button_close, 1f);
			UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_SevenDaily_Hide, null);
		}
	}
	
	public void ClickedClaimed(int index, bool isFirst)
	{
		if (!GameDataSave.HasPlayedSevenDailyTutorial) {
			UI_Manage.GetInstance().uiCommon.uiTutorial.SetTutorialShow(TutorialStep.FinishedAll);
			
			// The tutorial ends on the first claim of any kind, including one that opens the trade
			// panel.
			GameDataSave.HasPlayedSevenDailyTutorial = true;
			
			
			GameObject objButtonClaim1 = itemsList[0].buttonClaim.gameObject;
			UIPanel uiPanel = objButtonClaim1.GetComponent<UIPanel>();
			if (uiPanel != null)
			{
				Destroy(uiPanel);
			}
			
			gameObject.GetComponent<UIPanel>().SetDirty();
			
		}
		
		DailyBonusOriData data = DailyBonusLoader.GetDailyBonusOriData(index);
		
		BoxDropType dropType;
		// When isFirst is true the first-cycle reward of this day's bonus data is used; when
		// false, the repeat reward.
		int dropId, dropNum;
		
		if (isFirst) {
			dropType = data.firstType;
			dropId = data.first_id;
			dropNum = data.first_num;
		}
		else {
			dropType = data.secondType;
			dropId = data.second_id;
			dropNum = data.second_num;
		}
		
		// Stays false when the trade panel opens or for any drop type not listed, so no claim is
		// recorded then. ClickedTrade records a traded claim later.
		bool needSetReward = false;
		switch (dropType)
		{
		case BoxDropType.Goods:
			{
				MissionCtrl.AddPlayerGoods(GoodsLoader.GetGoodsOriData(dropId).dropGoodsType, dropNum);
				needSetReward = true;
				break;
			}
		case BoxDropType.Guns:
			{
				if (GunLoader.GetGunRealtimeData(dropId).own) {
					uiTrade.Show(this, index, dropType, dropId);
				}
				else {
					GunLoader.GetGunRealtimeData(dropId).own = true;
					needSetReward = true;
				}
				break;
			}
		case BoxDropType.Knifes:
			{
				if (KnifeLoader.GetKnifeRealtimeData(dropId).own) {
					uiTrade.Show(this, index, dropType, dropId);
				}
				else {
					KnifeLoader.GetKnifeRealtimeData(dropId).own = true;
					needSetReward = true;
				}
				break;
			}
		}
		
		if (needSetReward) {
			SetReward(index);
		}
		
		UI_Manage.GetInstance().uiMainMenuCreator.UpdateSevenBonusPoint();
	}
	
	/// <summary>
	/// rewardType and rewardId are not used; the trade panel has already paid out before this call.
	/// </summary>
	public void ClickedTrade(int index, BoxDropType rewardType, int rewardId)
	{
		SetReward(index);
		uiTrade.Hide();
		UI_Manage.GetInstance().uiMainMenuCreator.UpdateSevenBonusPoint();
	}
	
	private void SetReward(int index)
	{
		// Without server time the claim day is stored as 0, which UI_SevenDaily_Item handles as a
		// special case.
		if (MathfVec.ServeTimeReady()) {
			GameDataSave.DailuBonusRewardDay = MathfVec.GetServeDayTime();
		}
		else {
			GameDataSave.DailuBonusRewardDay = 0;
		}
		
		// The claim count keeps growing past 7, and the cycle day is derived from it. Example: 9
		// claims gives (9 - 1) % 7 + 1 = 2 for the analytics event.
		++GameDataSave.DailuBonusHasRewardDays;
		
		if (GameDataSave.DailuBonusHasRewardDays == 1){
			AndroidUnityInteract.FlurryTouched(AndroidUnityInteract.FlurryType.guide_18_claim_daily_bonus, 1);
		}
		
		AndroidUnityInteract.FlurryTouched(
			AndroidUnityInteract.FlurryType.daily_bonus , 
			(GameDataSave.DailuBonusHasRewardDays - 1) % 7 + 1);
		
		// Only the claimed tile is redrawn; the other tiles keep their layout until the next Show.
		itemsList[index].UpdateState();
	}
	
}
