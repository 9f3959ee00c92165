using System;
using System.Collections.Generic;
using UnityEngine;

public class UI_Map_PackExpand : MonoBehaviour
{
	public void Hide(bool enforce) { throw new System.NotImplementedException(); }
}
