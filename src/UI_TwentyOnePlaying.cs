using UnityEngine;

/// <summary>
/// The playing screen of the twenty-one game: the bet, in gold or gems, and the score of the hand,
/// which the game's logic keeps in score.
/// </summary>
public class UI_TwentyOnePlaying : MonoBehaviour
{
	public UILabel labelScore;
	public UIButton buttonBetGold;
	public UIButton buttonBetGem;

	[HideInInspector]
	public int score;

	private PriceType betType = PriceType.Gold;
	bool buttonEnable = true;

	void Start()
	{
		UIEventListener.Get(buttonBetGold.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get(buttonBetGem.gameObject).onClick = ButtonOnClicked;
	}

	public void Show(UI_TwentyOne parent, TwentyOneWindows _window)
	{
		gameObject.SetActiveRecursively(true);
		EnableButtons();
	}

	public void Hide()
	{
		gameObject.SetActiveRecursively(false);
	}

	public void KeyEscapeClicked()
	{
		if (!buttonEnable) {
			return;
		}
		AudioController.GetInstance().PlaySound(AudioName.ui_button_close, 1);
		UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_TwentyOne_Hide, null);
		UI_Manage.GetInstance().uiPlayingUICreator.ShowUICommon();
	}

	public void EnableButtons()
	{
		buttonEnable = true;
		buttonBetGold.isEnabled = true;
		buttonBetGem.isEnabled = true;
	}

	public void DisableButtons()
	{
		buttonEnable = false;
		buttonBetGold.isEnabled = false;
		buttonBetGem.isEnabled = false;
	}

	/// <summary>
	/// Shows the score; a finished hand takes no more bets.
	/// </summary>
	public void UpdateScore(bool finish)
	{
		labelScore.text = score.ToString();
		if (finish) {
			buttonBetGold.isEnabled = false;
			buttonBetGem.isEnabled = false;
		}
	}

	/// <summary>
	/// The bet buttons are shown only while betting.
	/// </summary>
	public void SetWindowState(TwentyOneWindowState state)
	{
		buttonBetGold.gameObject.SetActiveRecursively(state == TwentyOneWindowState.Betting);
		buttonBetGem.gameObject.SetActiveRecursively(state == TwentyOneWindowState.Betting);
	}

	public PriceType GetBetType()
	{
		return betType;
	}

	private void ButtonOnClicked(GameObject button)
	{
		AudioController.GetInstance().PlaySound(AudioName.ui_button_normal, 1);
		betType = button == buttonBetGem.gameObject ? PriceType.Gem : PriceType.Gold;
	}
}
