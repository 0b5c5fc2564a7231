/*
 * Holds the column of balls above the rotator and feeds them downward. Initialization puts the
 * root at the origin and places balls upward from world y = 3.5, turned 180°, with index 0 nearest
 * the rotator. A push slides the root down until the front ball reaches the rotator's top edge.
 * RemoveDot, called from DotRotator's trigger, stops the push and hands that ball to the rotator.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DotStackUp : MonoBehaviour
{
	public static DotStackUp Instance;

	public List<GameObject> listDotStack = new List<GameObject> ();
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
		// Relies on a prior push having set currentBall; stopping coroutines freezes the column in
		// place.
		StopAllCoroutines ();
		listDotStack.Remove (currentBall);
		DotRotator.Instance.listRotatingDot.Add (currentBall);
		// y snaps to the circle's top bound plus half the arrow's height and 0.1, and x stays
		// where the ball arrived.
		currentBall.transform.position = new Vector3 (currentBall.transform.position.x, DotRotator.Instance.DotRotatorCircleBounds.max.y + DotRotator.Instance.rendererArrow.bounds.size.y * 0.5f + 0.1f, currentBall.transform.position.z);
		print ("DotUp: " + currentBall.transform.position);
		currentBall.transform.SetParent (DotRotator.Instance.transform);
		print ("DotUp: " + currentBall.transform.position);
	}

	IEnumerator CoroutinePushDotStackUpward ()
	{
		if (listDotStack.Count > 0) {
			currentBall = listDotStack [0].gameObject;
			// Stops on an empty list, when play ends, or once the front ball's y is no longer
			// above the rotator's bounds.
			while ((GameManager.Instance.currentState == GameManager.GameState.GamePlay) && (currentBall.transform.position.y > DotRotator.Instance.rendererRotator.bounds.max.y)) {
				transform.localPosition += Vector3.down * Time.deltaTime * speed;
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
		int playingDot = GameManager.Instance.playingDotUp;
		float distance = GameManager.Instance.distanceBetweenPlayingDot;
		DotRotator.Instance.rendererRotator.transform.rotation = Quaternion.identity;
		float pos = 3.5f;
		for (int i = 0; i < playingDot; i++) {	
			GameObject obj = PoolManager.Instance.GetPooledObjCircle ("Circle");
			obj.transform.position = new Vector3 (0, pos, 0);
			obj.transform.eulerAngles = new Vector3 (0, 0, 180);
			obj.SetActive (true);
			listDotStack.Add (obj);
			obj.transform.SetParent (this.transform);
			// A spacing of 0.5 and 3 balls gives y = 3.5, 4 and 4.5, kept in world space when
			// parented.
			pos += distance;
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
