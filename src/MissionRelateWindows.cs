using UnityEngine;

/// <summary>
/// The mission dialogs UI_MissionRelate can show: accept, success, the failure dialog with retry
/// only or with retry and continue, and the give-up box.
/// </summary>
public enum MissionRelateWindows
{
	MissionAccept,
	MissionFailed_Retry,
	MissionFailed_RetryContinue,
	MissionGiveUp,
	MissionSuccess,
}
