using System;
using System.Collections.Generic;
using UnityEngine;

public class BridgeRenderer
{
	public void SetTransform(Transform hand, Transform bride) { throw new System.NotImplementedException(); }
}
