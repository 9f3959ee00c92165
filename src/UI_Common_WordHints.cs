using UnityEngine;

/// <summary>
/// A short line of words that shows, then disappears after a while (on real time).
/// </summary>
public class UI_Common_WordHints : MonoBehaviour
{
	public UILabel labelWords;

	private float hideTime;

	public void PlayDisappearAni(string words, float time = 1f)
	{
		Debug.Log("[hint] " + words);
		gameObject.SetActiveRecursively(true);
		labelWords.text = words;
		hideTime = Time.realtimeSinceStartup + time;
	}

	void Update()
	{
		if (Time.realtimeSinceStartup >= hideTime) {
			gameObject.SetActiveRecursively(false);
		}
	}
}
