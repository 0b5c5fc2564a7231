/*
 * Holds the UI button handlers for rate, home play, fail retry, success continue and back. Each
 * one plays the Button sound, then either switches panels through UIManager or starts a level
 * through GameManager and EventManager, and shows or hides the banner ad.
 */
using UnityEngine;

public class PanelSwitch : MonoBehaviour {

	public GameObject ratePanel;

	public static PanelSwitch Instance;

	void Awake()
	{
		Instance = this;
	}

	public void RateClick()
	{
		SoundManager.Instance.PlayAudioSourceWithName ("Button");
		ratePanel.SetActive(true);
	}

	public void OnPlayClickHome()
	{
		SoundManager.Instance.PlayAudioSourceWithName ("Button");
		UIManager.Instance.ActivePanelForThisKeyWithFadding("Level");
		if (GoogleMobileAdsDemoScript.bannerLoaded) {
			GoogleMobileAdsDemoScript._instance.bannerView.Hide ();
		}
	}

	public void OnPlayClickFail()
	{
		SoundManager.Instance.PlayAudioSourceWithName ("Button");
		UIManager.Instance.InactiveAllWithFaddingEffect();
		GameManager.Instance.currentState = GameManager.GameState.GamePlay;
		EventManager.Instance.StartGame();
		if (GoogleMobileAdsDemoScript.bannerLoaded) {
			GoogleMobileAdsDemoScript._instance.bannerView.Hide ();
		}
	}

	public void OnPlayClickSuccess()
	{        
		// FailForSkip is reset to 0 both here and on Back.
		PlayerPrefs.SetInt ("FailForSkip",0);
        SoundManager.Instance.PlayAudioSourceWithName ("Button");    

		// Advances to the next level unless the current one equals totalLevels, which is read
		// through ButtonGenerationScript.instance (assigned in that script's Start). With 10
		// levels, index 4 becomes 5, while index 10 stays 10 and is replayed.
		if (LevelManager.currentLevelIndex != ButtonGenerationScript.instance.totalLevels) {
			LevelManager.currentLevelIndex++;
		}
		if (GoogleMobileAdsDemoScript.bannerLoaded) {
			GoogleMobileAdsDemoScript._instance.bannerView.Hide ();
		}
		UIManager.Instance.InactiveAllWithFaddingEffect();
		GameManager.Instance.currentState = GameManager.GameState.GamePlay;
		EventManager.Instance.StartGame();
	}

	public void OnBackButtonPressed()
	{
		PlayerPrefs.SetInt ("FailForSkip",0);
		SoundManager.Instance.PlayAudioSourceWithName ("Button");
		UIManager.Instance.ActivePanelForThisKeyWithFadding("Home");
		// Ads are shown on the way home only while no RemoveAds key exists.
		if (!PlayerPrefs.HasKey ("RemoveAds")) {
			if (GoogleMobileAdsDemoScript.bannerLoaded) {
				GoogleMobileAdsDemoScript._instance.bannerView.Show ();
			}
			if (GoogleMobileAdsDemoScript.launchTimeAd) {
				GoogleMobileAdsDemoScript._instance.ShowAdWhenBackToHomePanel ();
			}
		}
	}

}
