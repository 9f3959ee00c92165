using System;
using System.Collections.Generic;
using UnityEngine;

public class UIQrPara
{
	public UIQrPara(QuickDrawWindows window, UIWindows whichCall) { throw new System.NotImplementedException(); }
}
