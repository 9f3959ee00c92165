/*
 * Opens the special offer panel from the shop, browses with left and right, buys, then sets every
 * offer's saved start time to "0" and reopens. With live offers the grid holds 3 rows, the left
 * tap is logged as ignored, and buying bills product 13 for the shown $2.99 offer. Once all offers
 * have expired, one row remains with its timer at 00:00:00, buying bills product 12, and the main
 * menu's offer button hides.
 */
using UnityEngine;
using Xunit;

public class SpecialOfferTests : GameFixture
{
	[Fact]
	public void ListsLiveOffersBrowsesBillsTheShownOneAndFallsBackWhenExpired()
	{
		Run("msg UMM_SpecialOffer_Show Shop", "tap UI_SpecialOffer/buttonLeft", "tap UI_SpecialOffer/buttonRight", "tap UI_SpecialOffer/buttonBuy");
		Assert.Equal(3, Find("uiScrollView/uiGrid").transform.childCount);
		Assert.Contains("buttonLeft ignored", log);
		Assert.Equal("$2.99", Find<UILabel>("UI_SpecialOffer/labelCost").text);
		Assert.Contains("[billing] product 13 requested", log);

		Run("back");
		Assert.True(GameDataSave.HasClickedSpecialOffer);
		Assert.True(Find("uiMainMenuCreator/buttonSpecialOffer").active);

		// Every offer expired: the first unbought one is shown alone and its buy bills it.
		for (int id = 0; id < 3; ++id)
		{
			PlayerPrefs.SetString("LimitedOffer_" + id + "_StartTime", "0");
		}
		Run("msg UMM_SpecialOffer_Show Shop", "tap UI_SpecialOffer/buttonBuy", "back");
		Assert.Equal(1, Find("uiScrollView/uiGrid").transform.childCount);
		Assert.Equal("00:00:00", Find<UILabel>("UI_SpecialOffer/labelTimeLeft").text);
		Assert.Contains("[billing] product 12 requested", log);
		Assert.False(Find("uiMainMenuCreator/buttonSpecialOffer").active);
	}
}
