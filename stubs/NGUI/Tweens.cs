// Stand-in for NGUI's tweens (UITweener, TweenPosition, TweenScale): a factor that runs from 0 to 1 over duration in real time, then the tween disables itself.
using UnityEngine;

public class UITweener : MonoBehaviour
{
	public float duration = 1f;
	public float delay;
	public bool ignoreTimeScale = true;
	public float tweenFactor;

	bool forward = true;

	public void Play(bool playForward)
	{
		forward = playForward;
		enabled = true;
	}

	public void PlayForward()
	{
		Play(true);
	}

	public void PlayReverse()
	{
		Play(false);
	}

	public void ResetToBeginning()
	{
		tweenFactor = forward ? 0f : 1f;
	}

	void Update()
	{
		float dt = ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
		float step = duration > 0f ? dt / duration : 1f;
		tweenFactor = Mathf.Clamp01(tweenFactor + (forward ? step : -step));
		if (tweenFactor == (forward ? 1f : 0f))
		{
			enabled = false;
		}
	}
}

public class TweenPosition : UITweener
{
}

public class TweenScale : UITweener
{
}
