/*
 * Shows one day tile of the seven-day bonus. UpdateState works out the tile's state from the saved
 * last-claim day, the saved claim count and today's server day. It then shows that day's first or
 * repeat reward together with a claim button, a rewarded mark or neither. A click on the claim
 * button reports this tile's index to the window, which records the claim and calls UpdateState
 * again.
 */
using UnityEngine;

public class UI_SevenDaily_Item : MonoBehaviour
{
	public UIButton buttonClaim;
	public UILabel labelDay;
	public UILabel labelNum;
	public UISprite spriteItem;
	public GameObject Rewarded;
	
	private UI_SevenDaily uiSevenDaily;
	
	private int index;
	
	/// <summary>
	/// The First states use the first-week rewards. The Second states use the repeat rewards
	/// offered once seven claims have been made.
	/// </summary>
	private enum DailyBonusState
	{
		NotClaim_First,
		CanClaim_First,
		Claimed_First,
		NotClaim_Second,
		CanClaim_Second,
		Claimed_Second,
	}
	
	private 	DailyBonusState daliyState;
	
	void Start ()
	{
		UIEventListener.Get(buttonClaim.gameObject).onClick = ButtonOnClicked;
	}
	
	public void Show(UI_SevenDaily _uiSevenDaily, int _index)
	{
		uiSevenDaily = _uiSevenDaily;
		index = _index;
		
		gameObject.SetActiveRecursively(true);
		
		UpdateState();
	}
	
	public void UpdateState()
	{
		int nowDay = 0;
		
		// Without server time nowDay is 0, so a later claim stored offline (day 0) reads as today's
		// while still offline, and as an earlier day once a real day is known.
		if (MathfVec.ServeTimeReady()) {
			nowDay = MathfVec.GetServeDayTime();
		}
		else {
			nowDay = 0;
		}
		
		// A negative stored day is handled as no claim yet, so only day one can be claimed.
		if (GameDataSave.DailuBonusRewardDay < 0)
		{
			if (index == 0) {
				daliyState = DailyBonusState.CanClaim_First;
			}
			else {
				daliyState = DailyBonusState.NotClaim_First;
			}
		}
		// A first claim made offline leaves day two claimable. Later offline claims go by the
		// claim count like any other stored day.
		else if (GameDataSave.DailuBonusRewardDay == 0 && GameDataSave.DailuBonusHasRewardDays == 1)
		{
			if (index == 0) {
				daliyState = DailyBonusState.Claimed_First;
			}
			else if (index == 1) {
				daliyState = DailyBonusState.CanClaim_First;
			}
			else {
				daliyState = DailyBonusState.NotClaim_First;
			}
		}
		else if (GameDataSave.DailuBonusRewardDay == nowDay)
		{
			// This branch handles a claim already made today: tiles up to the last claimed one
			// show as claimed, and none can be claimed. Example: 10 claims gives oldIndex 9 % 7 =
			// 2, so days 1 to 3 show the repeat reward as claimed.
			int oldIndex = (GameDataSave.DailuBonusHasRewardDays - 1) % 7;
			
			// With exactly 7 claims oldIndex is 6, and the first-week rewards still show, all as
			// claimed.
			if (GameDataSave.DailuBonusHasRewardDays > 7) {
				if (index <= oldIndex) {
					daliyState = DailyBonusState.Claimed_Second;
				}
				else {
					daliyState = DailyBonusState.NotClaim_Second;
				}
			}
			else {
				if (index <= oldIndex) {
					daliyState = DailyBonusState.Claimed_First;
				}
				else {
					daliyState = DailyBonusState.NotClaim_First;
				}
			}
		}
		else
		{
			// From 7 claims on, the repeat rewards apply. For example 7 claims gives loopIndex 0,
			// so day one is claimable.
			if (GameDataSave.DailuBonusHasRewardDays >= 7) {
				// Example: 10 claims gives loopIndex 3, so days 1 to 3 show as claimed and day 4
				// can be claimed.
				int loopIndex = GameDataSave.DailuBonusHasRewardDays % 7;
				
				if (index < loopIndex) {
					daliyState = DailyBonusState.Claimed_Second;
				}
				else if (index == loopIndex) {
					daliyState = DailyBonusState.CanClaim_Second;
				}
				else {
					daliyState = DailyBonusState.NotClaim_Second;
				}
			}
			else {
				// Any stored day other than today lets the next tile be claimed; the gap in days
				// is not checked. Example: 3 claims gives oldIndex 2, so days 1 to 3 are claimed
				// and day 4 can be claimed.
				int oldIndex = (GameDataSave.DailuBonusHasRewardDays - 1) % 7;
				
				if (index <= oldIndex) {
					daliyState = DailyBonusState.Claimed_First;
				}
				else if (index == oldIndex + 1) {
					daliyState = DailyBonusState.CanClaim_First;
				}
				else {
					daliyState = DailyBonusState.NotClaim_First;
				}
			}
		}
		
		DailyBonusOriData data = DailyBonusLoader.GetDailyBonusOriData(index);
		
		labelDay.text = "DAY " + (index + 1).ToString();
		// The claim button and the rewarded mark are both hidden first, so each state turns on at
		// most one of them.
		buttonClaim.gameObject.SetActiveRecursively(false);
		Rewarded.SetActiveRecursively(false);
		switch (daliyState)
		{
		case DailyBonusState.Claimed_First:
			spriteItem.spriteName = MyString.GetDailyBounsName(data.firstType, data.first_id);
			labelNum.text = MyString.GetDailyBounsNum(data.firstType, data.first_id, data.first_num);
			Rewarded.SetActiveRecursively (true);
			break;
			
		case DailyBonusState.Claimed_Second:
			spriteItem.spriteName = MyString.GetDailyBounsName(data.secondType, data.second_id);
			labelNum.text = MyString.GetDailyBounsNum(data.secondType, data.second_id, data.second_num);
			Rewarded.SetActiveRecursively (true);
			break;
			
		case DailyBonusState.CanClaim_First:
			spriteItem.spriteName = MyString.GetDailyBounsName(data.firstType, data.first_id);
			labelNum.text = MyString.GetDailyBounsNum(data.firstType, data.first_id, data.first_num);
			buttonClaim.gameObject.SetActiveRecursively(true);
			break;
			
		case DailyBonusState.CanClaim_Second:
			spriteItem.spriteName = MyString.GetDailyBounsName(data.secondType, data.second_id);
			labelNum.text = MyString.GetDailyBounsNum(data.secondType, data.second_id, data.second_num);
			buttonClaim.gameObject.SetActiveRecursively(true);
			break;
			
		case DailyBonusState.NotClaim_First:
			spriteItem.spriteName = MyString.GetDailyBounsName(data.firstType, data.first_id);
			labelNum.text = MyString.GetDailyBounsNum(data.firstType, data.first_id, data.first_num);
			break;
			
		case DailyBonusState.NotClaim_Second:
			spriteItem.spriteName = MyString.GetDailyBounsName(data.secondType, data.second_id);
			labelNum.text = MyString.GetDailyBounsNum(data.secondType, data.second_id, data.second_num);
			break;
		}
		
		// Sizes the sprite to match the image just chosen.
		spriteItem.MakePixelPerfect();
	}
	
	public void Hide(object param)
	{
		gameObject.SetActiveRecursively(false);
	}
	
	public void EnableButtons()
	{
		buttonClaim.isEnabled = true;
	}
	
	public void DisableButtons()
	{
		buttonClaim.isEnabled = false;
	}
	
	private void ButtonOnClicked (GameObject button)
	{
		if (button == buttonClaim.gameObject)
		{
			AudioController.GetInstance().PlaySound(AudioName.ui_button_normal, 1f);
			
			// The button shows only in the two claimable states, so false here means the repeat
			// reward.
			uiSevenDaily.ClickedClaimed(index, daliyState == DailyBonusState.CanClaim_First);
		}
	}
}
