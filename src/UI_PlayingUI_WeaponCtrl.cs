using UnityEngine;

/// <summary>
/// The weapon panel: the list of the weapons the player carries, and the button to the weapon shop.
/// </summary>
public class UI_PlayingUI_WeaponCtrl : MonoBehaviour
{
	public UI_PlayingUI_WeaponList uiWeaponList;
	public UIButton buttonWeaponShop;

	private UI_PlayingUI uiPlaying;

	void Start()
	{
		UIEventListener.Get(buttonWeaponShop.gameObject).onClick = ButtonOnClicked;
	}

	public void Show(UI_PlayingUI parent)
	{
		uiPlaying = parent;
		uiWeaponList.InitItems();
	}

	public void EnableButtons()
	{
		SetButtonsEnable(true);
	}

	public void DisableButtons()
	{
		SetButtonsEnable(false);
	}

	private void SetButtonsEnable(bool enable)
	{
		buttonWeaponShop.isEnabled = enable;
		uiWeaponList.buttonPistol.isEnabled = enable;
		uiWeaponList.buttonLongGun.isEnabled = enable;
		uiWeaponList.buttonKnife.isEnabled = enable;
	}

	private void ButtonOnClicked(GameObject button)
	{
		uiPlaying.ButtonWeaponClicked();
	}
}
