using System;
using System.Collections.Generic;
using UnityEngine;

public class UI_PlayingUI_DropList : MonoBehaviour
{
	public void GenerateDropItem(DropGoodsType type, int num) { throw new System.NotImplementedException(); }
}
