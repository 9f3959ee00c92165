using System;
using System.Collections.Generic;
using UnityEngine;

public class UI_Shop_KnifeInfo : MonoBehaviour
{
	public void Hide() { throw new System.NotImplementedException(); }
	public void Show(int knifeID) { throw new System.NotImplementedException(); }
}
