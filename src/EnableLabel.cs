/*
 * Unlocks the level-select button for the level after the current one.
 */
using UnityEngine;

public class EnableLabel : MonoBehaviour
{
	public static EnableLabel instance;

	// Use this for initialization
	void Start ()
	{
		instance = this;
	}

	public void UnLockLevel ()
	{
		int levelNumber = 0;
		if (LevelManager.currentLevelIndex < ButtonGenerationScript.instance.totalLevels) {
			levelNumber = LevelManager.currentLevelIndex + 1;
		} else {
			levelNumber = LevelManager.currentLevelIndex;
		}
		// The child index is totalLevels minus the level number, so with 30 levels and index 4,
		// level 5 is child 25; at the last index the number isn't advanced.
		GameObject button = transform.GetChild (ButtonGenerationScript.instance.totalLevels - (levelNumber)).gameObject;
		print (button.name);
		button.GetComponent<UnityEngine.UI.Button> ().enabled = true;
		button.transform.GetChild (0).gameObject.SetActive (true);
		button.transform.GetChild (1).gameObject.SetActive (false);
	}

}
