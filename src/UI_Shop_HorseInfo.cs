using System;
using System.Collections.Generic;
using UnityEngine;

public class UI_Shop_HorseInfo : MonoBehaviour
{
	public void Hide() { throw new System.NotImplementedException(); }
	public void Show(int horseID) { throw new System.NotImplementedException(); }
	public void UpdateState(int horseID) { throw new System.NotImplementedException(); }
}
