using System;
using System.Collections.Generic;
using UnityEngine;

public class ParticleIgnoreTimeScale : MonoBehaviour
{
	public void Play(float time) { throw new System.NotImplementedException(); }
}
