/*
 * Shows a mission giver's offer for one mission and handles the answer. Show stores the mission
 * and fills in the title, description, reward and bonus objectives. It then pauses time, pushes
 * its Escape listener and points the shared money bar at UI_MissionRelate's button handler. Hide
 * undoes these steps and plays the out-animation, and the window deactivates itself when that
 * animation ends. Accept closes the window and then starts the mission through MissionCtrl; refuse
 * and Escape only close it. ShowSpecial is static, and the success screen uses it too.
 */
using UnityEngine;

/// <summary>
/// A mission giver's offer: the mission, its bonus objectives and its reward. Accepting starts it,
/// refusing closes the window. Pauses the game while open.
/// </summary>
public class UI_MissionAccept : MonoBehaviour
{
	public UI_AnimationCtrl uiAnimationCtrl;
	UI_MissionRelate uiMissionRelate;
	
	public UIButton buttonAccept;
	public UIButton buttonRefuse;
	public UILabel lMissionName;
	public UILabel labelDescribe;
	public UILabel labelReward;
	public UISprite spriteExtra1;
	public UISprite spriteExtra2;
	public UILabel labelExtra1;
	public UILabel labelExtra2;
	
	MissionUnlockType missionType;
	int missionID;
	bool hasSetScale = false;
	
	void Start ()
	{
		UIEventListener.Get (buttonAccept.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get (buttonRefuse.gameObject).onClick = ButtonOnClicked;
	}
	
	public void Show(UI_MissionRelate parent, MissionUnlockType type, int missionID)
	{
		uiMissionRelate = parent;
		missionType = type;
		this.missionID = missionID;
		// The scale is reset to one only on the first Show; later shows keep whatever scale the
		// object has.
		if (!hasSetScale) {
			transform.localScale = Vector3.one;
			hasSetScale = true;
		}
		gameObject.SetActiveRecursively(true);
		
		MissionMainOriData oriData = MissionCtrl.GetMissionOriData(type, missionID);
		lMissionName.text = oriData.title;
		// Main missions take their description from the main table indexed by missionID; every
		// other type uses the branch table.
		labelDescribe.text = type == MissionUnlockType.Main ? MissionString.MissionMainDescibe[missionID] : MissionString.MissionBranchDescibe[missionID];
		labelReward.text = oriData.reward_gold.ToString();
		ShowSpecial(type, missionID, spriteExtra1, spriteExtra2, labelExtra1, labelExtra2);
		
		EnableButtons();
		// There is no in-callback, and AnimationOutFinished is the out-callback. The window
		// therefore stays active until its out-animation ends, after 0.3 s of real time by
		// default.
		uiAnimationCtrl.Show(UIAnimationType.Alpha_Scale, null, AnimationOutFinished);
		// A time scale of 0 freezes the game. UI_AnimationCtrl counts realtimeSinceStartup, so the
		// animations still finish.
		GameCtrl.SetTimeScale(0);
		UI_Manage.GetInstance().PushInputEscapeLisener(KeyEscapeClicked);
		UI_Manage.GetInstance().uiCommon.Show(UICommonType.Coin_Gem, uiMissionRelate.CommonButtonClicked);
	}
	
	/// <summary>
	/// The two bonus objectives of the mission, each marked done once it was met in some run.
	/// </summary>
	public static void ShowSpecial(MissionUnlockType type, int missionID, UISprite spriteExtra1, UISprite spriteExtra2, UILabel labelExtra1, UILabel labelExtra2)
	{
		bool done1, done2;
		if (type == MissionUnlockType.Main)
		{
			done1 = MissionMainLoader.GetMissionMainRealData(missionID).hasFinishedSpecial1;
			done2 = MissionMainLoader.GetMissionMainRealData(missionID).hasFinishedSpecial2;
			labelExtra1.text = MissionString.SpecialMissionMainDescibe1[missionID];
			labelExtra2.text = MissionString.SpecialMissionMainDescibe2[missionID];
		}
		else
		{
			done1 = MissionBranchLoader.GetMissionBranchRealData(missionID).hasFinishedSpecial1;
			done2 = MissionBranchLoader.GetMissionBranchRealData(missionID).hasFinishedSpecial2;
			labelExtra1.text = MissionString.SpecialMissionBranchDescibe1[missionID];
			labelExtra2.text = MissionString.SpecialMissionBranchDescibe2[missionID];
		}
		spriteExtra1.spriteName = done1 ? MyString.SpecMisFinishedUIname : MyString.SpecMisNoHaveUIname;
		spriteExtra2.spriteName = done2 ? MyString.SpecMisFinishedUIname : MyString.SpecMisNoHaveUIname;
	}
	
	public void Hide()
	{
		DisableButtons();
		GameCtrl.RecoverTimeScale();
		UI_Manage.GetInstance().PopInputEscapeLisener(KeyEscapeClicked);
		// The money bar answers the HUD again.
		if (UI_Manage.GetInstance().uiPlayingUICreator.IsShowing())
		{
			UI_Manage.GetInstance().uiPlayingUICreator.ShowUICommon();
		}
		uiAnimationCtrl.Hide(false);
	}
	
	public void AnimationOutFinished()
	{
		gameObject.SetActiveRecursively(false);
	}
	
	public void EnableButtons()
	{
		buttonAccept.isEnabled = true;
		buttonRefuse.isEnabled = true;
	}
	
	public void DisableButtons()
	{
		buttonAccept.isEnabled = false;
		buttonRefuse.isEnabled = false;
	}
	
	/// <summary>
	/// Escape refuses, while the refuse button is shown and enabled.
	/// </summary>
	public void KeyEscapeClicked()
	{
		if (buttonRefuse.gameObject.active && buttonRefuse.isEnabled)
		{
			ButtonOnClicked(buttonRefuse.gameObject);
		}
	}
	
	void ButtonOnClicked(GameObject button)
	{
		if (button == buttonAccept.gameObject)
		{
			AudioController.GetInstance().PlaySound(AudioName.ui_button_normal);
			// Hide runs before AcceptMission, so time is restored and the Escape listener is
			// popped before the mission starts.
			Hide();
			MissionCtrl.GetInstance().AcceptMission(missionType, missionID);
		}
		else if (button == buttonRefuse.gameObject)
		{
			AudioController.GetInstance().PlaySound(AudioName.ui_button_close);
			Hide();
		}
	}
}
