using UnityEngine;
using Xunit;

public class ShopPanelTests : GameFixture
{
	[Fact]
	public void VipRewardIsGrantedOnceADay()
	{
		PlayerPrefs.SetInt("VipLevel", 2);
		host.Build();
		Run("tap UI_VipWindow/buttonGet");
		Assert.Equal("Gun Part II", Find<UILabel>("uiVipGet/lItem1Name").text);
		Assert.Equal("x2", Find<UILabel>("uiVipGet/lItem2Num").text);
		Assert.Equal(5, GameDataSave.GunPart2);
		Assert.Equal(3, GameDataSave.MaxBloodCurNum);
		Assert.Equal(MathfVec.GetServeDayTime(), GameDataSave.VipRewardDay);

		Run("tap uiVipGet/btOK", "tap UI_VipWindow/buttonGet");
		Assert.Contains("disabled", log);
		Assert.False(Find("uiVipGet").active);
		Assert.Equal(5, GameDataSave.GunPart2);
	}
}
