/*
 * Orbit positions for CameraCtrl.SetTarget; GetDistance puts the camera 3 to 5 units back.
 */
using UnityEngine;

public enum CameraTBOrbitPos
{
	RunWithHorse,
	RunWithHorse2Off,
	RunWithoutHorse,
	RunWithoutHorse2On,
}
