using System;
using System.Collections.Generic;
using UnityEngine;

public class UI_Shop_BoxOpen : MonoBehaviour
{
	public void Hide() { throw new System.NotImplementedException(); }
	public void Show(int boxID) { throw new System.NotImplementedException(); }
}
