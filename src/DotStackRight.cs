/*
 * Holds the row of balls right of the rotator, in listDotStackOne, and feeds them leftward.
 * Initialization puts the root at (0, 1.25) turned 180°, and places balls rightward from world x =
 * 2 at y = 1.05, turned 90°, with index 0 nearest the rotator. A push slides the root left until
 * the front ball reaches the rotator's right edge. RemoveDot, called from DotRotator's trigger,
 * stops the push and hands that ball to the rotator.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DotStackRight : MonoBehaviour
{
	public static DotStackRight Instance;

	public List<GameObject> listDotStackOne = new List<GameObject> ();
	public GameObject TapDirChangeText;
	public GameObject TapSpeedChangeText;
	public GameObject AutoSpeedChangeText;
	public GameObject AutoDirChangeText;
	public GameObject currentBall;
	public TextMesh ArrowNumberRemain;
	private float speed;

	private void Awake ()
	{
		Instance = this;	
	}

	private void Start ()
	{
		speed = GameManager.Instance.dotUpwardSpeed;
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

	public void RemoveDot ()
	{
		// Relies on a prior push having set currentBall; stopping coroutines freezes the row in
		// place.
		StopAllCoroutines ();
		listDotStackOne.Remove (currentBall);
		DotRotator.Instance.listRotatingDot.Add (currentBall);
		// x snaps to the circle's right bound plus half the arrow's height and 0.1, and y stays
		// where the ball arrived.
		currentBall.transform.position = new Vector3 (DotRotator.Instance.DotRotatorCircleBounds.max.x + DotRotator.Instance.rendererArrow.bounds.size.y * 0.5f + 0.1f, currentBall.transform.position.y, currentBall.transform.position.z);
		print ("DotRight: " + currentBall.transform.position);
		currentBall.transform.SetParent (DotRotator.Instance.transform);
		print ("DotRight: " + currentBall.transform.position);
	}

	IEnumerator CoroutinePushDotStackUpward ()
	{
		if (listDotStackOne.Count > 0) {
			currentBall = listDotStackOne [0].gameObject;
			while ((GameManager.Instance.currentState == GameManager.GameState.GamePlay) && (currentBall.transform.position.x > DotRotator.Instance.rendererRotator.bounds.max.x)) {
				// localPosition is in the parent's space, so the root's own 180° turn does not
				// flip this leftward move.
				transform.localPosition += Vector3.left * Time.deltaTime * speed;
				yield return null;
			}
		}
	}

	// Initailization
	void Initialization ()
	{
		transform.position = new Vector3 (0, 1.25f, 0);
		transform.eulerAngles = new Vector3 (0, 0, 180);
		// Initaliztion of dotStack
		listDotStackOne.Clear ();
		int playingDot = GameManager.Instance.playingDotRight;
		float distance = GameManager.Instance.distanceBetweenPlayingDot;
		float pos = 2;
		for (int i = 0; i < playingDot; i++) {
			GameObject obj = PoolManager.Instance.GetPooledObjCircle ("Circle");
			obj.transform.position = new Vector3 (pos, 1.05f, 0);
			obj.transform.eulerAngles = new Vector3 (0, 0, 90);
			listDotStackOne.Add (obj);
			obj.transform.SetParent (this.transform);
			// A spacing of 0.5 and 3 balls gives x = 2, 2.5 and 3, kept in world space when
			// parented.
			pos += distance;
			obj.SetActive (true);
		}
		if (GameManager.Instance.ChangeRotationOnTap) {
			TapDirChangeText.SetActive (true);
		}

		if (GameManager.Instance.ChangeSpeedOnTap) {
			TapSpeedChangeText.SetActive (true);
		}

		// The auto-speed hint is skipped at level index 29.
		if (GameManager.Instance.isRotationalSpeedChange && LevelManager.currentLevelIndex != 29) {
			AutoSpeedChangeText.SetActive (true);
		}
		if (GameManager.Instance.isDirectionChange) {
			AutoDirChangeText.SetActive (true);
		}
	}
}
