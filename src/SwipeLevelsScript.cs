/*
 * Spins this object about its z axis with one finger. While the finger moves, the object turns
 * with the drag. On release it keeps spinning at a speed taken from the flick, and SmoothDamp
 * eases that speed toward zero over roughly smoothTime.
 */
using UnityEngine;
using UnityEngine.UI;

public class SwipeLevelsScript : MonoBehaviour {

	public float smoothTime;
	public Text speed;
	private Vector2 startPos;
	private Vector2 direction;
	private bool directionChosen;
	private float distance;
	private float startTime;
	private float timeDifference;
	/// <summary>
	/// Divides the release speed in pixels per second; a larger value gives a slower spin.
	/// </summary>
	public   float lerpControlerValue = 700;
	private float lerpSpeed;
	private float directionY;
	private float yVelocity;

	void OnDisable()
	{
		// Zeroing the speed keeps a spin from resuming when the object is enabled again.
		lerpSpeed = 0;
	}
	void Update () {

		if (Input.touchCount > 0) {
			Touch touch = Input.GetTouch (0);

			switch (touch.phase) {

			case TouchPhase.Began:
				startPos = touch.position;
				directionChosen = false;
				startTime = Time.time;
				break;

			case TouchPhase.Stationary:
				// A finger that rests restarts the distance and time measures from where it stopped.
				startPos = touch.position;
				startTime = Time.time;
				break;

			case TouchPhase.Moved:
				// Each frame's vertical drag turns the object by a fifth as many degrees, so 50
				// pixels up adds 10 degrees.
				float distance = touch.deltaPosition.y / 5;
				transform.eulerAngles = new Vector3 (transform.eulerAngles.x , transform.eulerAngles.y , transform.eulerAngles.z + distance);
				break;
			case TouchPhase.Ended:
				
				// A release within half a pixel of the start leaves directionChosen false, as set
				// at Began, so a tap stops any spin still running.
				if (Vector2.Distance (startPos, touch.position) < .5f) {
				} else {
					directionChosen = true;
					timeDifference = Time.time - startTime;
					directionY = touch.position.y - startPos.y;
					print (directionY);
					// For example, 700 pixels in 0.5 s with the default divisor of 700 gives 2
					// degrees per frame, which is within the clamp to ±3 below.
					lerpSpeed = (directionY / timeDifference) / lerpControlerValue;
				}
				break;
			}

		}

		lerpSpeed = Mathf.Clamp (lerpSpeed, -3, 3);
		if (directionChosen) {
			lerpSpeed = Mathf.SmoothDamp (lerpSpeed , 0 , ref yVelocity, smoothTime);
			transform.eulerAngles = new Vector3 (transform.eulerAngles.x , transform.eulerAngles.y , transform.eulerAngles.z + lerpSpeed);
		}
	}
}
