/*
 * Fades a black image in, swaps panels through UIManager at full black, then fades out and hides
 * itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FadeManager : MonoBehaviour
{
	public static FadeManager Instance;
	public Image imageBlack;
	public float fadInOrOutTime = 0.5f;

	void Awake ()
	{
		Instance = this;
		// Starts hidden, and must be made active again before a fade is requested, since a
		// coroutine can't start on an inactive object.
		gameObject.SetActive (false);
	}

	public void ActiveThisWithFaddingEffect (GameObject panel)
	{
		StartCoroutine (FadingEffect (panel));
	}

	IEnumerator FadingEffect (GameObject panel)
	{
		float count = 0;
		while (count < 1.0f) {
			// Steps by the frame's time, so each half of the fade takes fadInOrOutTime.
			count += Time.deltaTime / fadInOrOutTime;
			imageBlack.color = new Color (0, 0, 0, count);
			yield return null;
		}
		UIManager.Instance.InactiveAll ();
		if (panel != null) {
			panel.SetActive (true);
		}
		count = 0;
		while (count < 1.0f) {
			count += Time.deltaTime / fadInOrOutTime;
			imageBlack.color = new Color (0, 0, 0, 1 - count);
			yield return null;
		}
		gameObject.SetActive (false);
	}
}
