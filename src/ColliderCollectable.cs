using System;
using System.Collections.Generic;
using UnityEngine;

public class ColliderCollectable : MonoBehaviour
{
	public int ID;
	public void ToDestroy(float time) { throw new System.NotImplementedException(); }
}
