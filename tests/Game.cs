using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

/// <summary>
/// Runs the built player in a folder of its own, so its saved progress is its own, types the
/// commands and returns what it printed.
/// </summary>
static class Game
{
	public const string OpenRing = "click Cross\nclick Play\nwait 1\n";

	/// <summary>
	/// progress is the saved-progress file to start with; levels, when given, replaces the level
	/// settings in a copy of the player.
	/// </summary>
	public static string Run (string commands, string progress = null, string levels = null, string folder = null)
	{
		folder ??= Directory.CreateTempSubdirectory ("game").FullName;
		if (progress != null)
			File.WriteAllText (Path.Combine (folder, "PlayerPrefs.json"), progress);
		string program = System.AppContext.BaseDirectory;
		if (levels != null) {
			foreach (string file in new[] { "Player.dll", "Player.deps.json", "Player.runtimeconfig.json", "Assembly-CSharp.dll", "UnityEngine.dll" })
				File.Copy (Path.Combine (program, file), Path.Combine (folder, file), true);
			Directory.CreateDirectory (Path.Combine (folder, "Resources"));
			File.WriteAllText (Path.Combine (folder, "Resources", "Levels.json"), "{\"levels\": [" + string.Join (",", Enumerable.Repeat (levels, 10)) + "]}");
			program = folder;
		}
		ProcessStartInfo start = new ProcessStartInfo ("dotnet") { WorkingDirectory = folder, RedirectStandardInput = true, RedirectStandardOutput = true };
		start.ArgumentList.Add (Path.Combine (program, "Player.dll"));
		using Process player = Process.Start (start);
		player.StandardInput.Write (commands);
		player.StandardInput.Close ();
		string output = player.StandardOutput.ReadToEnd ();
		player.WaitForExit ();
		return output;
	}

	/// <summary>
	/// The Z angles of the shown objects of that name, in order.
	/// </summary>
	public static float[] Angles (string output, string name)
	{
		MatchCollection matches = Regex.Matches (output, "^ *" + Regex.Escape (name) + @" \(.*\) z (\S+)", RegexOptions.Multiline);
		float[] angles = new float[matches.Count];
		for (int i = 0; i < angles.Length; i++)
			angles [i] = float.Parse (matches [i].Groups [1].Value, System.Globalization.CultureInfo.InvariantCulture);
		return angles;
	}
}
