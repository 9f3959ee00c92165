using System;
using System.Collections.Generic;
using UnityEngine;

public class UI_PlayingUI_SubBloods : MonoBehaviour
{
	public void ShowMyBloodSub(int blood) { throw new System.NotImplementedException(); }
}
