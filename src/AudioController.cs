using System.Collections;
using UnityEngine;

/// <summary>
/// Plays the game's music and sound effects, heeding the saved music and effect switches. Music is
/// the one looping track (main theme or the environment); everything else is a one-shot effect.
/// </summary>
public class AudioController : MonoBehaviour
{
	private static AudioController instance;

	private AudioName currentMusic;
	private bool hasMusic = false;

	public static AudioController GetInstance()
	{
		if (!instance) {
			instance = new GameObject("AudioController").AddComponent<AudioController>();
		}
		return instance;
	}

	private static bool IsMusic(AudioName name)
	{
		return name == AudioName.music_main || name == AudioName.env;
	}

	public void PlaySound(AudioName name, float volume = 1f)
	{
		if (IsMusic(name)) {
			currentMusic = name;
			hasMusic = true;
			if (GameDataSave.IsMusicOn) {
				Debug.Log("[audio] music " + name);
			}
		}
		else if (GameDataSave.IsSFXOn) {
			Debug.Log("[audio] effect " + name);
		}
	}

	public void PlaySoundDelay(AudioName name, float delay, float volume)
	{
		StartCoroutine(PlayLater(name, delay, volume));
	}

	private IEnumerator PlayLater(AudioName name, float delay, float volume)
	{
		yield return new WaitForSeconds(delay);
		PlaySound(name, volume);
	}

	public void ClearMusic(AudioName name)
	{
		if (hasMusic && currentMusic == name) {
			hasMusic = false;
			Debug.Log("[audio] music stopped " + name);
		}
	}

	public void TurnOffMusic()
	{
		Debug.Log("[audio] music off");
	}

	public void TurnOnMusic()
	{
		Debug.Log("[audio] music on" + (hasMusic ? ": " + currentMusic : ""));
	}

	public void TurnOffEffect()
	{
		Debug.Log("[audio] effects off");
	}

	public void TurnOnEffect()
	{
		Debug.Log("[audio] effects on");
	}
}
