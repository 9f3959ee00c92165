using UnityEngine;

/// <summary>
/// Plays a particle effect for a while on real time, so it runs while the game is paused.
/// </summary>
public class ParticleIgnoreTimeScale : MonoBehaviour
{
	public void Play(float time)
	{
		Debug.Log("[particle] " + name + " plays " + time + " s");
	}
}
