using UnityEngine;

/// <summary>
/// In GamePlay, a touch that begins fires the front dart of every stack and lets a tap-change level
/// flip its direction or speed.
/// </summary>
public class TapManager : MonoBehaviour
{
	void Update ()
	{
		if (Input.touchCount > 0 && Input.GetTouch (0).phase == TouchPhase.Began && GameManager.Instance.currentState == GameManager.GameState.GamePlay) {
			DotStackLeft.Instance.PushDotStackUpward ();
			DotStackRight.Instance.PushDotStackUpward ();
			DotStackUp.Instance.PushDotStackUpward ();
			DotStackBottom.Instance.PushDotStackUpward ();
			DotRotator.Instance.StartCoroutine (DotRotator.Instance.ChangeDirection ());
			DotRotator.Instance.StartCoroutine (DotRotator.Instance.ChangeSpeed ());
		}
	}
}
