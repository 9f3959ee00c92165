/*
 * Holds the frame's delta time, which GameCtrl.Update writes first each frame.
 */
using UnityEngine;

public static class GameCtrlData
{
	public static float updateTime;
}
