using UnityEngine;

/// <summary>
/// Creator of the replay-mission list, a window not in this code base.
/// </summary>
public class UI_ReplayMission_Creator : MonoBehaviour
{
	/// <summary>
	/// Refreshes the list after a mission was given up from it; there is no list here to refresh.
	/// </summary>
	public void UpdateState()
	{
		Debug.Log("[ui] replay mission list: no such window here");
	}
}
