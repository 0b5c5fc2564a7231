/*
 * Turns a central rotator with dots fixed to it, and ends a level once the four side stacks have
 * all handed their balls onto it. On the on-play event Initialization resets the rotator and rings
 * it with evenly spaced pooled dots. On the later after-play event SpinDotRotator copies the
 * level's speed, direction and change settings from GameManager and starts a per-frame spin loop.
 * When a ball enters the trigger, the stack that owns it gives it up and reparents it here, so it
 * spins too. GameManager.currentState gates the loops: any value other than GamePlay stops the
 * spin and blocks the level clear.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class DotRotator : MonoBehaviour
{
	/// <summary>
	/// Set in Awake; the stacks reach the rotator through it, and if several exist the last one to
	/// wake wins.
	/// </summary>
	public static DotRotator Instance;

	public Renderer rendererRotator;
	public Renderer rendererArrow;
	public GameObject BallAnim;

	public GameObject DotStackLeftObj;
	public GameObject DotStackRightObj;
	public GameObject DotStackUpObj;
	public GameObject DotStackBottomObj;
	public Bounds DotRotatorCircleBounds;

	/// <summary>
	/// Holds +1 or -1 and multiplies each frame's angle, so flipping its sign reverses the spin.
	/// </summary>
	private int direction;
	public float rotationalSpeed;
	private bool isDirectionChange;
	private bool isSpeedChange;
	private bool ChangeRotationOnTap;
	private bool ChangeSpeedOnTap;
	private float timeForChangeDirection;
	private float timeForChangeSpeed;
	/// <summary>
	/// Distance from the rotator's centre at which ring dots are placed; computed once in Start.
	/// </summary>
	private float radialDistance;
	public List<GameObject> listRotatingDot = new List<GameObject> ();

	private void Awake ()
	{
		Instance = this;	
	}

	/// <summary>
	/// The radius adds the rotator's and arrow's half-heights and subtracts 0.1, so half-heights of
	/// 1.0 and 0.3 give 1.2. The circle bounds are captured here once, and the stacks reuse them to
	/// place incoming balls.
	/// </summary>
	private void Start ()
	{
		// Calculate radial Distance
		radialDistance = rendererRotator.bounds.extents.y + rendererArrow.bounds.extents.y - 0.1f;
		DotRotatorCircleBounds = rendererRotator.bounds;
	}

	private void OnEnable ()
	{
		// Subscribing to Events
		EventManager.EventOnPlay += new EventManager.ThisDelegate (Initialization);
		EventManager.EventAfterPlay += new EventManager.ThisDelegate (SpinDotRotator);
		// The ball animation starts hidden; in this class only the game-over effect shows it.
		BallAnim.SetActive (false);
	}

	/// <summary>
	/// Removing a newly built delegate works because delegates compare equal by target and method,
	/// so a disabled rotator stops receiving play events.
	/// </summary>
	private void OnDisable ()
	{
		// UnSubscribing to Events
		EventManager.EventOnPlay -= new EventManager.ThisDelegate (Initialization);
		EventManager.EventAfterPlay -= new EventManager.ThisDelegate (SpinDotRotator);
	}

	private void OnTriggerEnter2D (Collider2D other)
	{	
		// Only colliders tagged Ball count. The sound plays only during GamePlay, but the handover
		// below happens in any state.
		if (other.CompareTag ("Ball")) {
			if (GameManager.Instance.currentState == GameManager.GameState.GamePlay) {
				SoundManager.Instance.PlayAudioSourceWithName ("Arrow_Push");
			}
			// The ball's parent, read before the handover, names its stack. RemoveDot moves that
			// stack's currentBall, not necessarily this collider, and reparents it to the rotator.
			if (other.gameObject.transform.parent.gameObject == DotStackLeftObj) {
				DotStackLeft.Instance.RemoveDot ();
			} else if (other.gameObject.transform.parent.gameObject == DotStackRightObj) {
				DotStackRight.Instance.RemoveDot ();
			} else if (other.gameObject.transform.parent.gameObject == DotStackBottomObj) {
				DotStackBottom.Instance.RemoveDot ();
			} else if (other.gameObject.transform.parent.gameObject == DotStackUpObj) {
				DotStackUp.Instance.RemoveDot ();
			}
			// Switches on the child at index 1 of the colliding object, so the ball needs at least
			// two children.
			other.transform.GetChild (1).gameObject.SetActive (true);

			// The right stack keeps its balls in listDotStackOne. This check runs after RemoveDot,
			// so the final handover can itself empty the last list; state None means the level has
			// already ended.
			if (DotStackLeft.Instance.listDotStack.Count == 0 
				&& DotStackRight.Instance.listDotStackOne.Count == 0 
				&& DotStackUp.Instance.listDotStack.Count == 0 
				&& DotStackBottom.Instance.listDotStack.Count == 0 
				&& GameManager.Instance.currentState != GameManager.GameState.None) {
				StartCoroutine (EffectClearLevel ());
			}
		}
	}

	// GameOverAnim
	IEnumerator ShowGameOverEffect ()
	{
		// Setting None first ends the spin loop and any stack push; the animation then shows for
		// 2.5 seconds.
		GameManager.Instance.currentState = GameManager.GameState.None;
		BallAnim.SetActive (true);
		RotatorEffect.Instance.effect = RotatorEffect.Effect.GameOver;
		RotatorEffect.Instance.ApplyEffect (null);
		yield return new WaitForSeconds (2.5f);
		BallAnim.SetActive (false);
	}

	/// <summary>
	/// A tap reverses the spin after 0.25 seconds, and only when the level enables tap direction
	/// changes; otherwise the coroutine ends at once.
	/// </summary>
	public IEnumerator ChangeDirection ()
	{
		if (ChangeRotationOnTap) {
			yield return new WaitForSeconds (0.25f);
			direction = (direction == 1) ? -1 : 1;
		}
	}

	public IEnumerator ChangeSpeed ()
	{
		if (ChangeSpeedOnTap) {
			yield return new WaitForSeconds (0.25f);
			// A new speed of 0 is treated as unset and becomes the base plus 50, so a base of 100
			// gives 150, and taps then alternate between 100 and 150. A speed that matches neither
			// value goes back to the base.
			if (GameManager.Instance.newRotationalSpeed == 0.0f) {
				GameManager.Instance.newRotationalSpeed = GameManager.Instance.rotationalSpeed + 50f;
			}
			rotationalSpeed = (rotationalSpeed == GameManager.Instance.rotationalSpeed) ? GameManager.Instance.newRotationalSpeed : GameManager.Instance.rotationalSpeed;
		}
	}

	void CheckForDirectionChange ()
	{
		// Flips once the clock passes the target, then moves the target on by a random span from t
		// to t+4 seconds, counted from the old target rather than from now. For example, t = 3
		// puts the next flip 3 to 7 seconds after the last target. At most one flip happens per
		// frame.
		if ((isDirectionChange) && (Time.time > timeForChangeDirection)) {
			direction = (direction == 1) ? -1 : 1;
			timeForChangeDirection += UnityEngine.Random.Range (GameManager.Instance.timeAfterDirectionIsChange, GameManager.Instance.timeAfterDirectionIsChange + 4);
		}
	}

	void CheckForSpeedChange ()
	{
		// Uses the same target scheme with a fixed interval, and alternates between GameManager's
		// base speed and new speed.
		if ((isSpeedChange) && (Time.time > timeForChangeSpeed)) {
			rotationalSpeed = (rotationalSpeed == GameManager.Instance.rotationalSpeed) ? GameManager.Instance.newRotationalSpeed : GameManager.Instance.rotationalSpeed;
			timeForChangeSpeed += GameManager.Instance.timeAfterRotationalSpeedIsChange;
		}
	}

	// Rotation Of DotRotator
	IEnumerator CoroutineSpinDotRotator ()
	{
		// Each frame turns direction × deltaTime × speed degrees about z, so speed is in degrees
		// per second: 90 with direction -1 turns -1.5° in a 60 fps frame. The loop ends as soon as
		// the state leaves GamePlay.
		while (GameManager.Instance.currentState == GameManager.GameState.GamePlay) {
			CheckForDirectionChange ();
			CheckForSpeedChange ();
			transform.Rotate (new Vector3 (0, 0, direction * Time.deltaTime * rotationalSpeed));
			yield return null;
		}	
	}

	/// <summary>
	/// Two frames pass before the check, so a state change made meanwhile, such as a game over
	/// setting None, cancels the clear.
	/// </summary>
	public IEnumerator EffectClearLevel ()
	{
		yield return null;
		yield return null;
		if (GameManager.Instance.currentState == GameManager.GameState.GamePlay) {
			print ("cleared");
			GameManager.Instance.currentState = GameManager.GameState.None;
			// Progress only rises. At level index 4 the crossed count becomes 5 if it was below 5
			// and otherwise stays. The leaderboard gets the index itself, not index + 1.
			if (LevelLockManager.instance.getNumberOfLevelsCrossed () < LevelManager.currentLevelIndex + 1) {
				LevelLockManager.instance.setNumberOfLevelsCrossed (LevelManager.currentLevelIndex + 1);
			}
			GooglePlayServicesManager._instance.PostScoreOnLeaderBoard (LevelManager.currentLevelIndex);
			RotatorEffect.Instance.effect = RotatorEffect.Effect.LevelClear;
			RotatorEffect.Instance.ApplyEffect (null);
		}
	}

	// Initialization
	void Initialization ()
	{
		// Resets the rotator sprite's transform and colour, and the root's rotation, so the dots
		// placed below start from angle zero.
		rendererRotator.gameObject.transform.localPosition = Vector3.zero;
		rendererRotator.gameObject.transform.rotation = Quaternion.identity;
		rendererRotator.gameObject.transform.localScale = new Vector3 (0.5f, 0.5f, 1.0f);
		rendererRotator.material.color = Color.white;
		transform.rotation = Quaternion.identity;
		// Show Rotating Dot
		listRotatingDot.Clear ();
		// Dots are spaced 360/n degrees apart: n = 4 puts them at 0°, 90°, 180° and 270°, that is
		// right, top, left and bottom of the centre. With n = 0 the loop does not run.
		int numberOfDotIsRotating = GameManager.Instance.initialDot;
		float turnAngle = (360f / numberOfDotIsRotating);
		for (int i = 0; i < numberOfDotIsRotating; i++) {
			GameObject obj = PoolManager.Instance.GetPooledObj ("Dot");
			Vector3 pos = new Vector3 ();
			// x is measured from world x = 0, while y is offset by the rotator's height.
			pos.x = Mathf.Cos (i * turnAngle * Mathf.Deg2Rad) * radialDistance;
			pos.y = Mathf.Sin (i * turnAngle * Mathf.Deg2Rad) * radialDistance + transform.position.y;
			pos.z = 0;
			obj.transform.position = pos;
			// Points the dot's up axis at the rotator's centre. Parenting after placement keeps
			// this world pose, and from then on the dot turns with the rotator.
			obj.transform.rotation = Quaternion.FromToRotation (Vector3.up, transform.position - obj.transform.position);
			obj.transform.SetParent (transform);
			obj.SetActive (true);
			listRotatingDot.Add (obj);
			Debug.Log ("x: " + Mathf.Cos (i * turnAngle * Mathf.Deg2Rad) * radialDistance + " : " + Mathf.Cos (i * turnAngle) * radialDistance);
		}
	}

	// Start the Rotator
	void SpinDotRotator ()
	{
		// Copies the level settings as the spin starts; the first automatic changes fall due one
		// interval after now.
		direction = GameManager.Instance.initialDirection;
		rotationalSpeed = GameManager.Instance.rotationalSpeed;
		isDirectionChange = GameManager.Instance.isDirectionChange;
		isSpeedChange = GameManager.Instance.isRotationalSpeedChange;
		ChangeRotationOnTap = GameManager.Instance.ChangeRotationOnTap;
		ChangeSpeedOnTap = GameManager.Instance.ChangeSpeedOnTap;
		timeForChangeDirection = Time.time + GameManager.Instance.timeAfterDirectionIsChange;
		timeForChangeSpeed = Time.time + GameManager.Instance.timeAfterRotationalSpeedIsChange;
		StartCoroutine (CoroutineSpinDotRotator ());
	}
}
