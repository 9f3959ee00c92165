using System;
using System.Collections.Generic;
using UnityEngine;

public class UI_WordsHintAlpha : MonoBehaviour
{
	public void PlayAppearAni(float time) { throw new System.NotImplementedException(); }
}
