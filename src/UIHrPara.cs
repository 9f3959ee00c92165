using UnityEngine;

/// <summary>
/// Show parameter: which horse-ride screen to open and which window asked for it.
/// </summary>
public class UIHrPara
{
	public HorseRideWindows showWhich;
	public UIWindows whichCallMe;

	public UIHrPara(HorseRideWindows _windows, UIWindows _whichCall)
	{
		showWhich = _windows;
		whichCallMe = _whichCall;
	}
}
