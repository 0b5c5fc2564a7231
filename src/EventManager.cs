/*
 * Fires the play events strictly in order, before, on and after, so level data loads, then layout,
 * then spinning; events without subscribers are skipped.
 */
using UnityEngine;

public class EventManager : MonoBehaviour
{
	public static EventManager Instance;

	public delegate void ThisDelegate ();

	public static event ThisDelegate EventBeforePlay;
	public static event ThisDelegate EventOnPlay;
	public static event ThisDelegate EventAfterPlay;

	private void Awake ()
	{
		Instance = this;	
	}

	public void StartGame ()
	{
		if (EventBeforePlay != null) {
			EventBeforePlay ();
		}
		if (EventOnPlay != null) {
			EventOnPlay ();
		}
		if (EventAfterPlay != null) {
			EventAfterPlay ();
		}
	}
}
