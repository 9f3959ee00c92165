using System;
using System.Collections.Generic;
using UnityEngine;

public class UI_TwentyOnePlaying : MonoBehaviour
{
	public void DisableButtons() { throw new System.NotImplementedException(); }
	public void EnableButtons() { throw new System.NotImplementedException(); }
	public PriceType GetBetType() { throw new System.NotImplementedException(); }
	public void Hide() { throw new System.NotImplementedException(); }
	public void KeyEscapeClicked() { throw new System.NotImplementedException(); }
	public void SetWindowState(TwentyOneWindowState state) { throw new System.NotImplementedException(); }
	public void Show(UI_TwentyOne parent, TwentyOneWindows window) { throw new System.NotImplementedException(); }
	public void UpdateScore(bool finish) { throw new System.NotImplementedException(); }
}
