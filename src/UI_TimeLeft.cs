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

	/// <summary>
	/// When the time runs out, the mission in play has failed.
	/// </summary>
	void Update()
	{
		if (timeLeft <= 0f)
		{
			return;
		}
		timeLeft = Mathf.Max(0f, timeLeft - Time.deltaTime);
		UpdateLabel();
		if (timeLeft <= 0f && MissionCtrl.IsInMission())
		{
			MissionCtrl.GetInstance().MissionTimeOut();
		}
	}

	void UpdateLabel()
	{
		int seconds = Mathf.CeilToInt(timeLeft);
		labelTime.text = (seconds / 60) + ":" + (seconds % 60).ToString("00");
	}
}
