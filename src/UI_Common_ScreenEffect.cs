using UnityEngine;

/// <summary>
/// A flash over the screen: red at the edge the player was hit from, or black. It goes after a
/// moment of real time.
/// </summary>
public class UI_Common_ScreenEffect : MonoBehaviour
{
	public UISprite spriteEffect;
	public float showTime = 0.5f;

	private float hideTime;

	public void ShowScreenEffect(ScreenColorEffect effect)
	{
		gameObject.SetActiveRecursively(true);
		spriteEffect.spriteName = "Screen_" + effect;
		hideTime = Time.realtimeSinceStartup + showTime;
	}

	void Update()
	{
		if (Time.realtimeSinceStartup >= hideTime) {
			gameObject.SetActiveRecursively(false);
		}
	}
}
