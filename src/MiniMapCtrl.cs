using UnityEngine;

/// <summary>
/// Shows and hides the mini map of the common UI.
/// </summary>
public class MiniMapCtrl
{
	private static MiniMapCtrl instance = new MiniMapCtrl();

	public static MiniMapCtrl Instance { get { return instance; } }

	public void Show(MiniMapState state)
	{
		UI_Manage.GetInstance().uiCommon.uiMiniMapCtrl.gameObject.SetActiveRecursively(true);
	}

	public void Hide()
	{
		UI_Manage.GetInstance().uiCommon.uiMiniMapCtrl.gameObject.SetActiveRecursively(false);
	}
}
