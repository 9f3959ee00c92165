using Xunit;

public class SevenDailyTests : GameFixture
{
	[Fact]
	public void ClaimsOncePerDayAndTradesAnOwnedWeapon()
	{
		Run("msg UMM_SevenDaily_Show", "tap itemsList0/buttonClaim", "tap itemsList1/buttonClaim");
		Assert.Equal(5, GameDataSave.GunPart1);
		Assert.Equal(1, GameDataSave.DailuBonusHasRewardDays);
		Assert.True(Find("itemsList0/Rewarded").active);
		Assert.False(Find("uiMainMenuCreator/spriteSevenBonusPoint").active);
		Run("back");
		Assert.Contains("UMM_Rate_Show", log);

		// The sixth claim was yesterday; day 7's gun is already owned, so it is traded for its gold price.
		GameDataSave.DailuBonusRewardDay = MathfVec.GetServeDayTime() - 1;
		GameDataSave.DailuBonusHasRewardDays = 6;
		GunLoader.GetGunRealtimeData(11).own = true;
		Run("msg UMM_SevenDaily_Show", "tap itemsList6/buttonClaim");
		Assert.Equal("3000", Find<UILabel>("uiTrade/lPrice").text);
		Run("tap uiTrade/buttonTrade");
		Assert.Equal(3500, GameDataSave.Gold);
		Assert.True(Find("itemsList6/Rewarded").active);
		Assert.False(Find("uiMainMenuCreator/spriteSevenBonusPoint").active);
	}
}
