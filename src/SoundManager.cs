using UnityEngine;

/// <summary>
/// Plays the AudioSource of the given name unless sound is switched off.
/// </summary>
public class SoundManager : MonoBehaviour
{
	public static SoundManager Instance;

	public AudioSource[] audioSources;
	private bool isSoundOff;

	private void Awake ()
	{
		Instance = this;
	}

	public void PlayAudioSourceWithName (string sourceName)
	{
		if (isSoundOff) {
			return;
		}
		foreach (AudioSource source in audioSources) {
			if (source.name == sourceName) {
				source.Play ();
			}
		}
	}

	public void ToggleSound ()
	{
		isSoundOff = !isSoundOff;
	}
}
