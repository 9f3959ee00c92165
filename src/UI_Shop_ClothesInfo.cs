using System;
using System.Collections.Generic;
using UnityEngine;

public class UI_Shop_ClothesInfo : MonoBehaviour
{
	public void Hide() { throw new System.NotImplementedException(); }
	public void Show(int headID, int bodyID, int pantID) { throw new System.NotImplementedException(); }
	public void UpdateState(int headID, int bodyID, int pantID) { throw new System.NotImplementedException(); }
	public void UpdateVipDefenceNum() { throw new System.NotImplementedException(); }
}
