using System;
using System.Collections.Generic;
using UnityEngine;

public enum BloodAddState
{
	Null,
	ShowBig,
	ShowBuyBig,
	ShowBuySmall,
	ShowSmall,
}
