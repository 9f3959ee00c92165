using System;
using System.Collections.Generic;
using UnityEngine;

public enum UICommonButtons
{
	Back,
	BloodAdd,
	GemAdd,
	GoldAdd,
	MiniMapPack,
}
