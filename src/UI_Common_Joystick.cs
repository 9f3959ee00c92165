using System;
using System.Collections.Generic;
using UnityEngine;

public class UI_Common_Joystick : MonoBehaviour
{
	public void DisableJoystick() { throw new System.NotImplementedException(); }
	public void SetJoystickEnd(Action<Vector2, Vector2> cb) { throw new System.NotImplementedException(); }
	public void SetJoystickHolding(Action<Vector2, Vector2> cb) { throw new System.NotImplementedException(); }
	public void SetJoystickStart(Action<Vector2, Vector2> cb) { throw new System.NotImplementedException(); }
}
