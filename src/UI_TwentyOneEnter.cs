using System;
using System.Collections.Generic;
using UnityEngine;

public class UI_TwentyOneEnter : MonoBehaviour
{
	public void DisableButtons() { throw new System.NotImplementedException(); }
	public void EnableButtons() { throw new System.NotImplementedException(); }
	public void Hide(object param) { throw new System.NotImplementedException(); }
	public void KeyEscapeClicked() { throw new System.NotImplementedException(); }
	public void Show(UI_TwentyOne parent) { throw new System.NotImplementedException(); }
}
