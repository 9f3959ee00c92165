using System;
using System.Collections.Generic;
using UnityEngine;

public class UI_MainMenu_Creator : MonoBehaviour
{
	public void CheckSpecialOffer() { throw new System.NotImplementedException(); }
	public void UpdateSevenBonusPoint() { throw new System.NotImplementedException(); }
}
