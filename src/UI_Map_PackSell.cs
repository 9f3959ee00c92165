using System;
using System.Collections.Generic;
using UnityEngine;

public class UI_Map_PackSell : MonoBehaviour
{
	public void Hide(bool enforce) { throw new System.NotImplementedException(); }
}
