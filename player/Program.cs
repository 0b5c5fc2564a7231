// The start: does the engine player's part. Builds the scene (Scene.cs), wakes it as a scene load
// does, runs frames of 1/60 s and feeds the game one command a line from stdin.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
	static void Main ()
	{
		// Invariant culture makes float.Parse read "0.5" and ToString ("F1") print a point
		// whatever the machine's locale, so commands and output read the same everywhere.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Scene.Build ();
		// Load runs only after Build has set every field; the first Frame then runs each live
		// script's Start before any command is read.
		Engine.Load ();
		Engine.Frame ();
		string line;
		while (!Application.quit && (line = Console.ReadLine ()) != null) {
			// Splitting at the first space only keeps the rest as one argument, so names with
			// spaces such as Main Camera work.
			string[] words = line.Trim ().Split (' ', 2);
			string argument = words.Length > 1 ? words [1].Trim () : null;
			try {
				Run (words [0], argument);
			} catch (Exception e) when (e is FormatException || e is ArgumentException) {
				// A bad number, a missing argument to swipe or wait, an unknown key name or an
				// unknown command lands here, and the loop goes on.
				Console.WriteLine ("can't read: " + line);
			}
		}
	}

	static void Run (string command, string argument)
	{
		switch (command) {
		case "click":
			Click (argument);
			break;
		case "tap":
			Touch (TouchPhase.Began, 640, 0);
			Touch (TouchPhase.Ended, 640, 0);
			break;
		case "swipe":
			// A drag of DY pixels over ten frames, then the release.
			float dy = float.Parse (argument);
			Touch (TouchPhase.Began, 400, 0);
			for (int i = 1; i <= 10; i++)
				Touch (TouchPhase.Moved, 400 + dy * i / 10, dy / 10);
			Touch (TouchPhase.Ended, 400 + dy, 0);
			break;
		case "key":
			// The key counts as down for exactly one frame.
			Input.keyDown = Enum.Parse<KeyCode> (argument);
			Engine.Frame ();
			Input.keyDown = KeyCode.None;
			break;
		case "wait":
			// Seconds times 60, rounded: wait 0.5 runs 30 frames, wait 0.005 runs none.
			for (int frames = (int)Math.Round (float.Parse (argument) * 60); frames > 0 && !Application.quit; frames--)
				Engine.Frame ();
			break;
		case "show":
			foreach (GameObject gameObject in Engine.objects) {
				// With no argument each active root is shown with its tree; with a name, every
				// active object of that name is.
				if (gameObject.activeInHierarchy && (argument == null ? gameObject.transform.parent == null : gameObject.name == argument))
					Show (gameObject, "");
			}
			break;
		case "":
			break;
		default:
			throw new FormatException ();
		}
	}

	static void Touch (TouchPhase phase, float y, float deltaY)
	{
		// Each touch lasts one frame at x 360 and is cleared after it.
		Input.touches = new[] { new UnityEngine.Touch { phase = phase, position = new Vector2 (360, y), deltaPosition = new Vector2 (0, deltaY) } };
		Engine.Frame ();
		Input.touches = new UnityEngine.Touch[0];
	}

	static void Click (string name)
	{
		GameObject target = Engine.objects.Find (o => o.name == name && o.activeInHierarchy && o.GetComponent<Button> () != null && o.GetComponent<Button> ().enabled);
		if (target == null) {
			Console.WriteLine ("can't click " + name);
			return;
		}
		target.GetComponent<Button> ().onClick.Invoke ();
		Engine.Frame ();
	}

	static void Show (GameObject gameObject, string indent)
	{
		string line = indent + gameObject.name + " " + gameObject.transform.position + " z " + gameObject.transform.eulerAngles.z.ToString ("F1");
		Text text = gameObject.GetComponent<Text> ();
		if (text != null)
			line += " \"" + text.text + "\"";
		Button button = gameObject.GetComponent<Button> ();
		if (button != null)
			line += button.enabled ? " [button]" : " [button off]";
		Image image = gameObject.GetComponent<Image> ();
		if (image != null && image.sprite != null)
			line += " sprite " + image.sprite.name;
		Camera camera = gameObject.GetComponent<Camera> ();
		if (camera != null)
			line += " size " + camera.orthographicSize.ToString ("F3") + " rect " + camera.rect;
		Console.WriteLine (line);
		for (int i = 0; i < gameObject.transform.childCount; i++) {
			if (gameObject.transform.GetChild (i).gameObject.activeSelf)
				Show (gameObject.transform.GetChild (i).gameObject, indent + "  ");
		}
	}
}
