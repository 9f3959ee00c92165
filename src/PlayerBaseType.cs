using System;
using System.Collections.Generic;
using UnityEngine;

public enum PlayerBaseType
{
	Cowboy,
	Horse,
	Enemy,
}
