using UnityEngine;

/// <summary>
/// The part of the VIP window the shop's panels reach: the daily reward button, enabled while the
/// saved VIP level has a reward and today's is not claimed; it shows UI_Shop_VipGet, which grants it.
/// </summary>
public class UI_VipWindow : MonoBehaviour
{
	public UI_Shop_VipGet uiVipGet;
	public UIButton buttonGet;

	void Start()
	{
		UIEventListener.Get(buttonGet.gameObject).onClick = ButtonOnClicked;
		uiVipGet.Hide(true);
		UpdateState();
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
