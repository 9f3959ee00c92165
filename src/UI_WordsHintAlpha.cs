using UnityEngine;

/// <summary>
/// Words that fade in and then go after a while; real time, since the mini-games pause the game.
/// </summary>
public class UI_WordsHintAlpha : MonoBehaviour
{
	public UILabel labelWords;

	private float startTime;
	private float hideTime;

	public void PlayAppearAni(float time)
	{
		gameObject.SetActiveRecursively(true);
		labelWords.alpha = 0f;
		startTime = Time.realtimeSinceStartup;
		hideTime = startTime + time;
	}

	void Update()
	{
		labelWords.alpha = Mathf.Clamp01((Time.realtimeSinceStartup - startTime) / 0.3f);
		if (Time.realtimeSinceStartup >= hideTime) {
			gameObject.SetActiveRecursively(false);
		}
	}
}
