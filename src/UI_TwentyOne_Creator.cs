/*
 * Finds or loads the twenty-one panel under this object and forwards calls to the one UI_TwentyOne
 * instance. It reuses a child named like the prefab before asking the creator to load it. Only
 * Show creates the panel; the other calls do nothing until it exists.
 */
using UnityEngine;

/// <summary>
/// Loads the twenty-one prefab on demand and forwards UIBase calls to the single UI_TwentyOne
/// instance.
/// </summary>
public class UI_TwentyOne_Creator : MonoBehaviour, UIBase
{
	public UICreator creator = new UICreator();

	private string prefabName = "UI_TwentyOne";

	public void Init()
	{
		gameObject.active = true;

		if (MonoInstance<UI_TwentyOne>.instance == null)
		{
			int length = transform.childCount;
			bool isGetChild = false;
			for (int i = 0; i < length; ++i) {
				if (transform.GetChild(i).name.Equals(prefabName)) {
					isGetChild = true;
					MonoInstance<UI_TwentyOne>.instance = transform.GetChild(i).GetComponent<UI_TwentyOne>();
					break;
				}
			}

			if (!isGetChild) {
				creator.createUI(transform, "UIPrefab/" + prefabName);
			}
		}
	}

	public void Show(object param)
	{
		Init();

		// There is no null check here, so this relies on Init having left an instance behind.
		MonoInstance<UI_TwentyOne>.instance.Show(param);
	}

	public void Hide(object param)
	{
		if (MonoInstance<UI_TwentyOne>.instance) {
			MonoInstance<UI_TwentyOne>.instance.Hide(param);
		}

		// Whether the panel is destroyed or kept for reuse is up to the creator's flag.
		if (creator.willDestroy) {
			creator.destroyUI();
		}

		gameObject.active = true;
	}

	public void EnableButtons()
	{
		if (MonoInstance<UI_TwentyOne>.instance != null) {
			MonoInstance<UI_TwentyOne>.instance.EnableButtons();
		}
	}

	public void DisableButtons()
	{
		if (MonoInstance<UI_TwentyOne>.instance != null) {
			MonoInstance<UI_TwentyOne>.instance.DisableButtons();
		}
	}
}
