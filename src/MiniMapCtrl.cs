using System;
using System.Collections.Generic;
using UnityEngine;

public class MiniMapCtrl
{
	public static MiniMapCtrl Instance { get { throw new System.NotImplementedException(); } }
	public void Hide() { throw new System.NotImplementedException(); }
	public void Show(MiniMapState state) { throw new System.NotImplementedException(); }
}
