using System;
using System.Collections.Generic;
using UnityEngine;

public class UI_Common_ScreenEffect : MonoBehaviour
{
	public void ShowScreenEffect(ScreenColorEffect effect) { throw new System.NotImplementedException(); }
}
