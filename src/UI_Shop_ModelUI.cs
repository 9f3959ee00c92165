using UnityEngine;

/// <summary>
/// Shows a texture made elsewhere: the shop's model preview, or a gun's stat chart on the pentagon
/// panel.
/// </summary>
public class UI_Shop_ModelUI : MonoBehaviour
{
	public UITexture uiTexture;

	public void Show(Texture texture)
	{
		gameObject.SetActiveRecursively(true);
		uiTexture.mainTexture = texture;
	}

	public void Hide()
	{
		gameObject.SetActiveRecursively(false);
	}
}
