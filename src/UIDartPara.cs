using UnityEngine;

/// <summary>
/// Show parameter: which dart screen to open and which window asked for it.
/// </summary>
public class UIDartPara
{
	public DartWindows showWhich;
	public UIWindows whichCallMe;

	public UIDartPara(DartWindows _windows, UIWindows _whichCall)
	{
		showWhich = _windows;
		whichCallMe = _whichCall;
	}
}
