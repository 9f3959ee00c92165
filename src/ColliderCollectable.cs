using UnityEngine;

/// <summary>
/// A collectable in the world (a whisky bottle) that a shot takes; ID is its save id.
/// </summary>
public class ColliderCollectable : MonoBehaviour
{
	public int ID;

	/// <summary>
	/// Goes from the world after time seconds.
	/// </summary>
	public void ToDestroy(float time)
	{
		StartCoroutine(DestroyLater(time));
	}

	System.Collections.IEnumerator DestroyLater(float time)
	{
		yield return new WaitForSeconds(time);
		Destroy(gameObject);
	}
}
