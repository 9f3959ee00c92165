using System;
using System.Collections.Generic;
using UnityEngine;

public enum ModelBonesType
{
	Cowboy,
	Horse,
	Lady,
	NPC,
}
