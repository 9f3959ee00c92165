using System;
using System.Collections.Generic;
using UnityEngine;

public class UI_Map_MapCtrl : MonoBehaviour
{
	public void DisableButtons() { throw new System.NotImplementedException(); }
	public void EnableButtons() { throw new System.NotImplementedException(); }
	public void Hide() { throw new System.NotImplementedException(); }
	public void HideAnimalSkinHints() { throw new System.NotImplementedException(); }
	public void Show() { throw new System.NotImplementedException(); }
}
