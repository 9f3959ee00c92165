using UnityEngine;

/// <summary>
/// The stage of a twenty-one hand.
/// </summary>
public enum TwentyOneWindowState
{
	Betting,
	Shooting,
	Finished,
}
