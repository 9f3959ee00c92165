using System;
using System.Collections.Generic;
using UnityEngine;

public class ShootPosCtrl
{
	public static ShootPosCtrl GetInstance() { throw new System.NotImplementedException(); }
	public void UpdateCanShootPos(Vector3 pos) { throw new System.NotImplementedException(); }
}
