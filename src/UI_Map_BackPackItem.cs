using System;
using System.Collections.Generic;
using UnityEngine;

public class UI_Map_BackPackItem : MonoBehaviour
{
	public GameObject objectButtonUse;
	public void Show(UI_Map_BackPackCtrl parent, DropGoodsType type) { throw new System.NotImplementedException(); }
}
