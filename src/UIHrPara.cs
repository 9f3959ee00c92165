using System;
using System.Collections.Generic;
using UnityEngine;

public class UIHrPara
{
	public UIHrPara(HorseRideWindows window, UIWindows whichCall) { throw new System.NotImplementedException(); }
}
