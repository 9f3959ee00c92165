using UnityEngine;

/// <summary>
/// Show parameter: which quick-draw screen to open and which window asked for it.
/// </summary>
public class UIQrPara
{
	public QuickDrawWindows showWhich;
	public UIWindows whichCallMe;

	public UIQrPara(QuickDrawWindows _windows, UIWindows _whichCall)
	{
		showWhich = _windows;
		whichCallMe = _whichCall;
	}
}
