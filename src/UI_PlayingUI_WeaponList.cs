using UnityEngine;

/// <summary>
/// The weapons the player carries: the pistol, the long gun if there is one, and the knife. A click
/// takes that weapon in hand.
/// </summary>
public class UI_PlayingUI_WeaponList : MonoBehaviour
{
	public UI_PlayingUI uiPlaying;
	public UIButton buttonPistol;
	public UISprite spritePistol;
	public UIButton buttonLongGun;
	public UISprite spriteLongGun;
	public UIButton buttonKnife;
	public UISprite spriteKnife;

	void Start()
	{
		UIEventListener.Get(buttonPistol.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get(buttonLongGun.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get(buttonKnife.gameObject).onClick = ButtonOnClicked;
	}

	/// <summary>
	/// Shows the icons of the weapons now carried; gun icons are at kind id / 11, knives after all the gun kinds.
	/// </summary>
	public void InitItems()
	{
		MyPlayerRealtimeData data = MyPlayerLoader.GetMyPlayerRealtimeData();
		spritePistol.spriteName = MyString.UIPlayingWeaponName[data.pistol_ID / 11];
		buttonLongGun.gameObject.SetActiveRecursively(data.long_gun_ID >= 0);
		spriteLongGun.gameObject.SetActiveRecursively(data.long_gun_ID >= 0);
		if (data.long_gun_ID >= 0) {
			spriteLongGun.spriteName = MyString.UIPlayingWeaponName[data.long_gun_ID / 11];
		}
		spriteKnife.spriteName = MyString.UIPlayingWeaponName[GunLoader.GetGunKindIDs().Count + data.knife_ID];
	}

	private void ButtonOnClicked(GameObject button)
	{
		MyPlayerRealtimeData data = MyPlayerLoader.GetMyPlayerRealtimeData();
		if (button == buttonPistol.gameObject) {
			uiPlaying.ChangedWeapon(data.pistol_ID, true);
		}
		else if (button == buttonLongGun.gameObject) {
			uiPlaying.ChangedWeapon(data.long_gun_ID, true);
		}
		else {
			uiPlaying.ChangedWeapon(data.knife_ID, false);
		}
	}
}
