using System;
using System.Collections.Generic;
using UnityEngine;

public class UIDartPara
{
	public UIDartPara(DartWindows window, UIWindows whichCall) { throw new System.NotImplementedException(); }
}
