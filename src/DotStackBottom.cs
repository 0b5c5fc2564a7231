/*
 * Holds the column of balls below the rotator and feeds them upward one at a time. Initialization,
 * run on the on-play event, lines up pooled circles downward from y = -1.8, so list index 0 is the
 * ball nearest the rotator. A push slides the whole stack up until that ball reaches the rotator's
 * lower edge. When the ball hits the rotator's trigger, DotRotator calls RemoveDot, which stops
 * the push and hands the ball to the rotator.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DotStackBottom : MonoBehaviour
{
	public static DotStackBottom Instance;

	public List<GameObject> listDotStack = new List<GameObject> ();
	public GameObject TapDirChangeText;
	public GameObject TapSpeedChangeText;
	public GameObject AutoSpeedChangeText;
	public GameObject AutoDirChangeText;
	public GameObject currentBall;
	public TextMesh ArrowNumberRemain;
	/// <summary>
	/// Read once in Start from GameManager, in units per second.
	/// </summary>
	private float speed;

	private void Awake ()
	{
		Instance = this;	
	}

	private void Start ()
	{
		speed = GameManager.Instance.dotUpwardSpeed;
		print ("DotBound: " + DotRotator.Instance.rendererRotator.bounds);
	}

	private void OnEnable ()
	{
		EventManager.EventOnPlay += new EventManager.ThisDelegate (Initialization);
	}

	private void OnDisable ()
	{
		EventManager.EventOnPlay -= new EventManager.ThisDelegate (Initialization);
	}


	public void PushDotStackUpward ()
	{
		CurveArch.Instance.CurveArchLineEffect ();
		StartCoroutine (CoroutinePushDotStackUpward ());
	}

	/// <summary>
	/// Relies on currentBall having been set by a push. Stopping coroutines halts the stack where
	/// it is. The ball is snapped to half an arrow height plus 0.1 below the circle bounds, then
	/// reparented so it spins with the rotator while keeping that world position.
	/// </summary>
	public void RemoveDot ()
	{
		StopAllCoroutines ();
		listDotStack.Remove (currentBall);
		DotRotator.Instance.listRotatingDot.Add (currentBall);
		currentBall.transform.position = new Vector3 (currentBall.transform.position.x, DotRotator.Instance.DotRotatorCircleBounds.min.y - DotRotator.Instance.rendererArrow.bounds.size.y * 0.5f - 0.1f, currentBall.transform.position.z);
		print ("DotBottom: " + currentBall.transform.position + " : " + DotRotator.Instance.rendererRotator.bounds.extents + " : " + DotRotator.Instance.rendererArrow.bounds.size);
		currentBall.transform.SetParent (DotRotator.Instance.transform);
		print ("DotBottom: " + currentBall.transform.position);
	}

	// Push Dot stack Upward
	IEnumerator CoroutinePushDotStackUpward ()
	{
		// An empty list moves nothing. The loop ends once the front ball's y reaches the rotator's
		// bottom edge or play stops.
		if (listDotStack.Count > 0) {
			currentBall = listDotStack [0].gameObject;
			while ((GameManager.Instance.currentState == GameManager.GameState.GamePlay) && (currentBall.transform.position.y < DotRotator.Instance.rendererRotator.bounds.min.y)) {
				transform.localPosition += Vector3.up * Time.deltaTime * speed;
				yield return null;
			}
		}
	}

	// Initailization
	void Initialization ()
	{
		transform.position = Vector3.zero;
		transform.rotation = Quaternion.identity;
		// Initaliztion of dotStack
		listDotStack.Clear ();
		// Balls are placed in world space and then parented, so they keep those spots: a spacing
		// of 0.5 and 3 balls gives y = -1.8, -2.3 and -2.8.
		int playingDot = GameManager.Instance.playingDotBottom;
		float distance = GameManager.Instance.distanceBetweenPlayingDot;
		DotRotator.Instance.rendererRotator.transform.rotation = Quaternion.identity;	
		float pos = -1.8f;
		for (int i = 0; i < playingDot; i++) {	
			GameObject obj = PoolManager.Instance.GetPooledObjCircle ("Circle");
			obj.transform.position = new Vector3 (0, pos, 0);
			obj.transform.rotation = Quaternion.identity;
			obj.SetActive (true);
			listDotStack.Add (obj);
			obj.transform.SetParent (this.transform);
			pos -= distance;
		}
		// The hint labels follow the level's change flags; the auto-speed label is skipped at
		// level index 29.
		if (GameManager.Instance.ChangeRotationOnTap) {
			TapDirChangeText.SetActive (true);
		}

		if (GameManager.Instance.ChangeSpeedOnTap) {
			TapSpeedChangeText.SetActive (true);
		}

		if (GameManager.Instance.isRotationalSpeedChange && LevelManager.currentLevelIndex != 29) {
			AutoSpeedChangeText.SetActive (true);
		}
		if (GameManager.Instance.isDirectionChange) {
			AutoDirChangeText.SetActive (true);
		}
	}
}
