using UnityEngine;

/// <summary>
/// Draws the bridle from the rider's hand to the horse's bit.
/// </summary>
public class BridgeRenderer
{
	public Transform hand;
	public Transform bride;

	public void SetTransform(Transform hand, Transform bride)
	{
		this.hand = hand;
		this.bride = bride;
	}
}
