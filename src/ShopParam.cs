using UnityEngine;

/// <summary>
/// The tab the shop opens on, the window that opened it, and what that window wants back when the
/// shop closes (the mission-failed window's UIMissionRelatePara).
/// </summary>
public class ShopParam
{
	public ShopWindow window;
	public UIWindows whichCall;
	public object extraParam;

	public ShopParam(ShopWindow window, UIWindows whichCall, object extraParam = null)
	{
		this.window = window;
		this.whichCall = whichCall;
		this.extraParam = extraParam;
	}
}
