using System;
using System.Collections.Generic;
using UnityEngine;

public class UI_MissionRelate_Creator : MonoBehaviour, UIBase
{
	public void Show(object param) { throw new System.NotImplementedException(); }
	public void Hide(object param) { throw new System.NotImplementedException(); }
	public void GiveUpMission() { throw new System.NotImplementedException(); }
	public void RetryMission() { throw new System.NotImplementedException(); }
	public void DisableButtons() { throw new System.NotImplementedException(); }
	public void EnableButtons() { throw new System.NotImplementedException(); }
}
