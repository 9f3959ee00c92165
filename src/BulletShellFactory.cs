using System;
using System.Collections.Generic;
using UnityEngine;

public class BulletShellFactory
{
	public static BulletShellFactory GetInstance() { throw new System.NotImplementedException(); }
	public void GenerateBulletShell(BulletType type, Vector3 pos, Vector3 heading) { throw new System.NotImplementedException(); }
}
