using UnityEngine;
using System.Collections;

/// <summary>
/// The end of a game: on GameOver the circle turns red and the Fail panel follows; on LevelClear the
/// next level's button is unlocked, the circle grows and the Success panel follows.
/// </summary>
public class RotatorEffect : MonoBehaviour
{
	public static RotatorEffect Instance;

	public enum Effect
	{
		GameOver,
		LevelClear
	}

	public Effect effect;
	public bool GameCompleteCalled;

	private void Awake ()
	{
		Instance = this;
	}

	private void OnEnable ()
	{
		EventManager.EventBeforePlay += new EventManager.ThisDelegate (Initialization);
	}

	private void OnDisable ()
	{
		EventManager.EventBeforePlay -= new EventManager.ThisDelegate (Initialization);
	}

	// Both darts of a hit report it, so a repeated call restarts the effect rather than running two.
	public void ApplyEffect (GameObject obj)
	{
		StopAllCoroutines ();
		StartCoroutine (effect == Effect.GameOver ? GameOverEffect () : LevelClearEffect ());
	}

	IEnumerator GameOverEffect ()
	{
		DotRotator.Instance.rendererRotator.material.color = Color.red;
		yield return new WaitForSeconds (1f);
		UIManager.Instance.ActivePanelForThisKeyWithFadding ("Fail");
	}

	IEnumerator LevelClearEffect ()
	{
		GameCompleteCalled = true;
		EnableLabel.instance.UnLockLevel ();
		// DotRotator.Initialization puts the scale back.
		Transform circle = DotRotator.Instance.rendererRotator.transform;
		for (int i = 0; i < 30; i++) {
			circle.localScale = circle.localScale * 1.01f;
			yield return null;
		}
		UIManager.Instance.ActivePanelForThisKeyWithFadding ("Success");
	}

	void Initialization ()
	{
		GameCompleteCalled = false;
	}
}
