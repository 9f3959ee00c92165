using System;
using System.Collections.Generic;
using UnityEngine;

public class UI_PlayingUI_WeaponList : MonoBehaviour
{
	public void InitItems() { throw new System.NotImplementedException(); }
}
