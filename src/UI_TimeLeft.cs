using System;
using System.Collections.Generic;
using UnityEngine;

public class UI_TimeLeft : MonoBehaviour
{
	public void Hide() { throw new System.NotImplementedException(); }
	public void SetTimeLeft(float time) { throw new System.NotImplementedException(); }
}
