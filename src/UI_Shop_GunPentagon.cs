using System;
using System.Collections.Generic;
using UnityEngine;

public class UI_Shop_GunPentagon
{
	public static UI_Shop_GunPentagon Instance { get { throw new System.NotImplementedException(); } }
	public void DestroyPentagon() { throw new System.NotImplementedException(); }
	public Texture GeneratePentagon(List<float> values) { throw new System.NotImplementedException(); }
}
