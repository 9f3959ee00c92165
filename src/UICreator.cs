using UnityEngine;

/// <summary>
/// Makes a window from its prefab under a creator, and destroys it again.
/// </summary>
public class UICreator
{
	/// <summary>
	/// Set when the window should be destroyed on hide instead of kept for the next show.
	/// </summary>
	public bool willDestroy = false;

	private GameObject uiObject;

	public void createUI(Transform parent, string path)
	{
		uiObject = (GameObject)Object.Instantiate(Resources.Load(path));
		uiObject.name = path.Substring(path.LastIndexOf('/') + 1);
		uiObject.transform.parent = parent;
		uiObject.transform.localPosition = Vector3.zero;
		uiObject.transform.localScale = Vector3.one;
	}

	public void destroyUI()
	{
		if (uiObject) {
			Object.Destroy(uiObject);
		}
		uiObject = null;
	}
}
