/*
 * Ways of getting on the horse, named by the side used.
 */
using UnityEngine;

public enum GetOnHorseType
{
	HorseBack,
	HorseRight,
	Horseleft,
	OutFromBack,
}
