using UnityEngine;

/// <summary>
/// The time left of a timed mission, counting down in game time.
/// </summary>
public class UI_TimeLeft : MonoBehaviour
{
	public UILabel labelTime;

	private float timeLeft;

	public void SetTimeLeft(float time)
	{
		gameObject.SetActiveRecursively(true);
		timeLeft = time;
		UpdateLabel();
	}

	public void Hide()
	{
		gameObject.SetActiveRecursively(false);
	}

	void Update()
	{
		timeLeft = Mathf.Max(0f, timeLeft - Time.deltaTime);
		UpdateLabel();
	}

	void UpdateLabel()
	{
		int seconds = Mathf.CeilToInt(timeLeft);
		labelTime.text = (seconds / 60) + ":" + (seconds % 60).ToString("00");
	}
}
