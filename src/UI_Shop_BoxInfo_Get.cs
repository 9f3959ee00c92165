using System;
using System.Collections.Generic;
using UnityEngine;

public class UI_Shop_BoxInfo_Get : MonoBehaviour
{
	public void Hide(bool enforce) { throw new System.NotImplementedException(); }
	public void Show(int boxID) { throw new System.NotImplementedException(); }
}
