/*
 * Holds the current level's settings and the game state that the rotator and stacks read. On the
 * before-play event Initialization copies the settings from LevelManager's current level, so they
 * are in place before the on-play layout and after-play spin handlers run. It also shows the Home
 * panel at start and handles the ad panel buttons.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
	public static GameManager Instance;

	/// <summary>
	/// Not loaded per level: this spacing and dotUpwardSpeed keep whatever values they already
	/// have.
	/// </summary>
	public float distanceBetweenPlayingDot;
	public float dotUpwardSpeed;
	public float rotationalSpeed;
	public int initialDot;
	public int playingDotLeft;
	public int playingDotRight;
	public int playingDotUp;
	public int playingDotBottom;
	public int initialDirection;
	public bool isDirectionChange;
	public float timeAfterDirectionIsChange;
	public bool isRotationalSpeedChange;
	public float timeAfterRotationalSpeedIsChange;
	/// <summary>
	/// A value of 0 lets DotRotator.ChangeSpeed fill in the base speed plus 50 on the first tap.
	/// </summary>
	public float newRotationalSpeed;
	public bool ChangeRotationOnTap;
	public bool ChangeSpeedOnTap;
	public GameObject[] Ads;

	// Game State
	public enum GameState
	{
		/// <summary>
		/// Any value other than GamePlay stops the rotator's spin loop and the stack pushes, and
		/// blocks the level clear.
		/// </summary>
		None,
		GamePlay,
		Home}

	;

	public GameState currentState;

	private void Awake ()
	{
		Instance = this;	
	}

	private void Start ()
	{
		UIManager.Instance.ActivePanelForThisKeyWithoutFadding ("Home");
	}

	private void OnEnable ()
	{
		EventManager.EventBeforePlay += new EventManager.ThisDelegate (Initialization);
	}

	private void OnDisable ()
	{
		EventManager.EventBeforePlay -= new EventManager.ThisDelegate (Initialization);
	}

	#region Ads
	public void GoToPinballCandy ()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.gameone");
	}

	public void GoToArcherOne ()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.gametwo");
	}

	public void CrossOnAd ()
	{
		// Hides every ad object, then returns to Home without a fade.
		foreach (GameObject gameObject in Ads) {
			gameObject.SetActive (false);
		}
		UIManager.Instance.ActivePanelForThisKeyWithoutFadding ("Home");
	}
	#endregion

	// Initialization
	void Initialization ()
	{
		// Get the level details
		rotationalSpeed = LevelManager.Instance.CurrentLevelDetail.rotationalSpeed;
		initialDot = LevelManager.Instance.CurrentLevelDetail.initialDot;
		playingDotLeft = LevelManager.Instance.CurrentLevelDetail.playingDotLeft;
		playingDotRight = LevelManager.Instance.CurrentLevelDetail.playingDotRight;
		playingDotUp = LevelManager.Instance.CurrentLevelDetail.playingDotUp;
		playingDotBottom = LevelManager.Instance.CurrentLevelDetail.playingDotBottom;
		// The rotator expects +1 or -1 here.
		initialDirection = LevelManager.Instance.CurrentLevelDetail.initialDirection;
		isDirectionChange = LevelManager.Instance.CurrentLevelDetail.isDirectionChange;
		timeAfterDirectionIsChange = LevelManager.Instance.CurrentLevelDetail.timeAfterDirectionIsChange;
		isRotationalSpeedChange = LevelManager.Instance.CurrentLevelDetail.isRotationalSpeedChange;
		timeAfterRotationalSpeedIsChange = LevelManager.Instance.CurrentLevelDetail.timeAfterRotationalSpeedIsChange;
		newRotationalSpeed = LevelManager.Instance.CurrentLevelDetail.newRotationalSpeed;
		ChangeRotationOnTap = LevelManager.Instance.CurrentLevelDetail.ChangeRotationOnTap;
		ChangeSpeedOnTap = LevelManager.Instance.CurrentLevelDetail.ChangeSpeedOnTap;
	}
}
