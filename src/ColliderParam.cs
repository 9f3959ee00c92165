using System;
using System.Collections.Generic;
using UnityEngine;

public class ColliderParam
{
	public ColliderType collideType;
	public object extraCollider;
}
