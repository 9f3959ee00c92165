using System;
using System.Collections.Generic;
using UnityEngine;

public enum ColliderBodyParts
{
	Body,
	Head,
}
