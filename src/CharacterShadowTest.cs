using System;
using System.Collections.Generic;
using UnityEngine;

public class CharacterShadowTest : MonoBehaviour
{
	public int shadowCasterLayer;
}
