/*
 * Handles a click on one generated level button: recovers the level number from the button's name,
 * stores it as LevelManager.currentLevelIndex, then hides the UI, enters GamePlay, starts the game
 * and hides a loaded banner.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonSetup : MonoBehaviour {

	public GameObject myText;
	public GameObject myLock;
	public Button myButton;
	public static ButtonSetup instance;
	public int  levelNumber;

	// Use this for initialization
	void Start () {
		instance = this;
		GetComponent<Button>().onClick.AddListener(() => { clickMe(); } );
	}

	public void clickMe()
	{
		SoundManager.Instance.PlayAudioSourceWithName ("Button");
		string str = gameObject.name;
		// Relies on the "Level - Button N" name from ButtonGenerationScript, whose prefix is 15
		// characters long.
		string numberText = str.Substring(15 , str.Length - 15);
		numberText = numberText.Trim();
		levelNumber = int.Parse(numberText);


		LevelManager.currentLevelIndex = levelNumber;
		UIManager.Instance.InactiveAllWithFaddingEffect();
		GameManager.Instance.currentState = GameManager.GameState.GamePlay;
		EventManager.Instance.StartGame();
		if (GoogleMobileAdsDemoScript.bannerLoaded) {
			GoogleMobileAdsDemoScript._instance.bannerView.Hide ();
		}
	}

}
