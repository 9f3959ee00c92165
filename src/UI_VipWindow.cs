using UnityEngine;

/// <summary>
/// The part of the VIP window the shop's panels reach, shown by the shop's VIP button and closed by
/// the back key: the daily reward button, enabled while the saved VIP level has a reward and today's
/// is not claimed; it shows UI_Shop_VipGet, which grants it.
/// </summary>
public class UI_VipWindow : MonoInstance<UI_VipWindow>
{
	public UI_Shop_VipGet uiVipGet;
	public UIButton buttonGet;

	void Start()
	{
		UIEventListener.Get(buttonGet.gameObject).onClick = ButtonOnClicked;
	}

	public void Show()
	{
		gameObject.SetActiveRecursively(true);
		uiVipGet.Hide(true);
		UpdateState();
		UI_Manage.GetInstance().PushInputEscapeLisener(KeyEscapeClicked);
	}

	public void KeyEscapeClicked()
	{
		UI_Manage.GetInstance().PopInputEscapeLisener(KeyEscapeClicked);
		gameObject.SetActiveRecursively(false);
	}

	public void UpdateState()
	{
		buttonGet.isEnabled = GameDataSave.VipLevel > 0 && GameDataSave.VipRewardDay != MathfVec.GetServeDayTime();
	}

	void ButtonOnClicked(GameObject button)
	{
		AudioController.GetInstance().PlaySound(AudioName.ui_button_normal, 1.0f);
		uiVipGet.Show(GameDataSave.VipLevel);
	}
}
