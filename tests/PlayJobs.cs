/*
 * Plays Level1 through the start program from typed input: moving the hamster, saving with
 * potions, pausing, quitting to the menu, the tutorial, coins and combos. Each script starts with
 * Play.ToPlay to reach play and mostly uses seed 3 and a fresh data folder, so printed positions
 * and events repeat. Assertions slice the output around the screen, objects and prefs dumps.
 */
using System.IO;
using System.Linq;
using Xunit;

/// <summary>The jobs of play, run from the start program on typed input.</summary>
public class PlayJobs
{
	/// <summary>
	/// Each repetition waits 50 frames and then presses saveMeBGTexture, so a count of 60 gives
	/// 3000 frames of play with that many save presses.
	/// </summary>
	static string Saves(int count) { return string.Concat(Enumerable.Repeat("frames 50;press saveMeBGTexture;", count)); }

	[Fact]
	public void TouchAndArrowKeysMoveTheHamsterInsideTheScreen()
	{
		string output = Play.Run(Play.ToPlay + "touch 640 600;drag 768 570 4;objects;release;frames 30;objects;axis -1 0 60;objects", "--seed", "3", "--data", Play.DataFolder(Play.TutorialSeen));
		string dragged = Play.After(output.Substring(0, output.IndexOf("> release")), "objects");
		Assert.Contains("Player [Player] (2.50, -2.41", dragged);
		string glided = Play.After(output.Substring(0, output.IndexOf("> axis")), "objects");
		// Takes the number between "Player [Player] (" and the next comma. It parses with the
		// invariant culture so the decimal point reads the same on any machine.
		float x = float.Parse(glided.Split("Player [Player] (")[1].Split(',')[0], System.Globalization.CultureInfo.InvariantCulture);
		Assert.True(x > 3, "glided to " + x);
		Assert.Contains("Player [Player] (-8.33,", Play.After(output, "objects"));
	}

	[Fact]
	public void SaveMeSpendsPotionsUntilTooFewThenTheTimerEndsTheRun()
	{
		// Only 4 potions are stored, so the save presses run out. The test expects the not-enough
		// message and a store.json balance of 0 at the end.
		string data = Play.DataFolder("{\"tutorial\":1,\"ActiveObjectives2\":1}", "{\"currency_potion\":4}");
		string output = Play.Run(Play.ToPlay + Saves(60) + "screen;press noTextureNormal;frames 150;screen", "--seed", "3", "--data", data);
		Assert.Contains("Not enough potions", output);
		Assert.Contains("Label \"potionsMsg\"", output);
		Assert.Contains("Button Type 33", output);
		Assert.Contains("analytics: event Game Over", output);
		Assert.Contains("Button \"scorePlateTexture\"", Play.After(output, "screen"));
		Assert.Contains("\"currency_potion\": 0", File.ReadAllText(Path.Combine(data, "store.json")));
	}

	[Fact]
	public void PauseResumesAfterACountdownTogglesSoundAndRetries()
	{
		string output = Play.Run(Play.ToPlay + "frames 50;press pauseButtonTexture;frames 30;screen;click 647 361;frames 10;screen;frames 100;screen;" +
			"key Escape;frames 20;click 522 127;frames 5;click 731 118;frames 5;prefs;click 406 361;frames 40;screen", "--seed", "3", "--data", Play.DataFolder(Play.TutorialSeen));
		// Skipping the text before the first "> screen" makes screens[i] the i-th dump: paused,
		// counting down, resumed, then after retry.
		string[] screens = output.Split("> screen").Skip(1).ToArray();
		Assert.Contains("Button \"plateTexture\"", screens[0]);
		Assert.Contains("Texture \"threeTexture\"", screens[1]);
		Assert.DoesNotContain("plateTexture", screens[2]);
		// In the resumed dump nothing after the pause button may be a Texture, so the countdown
		// images are gone.
		Assert.DoesNotContain("Texture", screens[2].Split("Button \"pauseButtonTexture\"")[1]);
		string prefs = Play.After(output, "prefs");
		Assert.Contains("Music = 1", prefs);
		Assert.Contains("Sounds = 1", prefs);
		Assert.DoesNotContain("sound:", prefs);
		Assert.Contains("Button \"skipTextureNormal\"", screens[3]);
	}

	[Fact]
	public void QuitFromThePauseMenuGoesBackToTheMenu()
	{
		string output = Play.Run(Play.ToPlay + "frames 50;key Escape;frames 20;click 886 361;frames 40;screen;press backButtonTexture;frames 20;screen", "--seed", "3", "--data", Play.DataFolder(Play.TutorialSeen));
		Assert.Contains("Button \"spinTextureNormal\"", Play.After(output.Substring(0, output.IndexOf("> press backButtonTexture")), "screen"));
		Assert.Contains("Button \"playButtonTexture\" (350, 220, 349, 291)", Play.After(output, "screen"));
	}

	[Fact]
	public void TheTutorialMovesOnWhenBothWallsAreTouched()
	{
		// Pushing right and then left for 40 frames each touches both walls. After 250 more frames
		// the tutorial shows its next text.
		string output = Play.Run(Play.ToPlay + "frames 110;axis 1 0 40;axis -1 0 40;frames 250;screen");
		Assert.Contains("walls. But dont touch\\n the hamster", Play.After(output, "screen"));
	}

	[Fact]
	public void CoinsDropInTheirWindowAndTheHamsterCollectsThem()
	{
		// 100 potions let 22 save cycles run, and the objects dump after the 18th must list a
		// cloned coin.
		string output = Play.Run(Play.ToPlay + Saves(18) + "objects;" + Saves(4), "--seed", "3", "--data", Play.DataFolder(Play.TutorialSeen, "{\"currency_potion\":100}"));
		Assert.Contains("The number of coins is: 10", output);
		Assert.Contains("Time during droping of coins is: 16", output);
		Assert.Contains("Coin(Clone) [Coin]", Play.After(output, "objects"));
		Assert.Contains("sound: coinConsumeSound", output);
	}

	[Fact]
	public void ASweepingHamsterMakesCombosAndCatchesMojoFoodAndPowerUps()
	{
		// Sixty rounds sweep right then left for 25 frames each, pressing saveMeBGTexture and
		// dumping the screen after each half.
		string sweep = string.Concat(Enumerable.Repeat("axis 1 0 25;press saveMeBGTexture;screen;axis -1 0 25;press saveMeBGTexture;screen;", 60));
		string output = Play.Run(Play.ToPlay + sweep, "--seed", "6", "--data", Play.DataFolder(Play.TutorialSeen, "{\"currency_potion\":400}"));
		Assert.Contains("Text \"3 Food\\nCombo\\n+3\"", output);
		Assert.Contains("Label \"C x 2\"", output);
		Assert.Contains("Magnet Mode", output);
		Assert.Contains("Button \"specialModeTextureDark\"", output);
	}
}
