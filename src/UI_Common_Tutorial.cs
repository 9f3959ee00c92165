using UnityEngine;

/// <summary>
/// The tutorial words of the current tutorial step; FinishedAll shows none.
/// </summary>
public class UI_Common_Tutorial : MonoBehaviour
{
	public UILabel labelWords;

	private TutorialStep curStep = TutorialStep.FinishedAll;

	public TutorialStep GetCurStep()
	{
		return curStep;
	}

	public void SetTutorialShow(TutorialStep step)
	{
		curStep = step;
		RecoverWordsList();
	}

	/// <summary>
	/// Hides the words for a while, keeping the step.
	/// </summary>
	public void HideAllWordsTemp()
	{
		gameObject.SetActiveRecursively(false);
	}

	public void RecoverWordsList()
	{
		bool show = curStep != TutorialStep.FinishedAll;
		gameObject.SetActiveRecursively(show);
		if (show) {
			labelWords.text = curStep.ToString();
			Debug.Log("[tutorial] " + curStep);
		}
	}
}
