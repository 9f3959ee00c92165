using UnityEngine;

/// <summary>
/// Root of UI laid out for one screen shape; Adjust fits it to the screen before a tutorial points at
/// its buttons. The console's screen has the shape the UI was laid out for, so nothing moves.
/// </summary>
public class ScreenAdaptorRoot : MonoBehaviour
{
	public void Adjust()
	{
	}
}
