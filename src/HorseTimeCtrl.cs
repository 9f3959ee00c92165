using System;
using System.Collections.Generic;
using UnityEngine;

public class HorseTimeCtrl
{
	public void MyUpdate(float deltaTime) { throw new System.NotImplementedException(); }
	public void RecoverMaxRuntime() { throw new System.NotImplementedException(); }
}
