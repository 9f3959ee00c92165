/*
 * Keeps an aiming marker over a world-space target by projecting the target through the main game
 * camera to screen space and back through the UI camera every frame. Hide clears the target, so
 * Update stops moving the marker.
 */
using UnityEngine;

public class UI_PlayingUI_AimedTarget : MonoBehaviour {
	Transform target = null;
	public TweenPosition tweenPositionLeft;
	public TweenPosition tweenPositionRight;

	public void Show()
	{
		gameObject.SetActiveRecursively(true);
		tweenPositionLeft.PlayForward();
		tweenPositionLeft.ResetToBeginning();
		tweenPositionRight.PlayForward();
		tweenPositionRight.ResetToBeginning();
	}
	
	public void Hide()
	{
		target = null;
		gameObject.SetActiveRecursively(false);
	}
	
	public void SetTarget(Transform _target)
	{
		target = _target;
		
		if (target != null) {
			UpdateTargetPos();
		}
	}
	
	void UpdateTargetPos()
	{
		Vector3 screenPos = GameCtrl.GetInstance().cameraCtrl.MainCamera.WorldToScreenPoint(target.position);
		// The world camera's depth is zeroed so it is not carried into the UI camera's conversion.
		screenPos.z = 0;
		transform.position = UI_Manage.GetInstance().uiCamera.ScreenToWorldPoint(screenPos);
	}
	
	// Update is called once per frame
	void Update () {
		if (target != null) {
			UpdateTargetPos();
		}
	}
}
