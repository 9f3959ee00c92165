using UnityEngine;

/// <summary>
/// FlexibleTimeRegulator on real time, for windows that run while the game is paused.
/// </summary>
public class FlexibleRealTimeRegulator : FlexibleTimeRegulator
{
	protected override float Now()
	{
		return Time.realtimeSinceStartup;
	}
}
