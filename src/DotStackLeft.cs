/*
 * Holds the row of balls left of the rotator and feeds them rightward. Initialization puts the
 * stack root at (0, 1.25) and places balls leftward from world x = -2 at y = 1.05, turned 270°,
 * with index 0 nearest the rotator. A push slides the root right until the front ball reaches the
 * rotator's left edge. RemoveDot, called from DotRotator's trigger, stops the push and hands that
 * ball to the rotator.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DotStackLeft : MonoBehaviour
{
	public static DotStackLeft Instance;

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
		// Relies on a prior push having set currentBall; stopping coroutines freezes the row in
		// place.
		StopAllCoroutines ();
		listDotStack.Remove (currentBall);
		DotRotator.Instance.listRotatingDot.Add (currentBall);
		// x snaps to the circle's left bound minus half the arrow's height and 0.1, and y stays
		// where the ball arrived.
		currentBall.transform.position = new Vector3 (DotRotator.Instance.DotRotatorCircleBounds.min.x - DotRotator.Instance.rendererArrow.bounds.size.y * 0.5f - 0.1f, currentBall.transform.position.y, currentBall.transform.position.z);
		print ("DotLeft: " + currentBall.transform.position);
		currentBall.transform.SetParent (DotRotator.Instance.transform);
		print ("DotLeft: " + currentBall.transform.position);
	}

	IEnumerator CoroutinePushDotStackUpward ()
	{
		if (listDotStack.Count > 0) {
			currentBall = listDotStack [0].gameObject;
			// Stops on an empty list, when play ends, or once the front ball's x is no longer left
			// of the rotator's bounds.
			while ((GameManager.Instance.currentState == GameManager.GameState.GamePlay) && (currentBall.transform.position.x < DotRotator.Instance.rendererRotator.bounds.min.x)) {
				transform.localPosition += Vector3.right * Time.deltaTime * speed;
				yield return null;
			}
		}
	}

	// Initailization
	void Initialization ()
	{
		transform.position = new Vector3 (0, 1.25f, 0);
		transform.rotation = Quaternion.identity;
		// Initaliztion of dotStack
		listDotStack.Clear ();
		int playingDot = GameManager.Instance.playingDotLeft;
		float distance = GameManager.Instance.distanceBetweenPlayingDot;
		DotRotator.Instance.rendererRotator.transform.rotation = Quaternion.identity;
		float pos = -2f;
		// A spacing of 0.5 and 3 balls gives x = -2, -2.5 and -3. Parenting after placement keeps
		// those world spots.
		for (int i = 0; i < playingDot; i++) {
			GameObject obj = PoolManager.Instance.GetPooledObjCircle ("Circle");
			obj.transform.position = new Vector3 (pos, 1.05f, 0);
			obj.transform.eulerAngles = new Vector3 (0, 0, 270);
			listDotStack.Add (obj);
			obj.transform.SetParent (this.transform);
			pos -= distance;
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
