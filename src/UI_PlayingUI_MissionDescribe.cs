using System;
using System.Collections.Generic;
using UnityEngine;

public class UI_PlayingUI_MissionDescribe : MonoBehaviour
{
	public void DisableButtons() { throw new System.NotImplementedException(); }
	public void EnableButtons() { throw new System.NotImplementedException(); }
	public void HideForce() { throw new System.NotImplementedException(); }
	public void Show() { throw new System.NotImplementedException(); }
}
