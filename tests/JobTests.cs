/*
 * Each fact drives the built player through Game.Run with a script of commands (click, tap, swipe,
 * key, wait, show) and checks the printed text. Some facts start from given saved progress or from
 * replacement level settings. The printed text holds object lines (name, position, z angle, then
 * button state, sprite or quoted text, with children indented) and bracketed event lines for ads,
 * sounds, links, the leaderboard and quitting. The scripts build on each other: PlayLevelOne
 * extends Game.OpenRing, and ClearLevelOne and LoseLevelOne extend PlayLevelOne.
 */
using System.IO;
using Xunit;

/// <summary>
/// One test for each thing the game does, each typing commands into the player.
/// </summary>
public class JobTests
{
	const string PlayLevelOne = Game.OpenRing + "click Level - Button 1\n";
	/// <summary>
	/// Three taps half a second apart fire all of level one's three-dart stack (the count
	/// OpenLevelStartsWithItsSettings checks), and the last 3 s wait leaves time for the result to
	/// show.
	/// </summary>
	const string ClearLevelOne = PlayLevelOne + "tap\nwait 0.5\ntap\nwait 0.5\ntap\nwait 3\n";
	/// <summary>
	/// Only 0.15 s passes between the two taps, and HitOnAStuckDartEndsInTheFailPanel expects this
	/// script to end in the fail panel.
	/// </summary>
	const string LoseLevelOne = PlayLevelOne + "tap\nwait 0.15\ntap\nwait 3\n";

	[Fact]
	public void LaunchSlidesHomeInUnderTheCrossPromotionAd ()
	{
		string output = Game.Run ("show Title\nwait 1.5\nshow\n");
		// Index 2 is the first line the first show prints, so exactly two lines are expected
		// before it. Title is at y 8.50 there and at 3.50 after 1.5 s, so it slides down by 5.
		Assert.StartsWith ("Title (0.00, 8.50", output.Split ('\n') [2]);
		// The two leading spaces mean Title is printed as a child in the full dump made by a bare
		// show.
		Assert.Contains ("  Title (0.00, 3.50", output);
		Assert.Contains ("  Play (0.00, 0.50, 0.00) z 0.0 [button]", output);
		Assert.Contains ("CrossPromotionAd", output);
	}

	[Fact]
	public void PlayOnHomeFadesToTheLevelRingAndHidesTheBanner ()
	{
		string output = Game.Run (Game.OpenRing + "show\n");
		Assert.Contains ("[ad] banner hidden", output);
		Assert.Contains ("\nLevel (", output);
		Assert.DoesNotContain ("\nHome (", output);
	}

	[Fact]
	public void RingOpensLevelsUpToSavedProgress ()
	{
		// This progress is written as PlayerPrefs.json before the player starts, and it is
		// compared as it stands. With it, Button 3 is open and Button 4 is locked.
		string output = Game.Run (Game.OpenRing + "show Buttons\n", "{\"LEVELS-CROSSED-NEW\":\"Mw==\"}");
		Assert.Contains ("Level - Button 3 (-0.62, -0.90, 0.00) z 0.0 [button]", output);
		Assert.Contains ("Level - Button 4 (-1.62, -0.18, 0.00) z 0.0 [button off]", output);
		// Ten buttons and a total of ten lines means each button shows exactly one of its Lock or
		// Number children.
		Assert.Equal (10, Game.Angles (output, "Lock").Length + Game.Angles (output, "Number").Length);
	}

	[Fact]
	public void FlickSpinsTheRingAndItCoasts ()
	{
		float[] angles = Game.Angles (Game.Run (Game.OpenRing + "swipe 300\nshow Ring\nwait 1\nshow Ring\n"), "Ring");
		// The first angle is read just after the swipe. The second, a second later with no input,
		// must be more than 30 degrees further on, which shows the ring kept turning by itself.
		Assert.True (angles [0] > 60 && angles [1] > angles [0] + 30);
	}

	[Fact]
	public void OpenLevelStartsWithItsSettingsAndLockedOneDoesNothing ()
	{
		string output = Game.Run (PlayLevelOne + "show DotStackBottom\nclick Level - Button 2\n");
		// Level one's default bottom stack holds three darts. Clicking the locked second button
		// only prints a refusal.
		Assert.Equal (3, Game.Angles (output, "Circle(Clone)").Length);
		Assert.Contains ("can't click Level - Button 2", output);
	}

	[Fact]
	public void TapFiresTheFrontDartWhichSticks ()
	{
		string output = Game.Run (PlayLevelOne + "tap\nwait 0.5\nshow DotRotator\n");
		Assert.Contains ("DotBottom: (0.00, -0.05, 0.00)", output);
		// The dart that was fired is now a child of DotRotator, so exactly one Circle(Clone)
		// appears under it.
		Assert.Single (Game.Angles (output, "Circle(Clone)"));
	}

	[Fact]
	public void AutoChangeLevelTurnsBackBySelf ()
	{
		// Level 3 is opened by the same progress as in RingOpensLevelsUpToSavedProgress. Its
		// angle, read at 1 s, 1.9 s and 2.9 s, first rises and then falls with no tap, so the
		// direction changed by itself.
		string output = Game.Run (Game.OpenRing + "click Level - Button 3\nwait 1\nshow DotRotator\nwait 0.9\nshow DotRotator\nwait 1\nshow DotRotator\n", "{\"LEVELS-CROSSED-NEW\":\"Mw==\"}");
		float[] angles = Game.Angles (output, "DotRotator");
		Assert.True (angles [1] > angles [0] && angles [2] < angles [1]);
	}

	[Fact]
	public void HitOnAStuckDartEndsInTheFailPanel ()
	{
		string output = Game.Run (LoseLevelOne + "show Fail\n");
		Assert.Contains ("Touched & GameOver", output);
		Assert.Contains ("  Retry (0.00, 0.50, 0.00) z 0.0 [button]", output);
	}

	[Fact]
	public void EmptyStacksClearTheLevel ()
	{
		string output = Game.Run (ClearLevelOne + "show Success\n");
		// The exact order is checked: the clear, the score post for level 1, then the name of the
		// next level button.
		Assert.Contains ("cleared\n[leaderboard] score posted: 1\nLevel - Button 2\n", output);
		Assert.Contains ("  Crossed (0.00, 2.50, 0.00) z 0.0 \"1\"", output);
	}

	[Fact]
	public void NextOnSuccessPlaysTheNextLevel ()
	{
		string output = Game.Run (ClearLevelOne + "click Next\nshow DotStackUp\n");
		// Next loads level two, whose top stack holds two darts.
		Assert.Equal (2, Game.Angles (output, "Circle(Clone)").Length);
	}

	[Fact]
	public void BackGoesHomeWithBannerAndReturnAd ()
	{
		string output = Game.Run (Game.OpenRing + "click Back\nwait 1.5\nshow Home\n");
		// The banner must be shown before the return ad.
		Assert.Contains ("[ad] banner shown\n[ad] return ad shown\n", output);
		Assert.Contains ("Home (0.00, 0.00, 0.00)", output);
	}

	[Fact]
	public void RateOpensTheRatePanel ()
	{
		Assert.Contains ("RatePanel (", Game.Run ("click Cross\nclick Rate\nshow RatePanel\n"));
	}

	[Fact]
	public void SoundButtonSwapsIconAndStopsSounds ()
	{
		string output = Game.Run ("click Cross\nclick Sound\nshow Sound\nclick Rate\nclick Sound\nshow Sound\nclick Rate\n");
		// The string is one unbroken run, so no sound line falls between the two shows. Neither
		// the Rate click nor the Sound click made while muted prints one, and the last Rate click,
		// after sound is back on, does.
		Assert.Contains ("[sound] Button\nSound (-1.50, -1.50, 0.00) z 0.0 [button] sprite SoundOff\nSound (-1.50, -1.50, 0.00) z 0.0 [button] sprite SoundOn\n[sound] Button\n", output);
	}

	[Fact]
	public void EscapeOnHomeAsksBeforeQuitting ()
	{
		string output = Game.Run ("click Cross\nkey Escape\nclick No\nshow QuitPanel\nkey Escape\nclick Yes\nshow\n");
		Assert.Contains ("[sound] Button\n[sound] Button\n[sound] Button\n[sound] Button\n[quit]\n", output);
		Assert.DoesNotContain ("QuitPanel (", output);
		// Nothing may follow the quit line, so the closing show prints nothing once the player has
		// quit.
		Assert.EndsWith ("[quit]\n", output);
	}

	[Fact]
	public void ProgressSurvivesARestartEncoded ()
	{
		string folder = Directory.CreateTempSubdirectory ("game").FullName;
		Game.Run (ClearLevelOne, folder: folder);
		// The saved file must match exactly. The second run reuses the same folder, so it reads
		// this file and finds Button 2 open.
		Assert.Equal ("{\"LEVELS-CROSSED-NEW\":\"Mg==\"}", File.ReadAllText (Path.Combine (folder, "PlayerPrefs.json")));
		Assert.Contains ("Level - Button 2 (0.62, -0.90, 0.00) z 0.0 [button]", Game.Run (Game.OpenRing + "show Buttons\n", folder: folder));
	}

	[Fact]
	public void CrossPromotionAdOpensStorePagesAndCloses ()
	{
		string output = Game.Run ("click AdGameOne\nclick AdGameTwo\nclick Cross\nshow\n");
		// The two store pages open in the order they were clicked. Clicking Cross then removes the
		// ad and leaves Home.
		Assert.Contains ("[url] https://play.google.com/store/apps/details?id=com.example.gameone\n[url] https://play.google.com/store/apps/details?id=com.example.gametwo\n", output);
		Assert.DoesNotContain ("CrossPromotionAd (", output);
		Assert.Contains ("\nHome (", output);
	}

	[Fact]
	public void MainCameraFitsItsWidthToThePlayField ()
	{
		Assert.Contains ("Main Camera (0.00, 0.00, 0.00) z 0.0 size 5.33", Game.Run ("show Main Camera\n"));
	}

	[Fact]
	public void ViewportCameraKeepsBetweenItsAnchors ()
	{
		Assert.Contains ("size 0.187 rect (x:0.08, y:0.78, width:0.83, height:0.19)", Game.Run ("show Viewport Camera\n"));
	}

	[Fact]
	public void GuardReportsADartLaidOutPastTheField ()
	{
		// The levels argument makes every one of the ten levels this setting. A seven-dart bottom
		// stack must make the guard both log the error and show it in InfoText.
		string output = Game.Run (PlayLevelOne + "show InfoText\n", levels: "{\"rotationalSpeed\": 90, \"playingDotBottom\": 7, \"initialDirection\": 1}");
		Assert.Contains ("Error: Ball Collided where it should not", output);
		Assert.Contains ("InfoText (0.00, -4.80, 0.00) z 0.0 \"Ball Collided where it should not\"", output);
	}
}
