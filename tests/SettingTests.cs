/*
 * Opens settings with a Pause caller, which stops time, then switches music and sound off and
 * checks both the saved flags and the sprites. After host.Build and reopening, music still reads
 * off while the untouched notification switch reads on. Back then asks for the pause screen,
 * restores the time scale to 1 and hides the panel.
 */
using UnityEngine;
using Xunit;

public class SettingTests : GameFixture
{
	[Fact]
	public void SwitchesAreShownFlippedKeptAndBackAsksForPause()
	{
		Run("msg UMM_Setting_Show Pause");
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal("BT_daKaiNiu", Find<UISprite>("UI_Setting/spriteMusic").spriteName);

		Run("tap UI_Setting/buttonMusic", "tap UI_Setting/buttonSound");
		Assert.False(GameDataSave.IsMusicOn);
		Assert.False(GameDataSave.IsSFXOn);
		Assert.Equal("BT_guanBiNiu", Find<UISprite>("UI_Setting/spriteSound").spriteName);
		Assert.Equal("BT_guanBiNiu", Find<UIButton>("UI_Setting/buttonMusic").normalSprite);

		host.Build();
		Run("msg UMM_Setting_Show Pause");
		Assert.Equal("BT_guanBiNiu", Find<UISprite>("UI_Setting/spriteMusic").spriteName);
		Assert.Equal("BT_daKaiNiu", Find<UISprite>("UI_Setting/spriteNotification").spriteName);

		Run("back");
		Assert.Contains("UMM_Pause_Show", log);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Find("UI_Setting").active);
	}
}
