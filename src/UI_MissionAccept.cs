using System;
using System.Collections.Generic;
using UnityEngine;

public class UI_MissionAccept : MonoBehaviour
{
	public void DisableButtons() { throw new System.NotImplementedException(); }
	public void EnableButtons() { throw new System.NotImplementedException(); }
	public void KeyEscapeClicked() { throw new System.NotImplementedException(); }
	public void Show(UI_MissionRelate parent, MissionUnlockType type, int missionID) { throw new System.NotImplementedException(); }
}
