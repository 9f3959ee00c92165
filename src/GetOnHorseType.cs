using System;
using System.Collections.Generic;
using UnityEngine;

public enum GetOnHorseType
{
	HorseBack,
	HorseRight,
	Horseleft,
	OutFromBack,
}
