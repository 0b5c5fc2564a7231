using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The rules the jobs rest on.
/// </summary>
public class RuleTests
{
	const string PlayLevelOne = Game.OpenRing + "click Level - Button 1\n";

	/// <summary>
	/// Counts only lines that end in exactly "[button]". A locked button ends in "[button off]", so
	/// Button 4 of "… [button off]" is not counted while Button 3 of "… [button]" is.
	/// </summary>
	static int OpenLevels (string output)
	{
		return output.Split ('\n').Count (line => line.Contains ("Level - Button") && line.EndsWith ("[button]"));
	}

	/// <summary>
	/// Each row gives the starting file (null writes none), the number of open buttons expected,
	/// and the exact file the player leaves. The old LEVELS-CROSSED key is replaced by
	/// LEVELS-CROSSED-NEW, and a count of 60 opens only one level. A file that already has the new
	/// key is left unchanged, even one holding text that is not a count.
	/// </summary>
	[Theory]
	[InlineData (null, 1, "{\"LEVELS-CROSSED-NEW\":\"MQ==\"}")]
	[InlineData ("{\"LEVELS-CROSSED\":4}", 4, "{\"LEVELS-CROSSED-NEW\":\"NA==\"}")]
	[InlineData ("{\"LEVELS-CROSSED\":60}", 1, "{\"LEVELS-CROSSED-NEW\":\"MQ==\"}")]
	[InlineData ("{\"LEVELS-CROSSED-NEW\":\"MA==\"}", 1, "{\"LEVELS-CROSSED-NEW\":\"MA==\"}")]
	[InlineData ("{\"LEVELS-CROSSED-NEW\":\"not a count\"}", 1, "{\"LEVELS-CROSSED-NEW\":\"not a count\"}")]
	public void ProgressStartsAtOneAndMigratesTheOldCountOnce (string progress, int open, string saved)
	{
		string folder = Directory.CreateTempSubdirectory ("game").FullName;
		Assert.Equal (open, OpenLevels (Game.Run (Game.OpenRing + "show Buttons\n", progress, folder: folder)));
		Assert.Equal (saved, File.ReadAllText (Path.Combine (folder, "PlayerPrefs.json")));
	}

	[Fact]
	public void CountAbove51IsStoredAsOne ()
	{
		// Passing the type to the GameObject constructor adds the component through AddComponent.
		LevelLockManager manager = new GameObject ("LevelLockManager", typeof(LevelLockManager)).GetComponent<LevelLockManager> ();
		manager.setNumberOfLevelsCrossed (51);
		Assert.Equal (51, manager.getNumberOfLevelsCrossed ());
		// 51 is kept as it is, while 52 is stored as 1.
		manager.setNumberOfLevelsCrossed (52);
		Assert.Equal (1, manager.getNumberOfLevelsCrossed ());
	}

	[Fact]
	public void RingLocksRefreshAfterAClear ()
	{
		string output = Game.Run (PlayLevelOne + "tap\nwait 0.5\ntap\nwait 0.5\ntap\nwait 3\nclick Back\nwait 1.5\nclick Play\nwait 1\nshow Buttons\n");
		// LastIndexOf limits the count to the last Buttons dump, the one made after returning to
		// the ring following the clear, where two levels must now be open.
		Assert.Equal (2, OpenLevels (output.Substring (output.LastIndexOf ("Buttons ("))));
	}

	[Fact]
	public void RingOfAReloadedSceneBuildsItsOwnButtons ()
	{
		// A fresh manager is placed in the static instance before any ring is built.
		LevelLockManager.instance = new GameObject ("LevelLockManager").AddComponent<LevelLockManager> ();
		// This is the template the ring copies, a RectTransform button with a Number text and a
		// Lock child.
		GameObject levelButton = new GameObject ("LevelButton", typeof(RectTransform), typeof(Button));
		new GameObject ("Number", typeof(Text)).transform.SetParent (levelButton.transform);
		new GameObject ("Lock").transform.SetParent (levelButton.transform);
		// Each scene load brings a new ring, enabled by the engine.
		for (int load = 0; load < 2; load++) {
			ButtonGenerationScript ring = new GameObject ("Ring").AddComponent<ButtonGenerationScript> ();
			ring.levelButton = levelButton;
			ring.parentPanel = new GameObject ("Buttons");
			// OnEnable is private, so it is called through reflection. Each new ring must fill its
			// own panel with ten buttons, including the second ring built after the first.
			typeof(ButtonGenerationScript).GetMethod ("OnEnable", BindingFlags.NonPublic | BindingFlags.Instance).Invoke (ring, null);
			Assert.Equal (10, ring.parentPanel.transform.childCount);
		}
	}

	[Fact]
	public void NextOnTheLastLevelReplaysIt ()
	{
		// The progress opens all ten levels, and each level is one dart. Level 10 is cleared, Next
		// is clicked and the level is cleared again, so score 10 must be posted exactly twice.
		string output = Game.Run (Game.OpenRing + "click Level - Button 10\nwait 1\ntap\nwait 3\nclick Next\nwait 1\ntap\nwait 3\n", "{\"LEVELS-CROSSED-NEW\":\"MTA=\"}",
			"{\"rotationalSpeed\": 90, \"playingDotBottom\": 1, \"initialDirection\": 1}");
		Assert.Equal (2, output.Split ('\n').Count (line => line == "[leaderboard] score posted: 10"));
	}

	[Fact]
	public void TapChangeLevelFlipsDirectionAndZeroSecondSpeedBecomesBasePlus50 ()
	{
		float[] angles = Game.Angles (Game.Run (PlayLevelOne + "wait 0.5\nshow DotRotator\nwait 0.5\nshow DotRotator\ntap\nwait 0.5\nshow DotRotator\nwait 0.5\nshow DotRotator\n",
			levels: "{\"rotationalSpeed\": 100, \"initialDirection\": 1, \"ChangeRotationOnTap\": true, \"ChangeSpeedOnTap\": true}"), "DotRotator");
		// At 100 degrees a second, half a second adds 50 degrees. After the tap, the next half
		// second turns it by -75, which is the reversed direction at 150 degrees a second, the
		// base speed plus 50.
		Assert.Equal (50, angles [1] - angles [0], 0.5);
		Assert.Equal (-75, angles [3] - angles [2], 0.5);
	}

	[Fact]
	public void NewGameTakesBackTheLastGamesDarts ()
	{
		string output = Game.Run (PlayLevelOne + "tap\nwait 0.15\ntap\nwait 3\nclick Retry\nshow DotRotator\nshow DotStackBottom\n");
		string rotator = output.Substring (output.LastIndexOf ("DotRotator ("));
		// rotator runs from the last DotRotator dump to the end, and stack is its DotStackBottom
		// part. Cutting stack's length off rotator leaves the DotRotator dump alone.
		string stack = rotator.Substring (rotator.IndexOf ("DotStackBottom"));
		Assert.Empty (Game.Angles (rotator.Substring (0, rotator.Length - stack.Length), "Circle(Clone)"));
		Assert.Equal (3, Game.Angles (stack, "Circle(Clone)").Length);
		Assert.DoesNotContain ("Line", stack);
	}

	[Fact]
	public void GameOverInTheFrameOfTheLastDartWinsOverTheClear ()
	{
		// A dart already sits on the ring, and the one dart to play leaves from the left. The last
		// dart both empties the stack and hits, and the game must end as lost, with no clear.
		string output = Game.Run (PlayLevelOne + "wait 1\ntap\nwait 3\nshow Fail\n", levels: "{\"rotationalSpeed\": 150, \"initialDot\": 1, \"playingDotLeft\": 1, \"initialDirection\": 1}");
		Assert.Contains ("DotLeft:", output);
		Assert.DoesNotContain ("cleared", output);
		Assert.Contains ("Retry", output);
	}
}
