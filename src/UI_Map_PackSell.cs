using UnityEngine;

/// <summary>
/// The backpack's sell popup.
/// </summary>
public class UI_Map_PackSell : MonoBehaviour
{
	/// <summary>
	/// Closes the popup; it has no closing animation, so enforce or not it goes at once.
	/// </summary>
	public void Hide(bool enforce)
	{
		gameObject.SetActiveRecursively(false);
	}
}
