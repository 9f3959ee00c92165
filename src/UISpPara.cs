/*
 * Holds a shoot-practice window to show and the window that asked for it.
 */
using UnityEngine;

public class UISpPara{
	public ShootPracticeWindows showWhich;
	public UIWindows whichCallMe;
	
	public UISpPara(){
	}
	public UISpPara(ShootPracticeWindows _windows, UIWindows _whichCall){
		showWhich=_windows;
		whichCallMe=_whichCall;
	}
}
