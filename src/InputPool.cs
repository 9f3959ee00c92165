using UnityEngine;

/// <summary>
/// The player's input of this frame, set by the HUD's buttons and joystick and read by the player's states.
/// </summary>
public static class InputPool
{
	public static bool IsTouchRockBegin;
	public static bool IsTouchingRock;
	public static Vector2 RockPreTouchingPos;
	public static Vector2 RockTouchingPos;
	public static bool buttonBulletsReload;
	public static bool buttonHorseSprint;
	public static bool buttonOnHorse;
	public static bool buttonShootClicked;
	public static bool buttonShootPressing;
	public static bool isTouchRockEnd;

	/// <summary>
	/// Forgets the horse and sprint presses once the player is on or off the horse.
	/// </summary>
	public static void ClearHorseButtons()
	{
		buttonOnHorse = false;
		buttonHorseSprint = false;
	}
}
