using System;
using System.Collections.Generic;
using UnityEngine;

public class ShopParam
{
	public ShopParam(ShopWindow window, UIWindows whichCall, object extraParam = null) { throw new System.NotImplementedException(); }
	public object extraParam;
	public UIWindows whichCall;
	public ShopWindow window;
}
