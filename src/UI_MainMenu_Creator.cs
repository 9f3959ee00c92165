using UnityEngine;

/// <summary>
/// What the main menu shows of the seven-day bonus and the special offer; the main-menu window
/// itself is not in this code base.
/// </summary>
public class UI_MainMenu_Creator : MonoBehaviour
{
	// Marker on the seven-day bonus button, shown while a day can be claimed.
	public UISprite spriteSevenBonusPoint;
	// Opens the special offer; shown while an offer is live.
	public UIButton buttonSpecialOffer;

	/// <summary>
	/// The offer button shows by the rule the offer window lists offers by.
	/// </summary>
	public void CheckSpecialOffer()
	{
		buttonSpecialOffer.gameObject.SetActiveRecursively(LimitedOfferLoader.CanShowSpecialOffer());
	}

	/// <summary>
	/// A day can be claimed, as UI_SevenDaily_Item.UpdateState tells, unless the stored day is
	/// today's server day (0 offline); after a first claim made offline, day two still can.
	/// </summary>
	public void UpdateSevenBonusPoint()
	{
		int nowDay = MathfVec.ServeTimeReady() ? MathfVec.GetServeDayTime() : 0;
		spriteSevenBonusPoint.gameObject.SetActiveRecursively((GameDataSave.DailuBonusRewardDay == 0 && GameDataSave.DailuBonusHasRewardDays == 1) || GameDataSave.DailuBonusRewardDay != nowDay);
	}
}
