using System;
using UnityEngine;

/// <summary>
/// The mini map in the corner, with the pack button that opens the map and backpack.
/// </summary>
public class UI_Common_MiniMapCtrl : MonoBehaviour
{
	public UIButton buttonPack;

	private Action<UICommonButtons> onClicked;

	void Start()
	{
		UIEventListener.Get(buttonPack.gameObject).onClick = ButtonOnClicked;
	}

	public void SetMiniMapLisener(Action<UICommonButtons> cb)
	{
		onClicked = cb;
	}

	public void EnableButtons()
	{
		buttonPack.isEnabled = true;
	}

	public void DisableButtons()
	{
		buttonPack.isEnabled = false;
	}

	private void ButtonOnClicked(GameObject button)
	{
		if (onClicked != null) {
			onClicked(UICommonButtons.MiniMapPack);
		}
	}
}
