// Stand-in for the Unity engine's services: time, input fed by the player, the console, saved
// preferences in one file, resources read from the output folder, JSON. Not Unity's code.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		/// <summary>
		/// This is fixed at one sixtieth of a second, while Unity measures each frame, so timing
		/// here does not depend on the machine.
		/// </summary>
		public static float deltaTime { get { return 1f / 60; } }
		public static float fixedDeltaTime { get { return 0.02f; } }
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended
	}

	public enum KeyCode
	{
		None,
		Escape
	}

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
		public Vector2 deltaPosition;
	}

	public static class Input
	{
		internal static Touch[] touches = new Touch[0];
		internal static KeyCode keyDown;

		public static int touchCount { get { return touches.Length; } }

		public static Touch GetTouch (int index)
		{
			return touches [index];
		}

		public static bool GetKeyDown (KeyCode key)
		{
			return keyDown == key;
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}

		public static void LogError (object message)
		{
			Console.WriteLine ("Error: " + message);
		}
	}

	public static class Application
	{
		internal static bool quit;

		public static void OpenURL (string url)
		{
			Console.WriteLine ("[url] " + url);
		}

		public static void Quit ()
		{
			Console.WriteLine ("[quit]");
			// Unity ends the player here, while this only prints and sets a flag.
			quit = true;
		}
	}

	/// <summary>
	/// Kept in PlayerPrefs.json in the working folder, written on each change.
	/// </summary>
	public static class PlayerPrefs
	{
		const string FilePath = "PlayerPrefs.json";
		static readonly Dictionary<string, object> values = Read ();

		static Dictionary<string, object> Read ()
		{
			Dictionary<string, object> read = new Dictionary<string, object> ();
			if (File.Exists (FilePath)) {
				foreach (JsonProperty property in JsonDocument.Parse (File.ReadAllText (FilePath)).RootElement.EnumerateObject ())
					read [property.Name] = property.Value.ValueKind == JsonValueKind.Number ? (object)property.Value.GetInt32 () : property.Value.GetString ();
			}
			return read;
		}

		static void Set (string key, object value)
		{
			if (value == null)
				values.Remove (key);
			else
				values [key] = value;
			File.WriteAllText (FilePath, JsonSerializer.Serialize (values));
		}

		public static bool HasKey (string key)
		{
			return values.ContainsKey (key);
		}

		public static void DeleteKey (string key)
		{
			Set (key, null);
		}

		public static void SetInt (string key, int value)
		{
			Set (key, value);
		}

		public static int GetInt (string key)
		{
			return values.TryGetValue (key, out object value) && value is int number ? number : 0;
		}

		public static void SetString (string key, string value)
		{
			Set (key, value);
		}

		public static string GetString (string key)
		{
			return values.TryGetValue (key, out object value) && value is string text ? text : "";
		}
	}

	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	/// <summary>
	/// Loads Resources/PATH.json from beside the program.
	/// </summary>
	public static class Resources
	{
		public static T Load<T> (string path) where T : Object
		{
			string file = Path.Combine (AppContext.BaseDirectory, "Resources", path + ".json");
			return File.Exists (file) ? new TextAsset { text = File.ReadAllText (file) } as T : null;
		}
	}

	public static class JsonUtility
	{
		public static T FromJson<T> (string json)
		{
			return JsonSerializer.Deserialize<T> (json, new JsonSerializerOptions { IncludeFields = true });
		}
	}

	[AttributeUsage (AttributeTargets.Class)]
	public sealed class RequireComponent : Attribute
	{
		/// <summary>
		/// The type is ignored, while Unity adds the named component along with this one.
		/// </summary>
		public RequireComponent (Type type)
		{
		}
	}

	[AttributeUsage (AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute
	{
	}

	[AttributeUsage (AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu (string menuName)
		{
		}
	}
}

// ArrowPrefeb names this namespace and calls nothing in it.
namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
	}
}
