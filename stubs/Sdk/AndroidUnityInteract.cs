// Stand-in for the Android bridge (feature view, full-screen ads, UnityAds, Flurry analytics):
// prints each call; ads are always ready and a UnityAds video plays at once.
using System;
using UnityEngine;

public static class AndroidUnityInteract
{
	public enum FeatureViewPosType
	{
		TOP,
		MIDDLE,
		BOTTOM,
	}

	public enum FlurryType
	{
		LTO_buy,
		ammo_buy,
		blood_buy,
		chest_buy,
		chest_refresh,
		clothes_buy,
		collectable,
		daily_bonus,
		guide_18_claim_daily_bonus,
		guide_8_buy_shotgun,
		gun_buy,
		gun_upgrade,
		horse_buy,
		knife_buy,
		main_quest_giveup,
		main_quest_lose,
		side_quest_giveup,
		side_quest_lose,
	}

	private static bool fullScreenSmallShowing;
	private static float fullScreenShownTime = -60f;

	public static void FlurryTouched(FlurryType type, int value)
	{
		Debug.Log("[flurry] " + type + " " + value);
	}

	public static void showFeatureView(FeatureViewPosType pos)
	{
		Debug.Log("[ads] show feature view " + pos);
	}

	public static void hideFeatureView()
	{
		Debug.Log("[ads] hide feature view");
	}

	public static bool CanShowFullScreen()
	{
		return true;
	}

	public static void showFullScreenSmall()
	{
		Debug.Log("[ads] show full-screen ad");
		fullScreenSmallShowing = true;
		fullScreenShownTime = Time.realtimeSinceStartup;
	}

	public static void hideFullScreenSmall()
	{
		Debug.Log("[ads] hide full-screen ad");
		fullScreenSmallShowing = false;
	}

	public static bool isFullScreenSmallShowing()
	{
		return fullScreenSmallShowing;
	}

	/// <summary>
	/// Seconds since the last full-screen ad.
	/// </summary>
	public static int GetShowFullScreenLastTimeDuration()
	{
		return (int)(Time.realtimeSinceStartup - fullScreenShownTime);
	}

	public static bool IsUnityAdsReady()
	{
		return true;
	}

	public static void ShowUnityAds(Action onFinished)
	{
		Debug.Log("[ads] UnityAds video played");
		if (onFinished != null) {
			onFinished();
		}
	}
}
