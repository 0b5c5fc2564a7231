using UnityEngine;

/// <summary>
/// Shows one of the panels Home, Level, Fail and Success by key, with or without the FadeManager
/// fade, and hides them all.
/// </summary>
public class UIManager : MonoBehaviour
{
	public static UIManager Instance;

	// Each panel's name is its key.
	public GameObject[] panels;

	private void Awake ()
	{
		Instance = this;
	}

	public void ActivePanelForThisKeyWithoutFadding (string key)
	{
		InactiveAll ();
		PanelForThisKey (key).SetActive (true);
	}

	public void ActivePanelForThisKeyWithFadding (string key)
	{
		StartFade (PanelForThisKey (key));
	}

	public void InactiveAllWithFaddingEffect ()
	{
		StartFade (null);
	}

	public void InactiveAll ()
	{
		foreach (GameObject panel in panels) {
			panel.SetActive (false);
		}
	}

	GameObject PanelForThisKey (string key)
	{
		if (key == "Home") {
			GameManager.Instance.currentState = GameManager.GameState.Home;
		}
		return System.Array.Find (panels, panel => panel.name == key);
	}

	void StartFade (GameObject panel)
	{
		// The fade object hides itself when done, so it is shown before its coroutine starts.
		FadeManager.Instance.gameObject.SetActive (true);
		FadeManager.Instance.ActiveThisWithFaddingEffect (panel);
	}
}
