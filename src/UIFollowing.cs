using UnityEngine;

/// <summary>
/// The context button near a thing the player can use; it remembers which collider it acts on.
/// </summary>
public class UIFollowing : MonoBehaviour
{
	public ColliderParam colliderParam;
	public UISprite spriteButton;

	public void SetTarget(ColliderParam param, Camera uiCamera, Camera mainCamera)
	{
		colliderParam = param;
	}

	public void SetUIFollowActive(bool enable)
	{
		gameObject.SetActiveRecursively(enable);
	}
}
