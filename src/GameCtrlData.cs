using System;
using System.Collections.Generic;
using UnityEngine;

public static class GameCtrlData
{
	public static float updateTime;
}
