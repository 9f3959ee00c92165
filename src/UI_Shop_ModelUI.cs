using System;
using System.Collections.Generic;
using UnityEngine;

public class UI_Shop_ModelUI : MonoBehaviour
{
	public void Hide() { throw new System.NotImplementedException(); }
	public void Show(Texture texture) { throw new System.NotImplementedException(); }
}
