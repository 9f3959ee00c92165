using System;
using System.Collections.Generic;
using UnityEngine;

public class UI_VipWindow : MonoBehaviour
{
	public void UpdateState() { throw new System.NotImplementedException(); }
}
