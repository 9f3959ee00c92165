/*
 * Holds the single UI root, which GetInstance returns once Awake has run, with links to the shared
 * UI parts and to each window's creator. HandleMessage switches on a UI_Manage_Message and calls
 * Show or Hide on the matching creator with the caller's param; a message with no case only logs.
 * Windows push a back-key callback when they open and pop it when they close. On Escape, Update
 * calls only the callback pushed most recently, so the topmost open window answers.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The UI root: routes each UI_Manage_Message to its window's creator, and keeps the stack of
/// back-key listeners, whose top one hears the back key.
/// </summary>
public class UI_Manage : MonoBehaviour
{
	/// <summary>
	/// Set in Awake by the last UI_Manage to wake; GetInstance returns null until one has.
	/// </summary>
	private static UI_Manage instance;

	public Camera uiCamera;
	public UI_Common uiCommon;
	public UI_PlayingUI_SubBloods uiPlayingUISubBloods;
	public UI_PlayingUI_DropList ui_PlayingUIDropList;

	public UI_MainMenu_Creator uiMainMenuCreator;
	public UI_PlayingUI_Creator uiPlayingUICreator;
	public UI_Setting_Creator uiSettingCreator;
	public UI_Store_Creator uiStoreCreator;
	public UI_SpecialOffer_Creator uiSpecialOfferCreator;
	public UI_SevenDaily_Creator uiSevenDailyCreator;
	public UI_Shop_Creator uiShopCreator;
	public UI_Map_Creator uiMapCreator;
	public UI_TwentyOne_Creator uiTwentyOneCreator;
	public UI_MissionRelate_Creator uiMissionRelateCreator;
	public UI_ReplayMission_Creator uiReplayMissionCreator;
	public UI_VipWindow_Creator uiVipWindowCreator;

	private List<Action> escapeListeners = new List<Action>();

	public static UI_Manage GetInstance()
	{
		return instance;
	}

	void Awake()
	{
		instance = this;
	}

	void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape) && escapeListeners.Count > 0) {
			// A listener may pop itself during this call, as the mission dialogs do through Hide.
			// The list is indexed here and not enumerated, so changing it inside the call does not
			// break this loop.
			escapeListeners[escapeListeners.Count - 1]();
		}
	}

	public void PushInputEscapeLisener(Action cb)
	{
		escapeListeners.Add(cb);
	}

	/// <summary>
	/// Removes the given listener, the one pushed last when it was pushed more than once.
	/// </summary>
	public void PopInputEscapeLisener(Action cb)
	{
		// Delegates compare equal when they have the same method and target, so a new delegate for
		// the same method finds the one that was pushed. Example: with [A, B, A], popping A
		// removes index 2 and leaves [A, B].
		int index = escapeListeners.LastIndexOf(cb);
		// Popping a callback that was never pushed does nothing.
		if (index >= 0) {
			escapeListeners.RemoveAt(index);
		}
	}

	public void HandleMessage(UI_Manage_Message msg, object param = null)
	{
		switch (msg)
		{
		case UI_Manage_Message.UMM_Setting_Show:
			uiSettingCreator.Show(param);
			break;
		case UI_Manage_Message.UMM_Setting_Hide:
			uiSettingCreator.Hide(param);
			break;
		case UI_Manage_Message.UMM_Store_Show:
			uiStoreCreator.Show(param);
			break;
		case UI_Manage_Message.UMM_Store_Hide:
			uiStoreCreator.Hide(param);
			break;
		case UI_Manage_Message.UMM_SpecialOffer_Show:
			uiSpecialOfferCreator.Show(param);
			break;
		case UI_Manage_Message.UMM_SpecialOffer_Hide:
			uiSpecialOfferCreator.Hide(param);
			break;
		case UI_Manage_Message.UMM_SevenDaily_Show:
			uiSevenDailyCreator.Show(param);
			break;
		case UI_Manage_Message.UMM_SevenDaily_Hide:
			uiSevenDailyCreator.Hide(param);
			break;
		case UI_Manage_Message.UMM_Shop_Show:
			uiShopCreator.Show(param);
			break;
		case UI_Manage_Message.UMM_Shop_Hide:
			uiShopCreator.Hide(param);
			break;
		case UI_Manage_Message.UMM_Map_Show:
			uiMapCreator.Show(param);
			break;
		case UI_Manage_Message.UMM_Map_Hide:
			uiMapCreator.Hide(param);
			break;
		case UI_Manage_Message.UMM_TwentyOne_Show:
			uiTwentyOneCreator.Show(param);
			break;
		case UI_Manage_Message.UMM_TwentyOne_Hide:
			uiTwentyOneCreator.Hide(param);
			break;
		case UI_Manage_Message.UMM_MissionRelate_Show:
			uiMissionRelateCreator.Show(param);
			break;
		case UI_Manage_Message.UMM_VipWindow_Show:
			uiVipWindowCreator.Show(param);
			break;
		default:
			// The window of this message is not part of this code base.
			Debug.Log("[ui] " + msg + (param != null ? " " + param : "") + ": no such window here");
			break;
		}
	}
}
