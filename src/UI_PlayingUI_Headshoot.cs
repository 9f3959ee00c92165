using UnityEngine;

/// <summary>
/// The "headshot" splash; it goes after a second.
/// </summary>
public class UI_PlayingUI_Headshoot : MonoBehaviour
{
	public float showTime = 1f;

	private float hideTime;

	public void Show()
	{
		gameObject.SetActiveRecursively(true);
		hideTime = Time.time + showTime;
	}

	public void Hide()
	{
		gameObject.SetActiveRecursively(false);
	}

	void Update()
	{
		if (Time.time >= hideTime) {
			Hide();
		}
	}
}
