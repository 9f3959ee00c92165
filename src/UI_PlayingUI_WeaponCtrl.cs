using System;
using System.Collections.Generic;
using UnityEngine;

public class UI_PlayingUI_WeaponCtrl : MonoBehaviour
{
	public UI_PlayingUI_WeaponList uiWeaponList;
	public void DisableButtons() { throw new System.NotImplementedException(); }
	public void EnableButtons() { throw new System.NotImplementedException(); }
	public void Show(UI_PlayingUI parent) { throw new System.NotImplementedException(); }
}
