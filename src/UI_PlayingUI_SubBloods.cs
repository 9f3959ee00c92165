using UnityEngine;

/// <summary>
/// The blood the player just lost, as "-N"; it goes after a second.
/// </summary>
public class UI_PlayingUI_SubBloods : MonoBehaviour
{
	public UILabel labelBlood;
	public float showTime = 1f;

	private float hideTime;

	public void ShowMyBloodSub(int blood)
	{
		gameObject.SetActiveRecursively(true);
		labelBlood.text = blood.ToString();
		hideTime = Time.time + showTime;
	}

	void Update()
	{
		if (Time.time >= hideTime) {
			gameObject.SetActiveRecursively(false);
		}
	}
}
