// Stand-in for the ads SDK's video callback: plays a video at once and calls the reward callback
// that the game set last.
using System;
using UnityEngine;

public class AdVedioCallBack
{
	private static AdVedioCallBack instance = new AdVedioCallBack();
	public static AdVedioCallBack Instance { get { return instance; } }

	private Action<int> callback;
	private int videoId;

	public void SetCallback(Action<int> cb)
	{
		callback = cb;
	}

	public void SetVideoBtnText()
	{
		Debug.Log("[ads] set video button text");
	}

	public void PlayVideo()
	{
		videoId++;
		Debug.Log("[ads] video " + videoId + " played");
		if (callback != null) {
			callback(videoId);
		}
	}
}
