using System;
using UnityEngine;

/// <summary>
/// The parts of the screen that many windows share: the coin, gem, blood and back bar, the joystick,
/// the camera-rotate pad, the mini map, word hints, the screen effect and the tutorial words. A
/// window shows the parts it wants and hears their buttons until another window shows them.
/// </summary>
public class UI_Common : MonoBehaviour
{
	public UI_Common_BackMoneyBlood uiBackMoneyBlood;
	public UI_Common_Joystick uiJoystick;
	public GameObject objectCameraRotate;
	public UI_Common_MiniMapCtrl uiMiniMapCtrl;
	public UI_Common_ScreenEffect uiScreenEffect;
	public UI_Common_Tutorial uiTutorial;
	public UI_Common_WordHints uiWordHints;

	void Awake()
	{
		// Each part shows only once a window asks for it.
		foreach (UICommonType type in Enum.GetValues(typeof(UICommonType))) {
			Hide(type);
		}
		uiMiniMapCtrl.gameObject.SetActiveRecursively(false);
		uiTutorial.RecoverWordsList();
	}

	public void Show(UICommonType type, Action<UICommonButtons> onClicked)
	{
		SetShow(type, true);
		if (onClicked != null) {
			uiBackMoneyBlood.onClicked = onClicked;
		}
	}

	public void Hide(UICommonType type)
	{
		SetShow(type, false);
	}

	private void SetShow(UICommonType type, bool show)
	{
		switch (type)
		{
		case UICommonType.MyJoystick:
			uiJoystick.gameObject.SetActiveRecursively(show);
			break;
		case UICommonType.UICamerRotate:
			objectCameraRotate.SetActiveRecursively(show);
			break;
		default:
			uiBackMoneyBlood.Show(type, show);
			break;
		}
	}

	public void EnableButtons()
	{
		uiBackMoneyBlood.EnableButtons();
		uiJoystick.EnableJoystick();
		uiMiniMapCtrl.EnableButtons();
	}
}
