/*
 * Arrive speed: Walk moves 1.5 units a second; Run moves 4.
 */
using UnityEngine;

public enum SpeedType
{
	Run,
	Walk,
}
