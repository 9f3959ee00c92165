using System;
using UnityEngine;

/// <summary>
/// A window's in and out animations. They run on real time, since windows pause the game, and call
/// the window back when each ends.
/// </summary>
public class UI_AnimationCtrl : MonoBehaviour
{
	public float animationTime = 0.3f;

	private Action inFinished;
	private Action outFinished;
	private Action pending;
	private float endTime;

	public void Show(UIAnimationType type, Action inFinished, Action outFinished)
	{
		this.inFinished = inFinished;
		this.outFinished = outFinished;
		Play(inFinished);
	}

	/// <summary>
	/// Plays the out-animation; with immediately set the window is called back at once.
	/// </summary>
	public void Hide(bool immediately = false)
	{
		if (immediately) {
			pending = null;
			if (outFinished != null) {
				outFinished();
			}
			return;
		}
		Play(outFinished);
	}

	private void Play(Action finished)
	{
		pending = finished;
		endTime = Time.realtimeSinceStartup + animationTime;
		if (pending == null) {
			pending = delegate { };
		}
	}

	void Update()
	{
		if (pending != null && Time.realtimeSinceStartup >= endTime) {
			Action finished = pending;
			pending = null;
			finished();
		}
	}
}
