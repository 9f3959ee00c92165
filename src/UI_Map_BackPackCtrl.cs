/*
 * Runs the backpack side of the map screen: four category tabs each fill the slot list uiMapList
 * with a fixed set of goods. A tab click goes through SetEquipmentType, which restyles the tabs
 * with SetEquipButton, fills slots with UpdateState and caches the choice in curPackWindow. Show
 * hides the expand and sell panels and applies a tab. Hide clears the cache to PackWindow.Null so
 * the next Show rebuilds. While a map-item expand tutorial step is active, an Escape, new touch or
 * mouse press ends the tutorial.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_Map_BackPackCtrl : MonoBehaviour 
{
	/// <summary>
	/// Overwritten by every Show; ButtonOnClicked reads uiMap.uiMapCtrl, so it needs a UI_Map set
	/// by Show or in the inspector.
	/// </summary>
	public UI_Map uiMap;
	public UI_Map_PackExpand uiPackExpand;
	public UI_Map_PackSell uiPackSell;
	
	public UIButton buttonBlood;
	public UIButton buttonBullet;
	public UIButton buttonGunPart;
	public UIButton buttonAniSkin;
	
	public UISprite BloodFront;
	public UISprite BulletFront;
	public UISprite GunPartFront;
	public UISprite AniSkinFront;
	
	/// <summary>
	/// UpdateState indexes slots 0 to 4 directly, so the gun part and animal skin tabs need at
	/// least five entries here.
	/// </summary>
	public List< UI_Map_BackPackItem > uiMapList = new List<UI_Map_BackPackItem>();
	
	/// <summary>
	/// Last tab applied; PackWindow.Null after Hide, which makes the next SetEquipmentType redraw.
	/// </summary>
	private PackWindow curPackWindow;
	
	/// <summary>
	/// With the defaults the focused tab sits 8 units further left than the others (-358 against
	/// -350).
	/// </summary>
	public float NormalXpos = -350;
	public float FocusXpos = -358;
	
	/// <summary>
	/// Tab front sprites are tinted NormalColor, and the focused tab FocusColor.
	/// </summary>
	public Color NormalColor = Color.gray;
	public Color FocusColor = Color.white;
	public float ItemStartY = 104;
	public float ItemBetweenY = 74;
	
	// Use this for initialization
	void Start () 
	{
		UIEventListener.Get(buttonBlood.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get(buttonBullet.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get(buttonGunPart.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get(buttonAniSkin.gameObject).onClick = ButtonOnClicked;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Polled every frame; the five MapItem expand steps share one branch.
		switch(UI_Manage.GetInstance().uiCommon.uiTutorial.GetCurStep())
		{
		case TutorialStep.MapItem0_Expand:
		case TutorialStep.MapItem1_Expand:
		case TutorialStep.MapItem2_Expand:
		case TutorialStep.MapItem3_Expand:
		case TutorialStep.MapItem4_Expand:
			 
			// A new first touch, a left mouse press or Escape ends the whole tutorial by jumping
			// to FinishedAll.
			if(Input.GetKeyDown(KeyCode.Escape) || (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began ||
				Input.GetMouseButtonDown(0)))
			{
			    UI_Manage.GetInstance().uiCommon.uiTutorial.SetTutorialShow(TutorialStep.FinishedAll);
			}
			
			break;
		}
	}
	
	#region 供外界调用的函数,可用于设置初试时的界面
	/// <summary>
	/// The expand and sell sub-panels are hidden each time the backpack opens.
	/// </summary>
	public void Show(PackWindow window, UI_Map uiParent)
	{
		uiMap = uiParent;
		
		SetEquipmentType(window);
		uiPackExpand.Hide(true);
		uiPackSell.Hide(true);
	}
	
	public void Hide()
	{
		curPackWindow = PackWindow.Null;
		gameObject.SetActiveRecursively(false);
	}
	
	// 启用禁用按钮
	public void EnableButtons()
	{
		buttonBlood.isEnabled = true;
		buttonBullet.isEnabled = true;
		buttonGunPart.isEnabled = true;
		buttonAniSkin.isEnabled = true;
	}
	public void DisableButtons()
	{
		buttonBlood.isEnabled = false;
		buttonBullet.isEnabled = false;
		buttonGunPart.isEnabled = false;
		buttonAniSkin.isEnabled = false;
	}
	#endregion
	
	/// <summary>
	/// Skips all work when type is already shown. Example: after Hide sets curPackWindow to Null,
	/// Show(Blood) passes the check and redraws; a later click on the blood tab returns at once.
	/// </summary>
	public void SetEquipmentType(PackWindow type)
	{
		if(curPackWindow == type)
			return;
		
		SetEquipButton(type);
		UpdateState(type);
		
		curPackWindow = type;
	}
	
	/// <summary>
	/// Refreshes the current tab's slots, bypassing the same-type check in SetEquipmentType.
	/// </summary>
	public void UpdateState()
	{
		UpdateState(curPackWindow);
	}
	
	/// <summary>
	/// Each case activates as many slots as it fills, then binds each slot to one goods type; a
	/// type outside the four cases, such as Null, leaves the slots unchanged.
	/// </summary>
	public void UpdateState(PackWindow type)
	{
		switch(type)
		{
		case PackWindow.Blood:
			SetItemNumber(2);
			uiMapList[0].Show(this, DropGoodsType.BloodVial);
			uiMapList[1].Show(this, DropGoodsType.BigBloodVial);
			break;
		case PackWindow.Bullet:
			SetItemNumber(3);
			uiMapList[0].Show(this, DropGoodsType.PistolAmmo);
			uiMapList[1].Show(this, DropGoodsType.ShotgunAmmo);
			uiMapList[2].Show(this, DropGoodsType.RifleAmmo);
			break;
		case PackWindow.GunPart:
			SetItemNumber(5);
			uiMapList[0].Show(this, DropGoodsType.GunPart1);
			uiMapList[1].Show(this, DropGoodsType.GunPart2);
			uiMapList[2].Show(this, DropGoodsType.GunPart3);
			uiMapList[3].Show(this, DropGoodsType.GunPart4);
			uiMapList[4].Show(this, DropGoodsType.WHISKY);
			break;
		case PackWindow.AniSkin:
			SetItemNumber(5);
			uiMapList[0].Show(this, DropGoodsType.FoxSkin);
			uiMapList[1].Show(this, DropGoodsType.DeerSkin);
			uiMapList[2].Show(this, DropGoodsType.WolfSkin);
			uiMapList[3].Show(this, DropGoodsType.BearSkin);
			uiMapList[4].Show(this, DropGoodsType.CheetahSkin);
			break;
		}
	}

	/// <summary>
	/// Clamps number into 0..uiMapList.Count, activates that many leading slots and deactivates the
	/// rest. Example with five slots: number 2 turns slots 0 and 1 on and 2 to 4 off; number 7
	/// becomes 5 and turns all on.
	/// </summary>
	private void SetItemNumber(int number)
	{
		if(number < 0)
			number = 0;
		if(number > uiMapList.Count)
			number = uiMapList.Count;

		for(int i=0; i<number; i++)
		{
			uiMapList[i].gameObject.SetActiveRecursively(true);
		}
		for(int i=number; i<uiMapList.Count; i++)
		{
			uiMapList[i].gameObject.SetActiveRecursively(false);
		}
	}

	/// <summary>
	/// All four tabs are first reset to normal tint and x position, then only the chosen one is
	/// moved and tinted; y and z are kept because only pos.x changes, and Null leaves every tab
	/// normal.
	/// </summary>
	private void SetEquipButton(PackWindow type)
	{
		// 设置所有为正常情况
		BloodFront.color = NormalColor;
		BulletFront.color = NormalColor;
		GunPartFront.color = NormalColor;
		AniSkinFront.color = NormalColor;
		
		Vector3 pos = Vector3.zero;
		pos = buttonBlood.transform.localPosition;
		pos.x = NormalXpos;
		buttonBlood.transform.localPosition = pos;

		pos = buttonBullet.transform.localPosition;
		pos.x = NormalXpos;
		buttonBullet.transform.localPosition = pos;

		pos = buttonGunPart.transform.localPosition;
		pos.x = NormalXpos;
		buttonGunPart.transform.localPosition = pos;

		pos = buttonAniSkin.transform.localPosition;
		pos.x = NormalXpos;
		buttonAniSkin.transform.localPosition = pos;
		
		switch(type)
		{
		case PackWindow.Blood:
			BloodFront.color = FocusColor;
			pos = buttonBlood.transform.localPosition;
			pos.x = FocusXpos;
			buttonBlood.transform.localPosition = pos;
			break;
		case PackWindow.Bullet:
			BulletFront.color = FocusColor;
			pos = buttonBullet.transform.localPosition;
			pos.x = FocusXpos;
			buttonBullet.transform.localPosition = pos;
			break;
		case PackWindow.GunPart:
			GunPartFront.color = FocusColor;
			pos = buttonGunPart.transform.localPosition;
			pos.x = FocusXpos;
			buttonGunPart.transform.localPosition = pos;
			break;
		case PackWindow.AniSkin:
			AniSkinFront.color = FocusColor;
			pos = buttonAniSkin.transform.localPosition;
			pos.x = FocusXpos;
			buttonAniSkin.transform.localPosition = pos;
			break;
		}
	}

	#region 按钮回调函数
	/// <summary>
	/// Every click here first hides the animal-skin hints on the map; clicking the tab already
	/// shown still plays the sound, but SetEquipmentType then does nothing.
	/// </summary>
	private void ButtonOnClicked(GameObject button)
	{
		uiMap.uiMapCtrl.HideAnimalSkinHints();
		
		if(button == buttonBlood.gameObject)
		{
			AudioController.GetInstance().PlaySound(AudioName.ui_button_normal, 1);
			
			SetEquipmentType(PackWindow.Blood);
		}
		else if(button == buttonBullet.gameObject)
		{
			AudioController.GetInstance().PlaySound(AudioName.ui_button_normal, 1);
			
			SetEquipmentType(PackWindow.Bullet);
		}
		else if(button == buttonGunPart.gameObject)
		{
			AudioController.GetInstance().PlaySound(AudioName.ui_button_normal, 1);
			
			SetEquipmentType(PackWindow.GunPart);
		}
		else if(button == buttonAniSkin.gameObject)
		{
			AudioController.GetInstance().PlaySound(AudioName.ui_button_normal, 1);
			
			SetEquipmentType(PackWindow.AniSkin);
		}
	}



	#endregion
}
