/*
 * Keeps the shared top bar: labels for saved gold and gems, the player's blood as a label and a
 * fill sprite, and four buttons. UI_Common routes each part's visibility here and sets onClicked.
 * Start wires all four buttons to one handler, which turns the clicked object into a
 * UICommonButtons value for the listener that was set last. Showing or hiding a part also
 * refreshes its numbers from GameDataSave or from the player's realtime data.
 */
using System;
using UnityEngine;

/// <summary>
/// The bar with the saved gold and gems and their "+" buttons, the player's blood with its "+",
/// and the back button. Its buttons call the listener of the window that showed it last.
/// </summary>
[RequireComponent(typeof(UIPanel))]
public class UI_Common_BackMoneyBlood : MonoBehaviour
{
	public UILabel labelGold;
	public UIButton buttonGoldAdd;
	public UILabel labelGem;
	public UIButton buttonGemAdd;
	public UILabel labelBlood;
	public UISprite spriteBlood;
	public UIButton buttonBloodAdd;
	public UIButton buttonBack;

	/// <summary>
	/// UI_Common.Show replaces this whenever it is given a non-null listener, so the window that
	/// showed a part last gets the clicks.
	/// </summary>
	[HideInInspector]
	public Action<UICommonButtons> onClicked;

	void Start()
	{
		UIEventListener.Get(buttonGoldAdd.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get(buttonGemAdd.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get(buttonBloodAdd.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get(buttonBack.gameObject).onClick = ButtonOnClicked;
	}

	public void Show(UICommonType type, bool show)
	{
		// The bar object is switched on for any part and for hiding too, so hiding a part turns
		// off only that part's widgets.
		gameObject.active = true;
		switch (type)
		{
		case UICommonType.Coin_Gem:
			labelGold.gameObject.SetActiveRecursively(show);
			buttonGoldAdd.gameObject.SetActiveRecursively(show);
			labelGem.gameObject.SetActiveRecursively(show);
			buttonGemAdd.gameObject.SetActiveRecursively(show);
			UpdateMoney();
			break;
		case UICommonType.Blood:
			labelBlood.gameObject.SetActiveRecursively(show);
			spriteBlood.gameObject.SetActiveRecursively(show);
			buttonBloodAdd.gameObject.SetActiveRecursively(show);
			UpdateBlood();
			break;
		case UICommonType.Back:
			buttonBack.gameObject.SetActiveRecursively(show);
			break;
		}
	}

	public void UpdateMoney()
	{
		labelGold.text = GameDataSave.Gold.ToString();
		labelGem.text = GameDataSave.Gem.ToString();
	}

	public void UpdateBlood()
	{
		MyPlayerRealtimeData data = MyPlayerLoader.GetMyPlayerRealtimeData();
		labelBlood.text = data.current_blood + "/" + data.max_blood;
		// The cast makes this float division: 30 of 120 blood gives a fill of 0.25, where integer
		// division would give 0.
		spriteBlood.fillAmount = (float)data.current_blood / data.max_blood;
	}

	public void EnableButtons()
	{
		buttonGoldAdd.enabled = true;
		buttonGemAdd.enabled = true;
		buttonBloodAdd.enabled = true;
		buttonBack.enabled = true;
	}

	private void ButtonOnClicked(GameObject button)
	{
		// Clicks made before any listener is set are dropped.
		if (onClicked == null) {
			return;
		}
		if (button == buttonGoldAdd.gameObject) {
			onClicked(UICommonButtons.GoldAdd);
		}
		else if (button == buttonGemAdd.gameObject) {
			onClicked(UICommonButtons.GemAdd);
		}
		else if (button == buttonBloodAdd.gameObject) {
			onClicked(UICommonButtons.BloodAdd);
		}
		else if (button == buttonBack.gameObject) {
			onClicked(UICommonButtons.Back);
		}
	}
}
