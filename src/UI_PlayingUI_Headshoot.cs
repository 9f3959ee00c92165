using System;
using System.Collections.Generic;
using UnityEngine;

public class UI_PlayingUI_Headshoot : MonoBehaviour
{
	public void Hide() { throw new System.NotImplementedException(); }
	public void Show() { throw new System.NotImplementedException(); }
}
