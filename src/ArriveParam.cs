/*
 * Holds where to arrive and with what deceleration and speed type.
 */
using UnityEngine;

public class ArriveParam
{
	public Deceleration deceleration;
	public Vector3 destination;
	public SpeedType speedType;
}
