using System;
using System.Collections.Generic;
using UnityEngine;

public class ScreenAdaptorRoot : MonoBehaviour
{
	public void Adjust() { throw new System.NotImplementedException(); }
}
