/*
 * Opens the store for gems from the map and for gold from the shop, checks one pack's sprite,
 * price and amount, and taps buy once in each. The two buys log billing requests for products 7
 * and 5, yet gold stays at 500 and gems at 20. The back button then hides the store and sets the
 * time scale back to 1.
 */
using UnityEngine;
using Xunit;

public class StoreTests : GameFixture
{
	[Fact]
	public void ListsPacksOfEitherCurrencyBillsUnpaidAndBackRestoresTime()
	{
		Run("msg UMM_Store_Show StoreParam(Gem,UIMap)");
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal("DIAMONDS", Find<UILabel>("UI_Store/labelName").text);
		Assert.Equal("Store_Gem2", Find<UISprite>("storeItems1/spriteMoney").spriteName);
		Assert.Equal("$1.99", Find<UILabel>("storeItems1/labelMoney").text);
		Assert.Equal("45", Find<UILabel>("storeItems1/labelCoin").text);

		Run("tap storeItems1/buttonBuy", "back", "msg UMM_Store_Show StoreParam(Gold,Shop)", "tap storeItems5/buttonBuy");
		Assert.Contains("[billing] product 7 requested", log);
		Assert.Contains("[billing] product 5 requested", log);
		Assert.Equal("GOLDS", Find<UILabel>("UI_Store/labelName").text);
		Assert.Equal("75000", Find<UILabel>("storeItems5/labelCoin").text);

		Run("tap UI_Store/buttonBack");
		Assert.Equal(500, GameDataSave.Gold);
		Assert.Equal(20, GameDataSave.Gem);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Find("UI_Store").active);
	}
}
