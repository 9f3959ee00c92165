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

		// A claim stored offline (day 0) after three claims leaves day four next, not day two.
		GameDataSave.DailuBonusRewardDay = 0;
		GameDataSave.DailuBonusHasRewardDays = 3;
		Run("back", "msg UMM_SevenDaily_Show");
		Assert.False(Find("itemsList1/buttonClaim").active);
		Assert.True(Find("itemsList2/Rewarded").active && Find("itemsList3/buttonClaim").active);
	}
}
