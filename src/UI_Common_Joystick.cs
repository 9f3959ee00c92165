using System;
using UnityEngine;

/// <summary>
/// The move stick: a press starts it, a drag moves it within its radius, the release ends it. Each
/// tells the listener the stick's previous and current position, from -1 to 1 on each axis.
/// </summary>
public class UI_Common_Joystick : MonoBehaviour
{
	public float radius = 100f;

	private Action<Vector2, Vector2> onStart;
	private Action<Vector2, Vector2> onHolding;
	private Action<Vector2, Vector2> onEnd;
	private Vector2 joystickPos = Vector2.zero;
	private bool joystickEnable = true;

	public void SetJoystickStart(Action<Vector2, Vector2> cb)
	{
		onStart = cb;
	}

	public void SetJoystickHolding(Action<Vector2, Vector2> cb)
	{
		onHolding = cb;
	}

	public void SetJoystickEnd(Action<Vector2, Vector2> cb)
	{
		onEnd = cb;
	}

	public void EnableJoystick()
	{
		joystickEnable = true;
	}

	public void DisableJoystick()
	{
		joystickEnable = false;
	}

	void OnPress(bool press)
	{
		if (!joystickEnable) {
			return;
		}
		Vector2 prePos = joystickPos;
		if (press) {
			joystickPos = Vector2.zero;
			if (onStart != null) {
				onStart(joystickPos, joystickPos);
			}
		}
		else {
			joystickPos = Vector2.zero;
			if (onEnd != null) {
				onEnd(prePos, joystickPos);
			}
		}
	}

	void OnDrag(Vector2 delta)
	{
		if (!joystickEnable) {
			return;
		}
		Vector2 prePos = joystickPos;
		joystickPos = joystickPos + delta / radius;
		if (joystickPos.magnitude > 1f) {
			joystickPos = joystickPos.normalized;
		}
		if (onHolding != null) {
			onHolding(prePos, joystickPos);
		}
	}
}
