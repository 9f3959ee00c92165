using UnityEngine;

/// <summary>
/// What every window and window creator offers UI_Manage: its buttons can be switched off while a
/// popup covers it and on again after.
/// </summary>
public interface UIBase
{
	void EnableButtons();
	void DisableButtons();
}
