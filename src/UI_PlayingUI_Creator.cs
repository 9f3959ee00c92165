using System;
using System.Collections.Generic;
using UnityEngine;

public class UI_PlayingUI_Creator : MonoBehaviour, UIBase
{
	public void Show(object param) { throw new System.NotImplementedException(); }
	public void Hide(object param) { throw new System.NotImplementedException(); }
	public void CheckBloodHints() { throw new System.NotImplementedException(); }
	public void CheckButtonMissionScale() { throw new System.NotImplementedException(); }
	public void CheckShootAndReloadButton() { throw new System.NotImplementedException(); }
	public void EnableButtons() { throw new System.NotImplementedException(); }
	public void HideAimFollowTagetUI() { throw new System.NotImplementedException(); }
	public bool IsShowing() { throw new System.NotImplementedException(); }
	public void SetAimFollowTarget(Transform target) { throw new System.NotImplementedException(); }
	public void ShopWeaponChange(int weaponID, bool isGun) { throw new System.NotImplementedException(); }
	public void ShowAimFollowTagetUI() { throw new System.NotImplementedException(); }
	public void ShowHeadshoot() { throw new System.NotImplementedException(); }
	public void ShowUICommon() { throw new System.NotImplementedException(); }
	public void DisableButtons() { throw new System.NotImplementedException(); }
}
