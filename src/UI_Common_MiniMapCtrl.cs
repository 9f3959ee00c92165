using System;
using System.Collections.Generic;
using UnityEngine;

public class UI_Common_MiniMapCtrl : MonoBehaviour
{
	public void DisableButtons() { throw new System.NotImplementedException(); }
	public void EnableButtons() { throw new System.NotImplementedException(); }
	public void SetMiniMapLisener(Action<UICommonButtons> cb) { throw new System.NotImplementedException(); }
}
