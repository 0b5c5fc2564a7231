/*
 * Opens the quit panel when Escape, which Unity also reports for the Android back key, is pressed
 * in the Home state; its Yes and No buttons quit the app or close the panel.
 */
using UnityEngine;

public class QuitManager : MonoBehaviour {

	public GameObject quitPanel;

	void  Update () {

		// The activeInHierarchy check keeps a repeat press from replaying the sound while the
		// panel is already open.
		if (Input.GetKeyDown(KeyCode.Escape) && GameManager.Instance.currentState == GameManager.GameState.Home && !quitPanel.activeInHierarchy) {
			
			SoundManager.Instance.PlayAudioSourceWithName ("Button");
			quitPanel.SetActive (true);
		}
	}

	public void onQuitYes()
	{
		SoundManager.Instance.PlayAudioSourceWithName ("Button");
		Application.Quit ();
	}

	public void onQuitNo()
	{
		SoundManager.Instance.PlayAudioSourceWithName ("Button");
		quitPanel.SetActive (false);
	}
		
}
