using System;
using System.Collections.Generic;
using UnityEngine;

public enum UIAnimationType
{
	Alpha,
	Alpha_Scale,
}
