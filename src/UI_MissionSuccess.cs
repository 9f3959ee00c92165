using System;
using System.Collections.Generic;
using UnityEngine;

public class UI_MissionSuccess : MonoBehaviour
{
	public void DisableButtons() { throw new System.NotImplementedException(); }
	public void EnableButtons() { throw new System.NotImplementedException(); }
	public void KeyEscapeClicked() { throw new System.NotImplementedException(); }
	public void Show(UI_MissionRelate parent) { throw new System.NotImplementedException(); }
}
