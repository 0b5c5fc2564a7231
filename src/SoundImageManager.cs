using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// This code is for switching the Sound On/Off button sprites.
/// </summary>
public class SoundImageManager : MonoBehaviour {

	public Button soundButton;
	public Sprite SoundActive;
	public Sprite SoundDeActive;

	/// <summary>
	/// State comes from the current sprite, so the starting sprite must match the starting sound
	/// state or the icon stays inverted.
	/// </summary>
	public void onSoundButtonPress()
	{
		SoundManager.Instance.PlayAudioSourceWithName ("Button");
		if (soundButton.image.sprite == SoundActive) {

			soundButton.image.sprite = SoundDeActive;
		}
		else
		{
			soundButton.image.sprite = SoundActive;
		}

		SoundManager.Instance.ToggleSound ();
	
	}

}
