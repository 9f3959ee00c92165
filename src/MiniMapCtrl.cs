using UnityEngine;

/// <summary>
/// The mini map in the corner of the playing screen: the common mini map part, shown or hidden.
/// </summary>
public class MiniMapCtrl
{
	private static MiniMapCtrl instance = new MiniMapCtrl();
	public static MiniMapCtrl Instance { get { return instance; } }
	
	/// <summary>
	/// MiniMapWithHints, the only state, shows it with its hints.
	/// </summary>
	public void Show(MiniMapState state)
	{
		UI_Manage.GetInstance().uiCommon.uiMiniMapCtrl.gameObject.SetActiveRecursively(true);
	}
	
	public void Hide()
	{
		UI_Manage.GetInstance().uiCommon.uiMiniMapCtrl.gameObject.SetActiveRecursively(false);
	}
}
