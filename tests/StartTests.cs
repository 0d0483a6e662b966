/*
 * Tests that run the game with a semicolon-separated command script through Play.Run, then search
 * its text output. Play.After picks out the part following a given command, so each test can check
 * the screen, object list or sound lines at a chosen frame.
 */
using Xunit;

/// <summary>The start program's jobs: the menu, starting play, quitting.</summary>
public class StartTests
{
	[Fact]
	public void Level1OpensOnTheMainMenu()
	{
		string screen = Play.After(Play.Run("frames 30;screen"), "screen");
		foreach (string button in new[] { "playButtonTexture", "hubButtonTexture", "storeButtonTexture", "giftScreenButton", "fbLoginButton", "musicButtonTexture", "soundsButtonTexture" })
			Assert.Contains("Button \"" + button + "\"", screen);
		// Pins the play button's exact rectangle as well as its presence.
		Assert.Contains("Button \"playButtonTexture\" (350, 220, 349, 291)", screen);
		Assert.Contains("Label \"20\"", screen);
	}

	[Fact]
	public void AFirstRunStartsTheTutorial()
	{
		string screen = Play.After(Play.Run(Play.ToPlay + "frames 5;screen"), "screen");
		Assert.Contains("Swipe and move hamster", screen);
	}

	[Fact]
	public void PlayThrowsFoodThatIsEatenOrMissed()
	{
		string data = Play.DataFolder(Play.TutorialSeen);
		string output = Play.Run(Play.ToPlay + "frames 5;screen;frames 150;objects;frames 10;objects;frames 340;screen", "--seed", "3", "--data", data);
		// Cutting the output before the echoed "> frames 150" keeps the search on the first screen
		// dump only.
		string hud = Play.After(output.Substring(0, output.IndexOf("> frames 150")), "screen");
		Assert.Contains("Label \"0\"", hud);
		Assert.Contains("Label \"Best: 0\"", hud);
		Assert.Contains("Label \"C x 1\"", hud);
		// Splitting on the name and subtracting one counts its occurrences, so three green food
		// icons are expected.
		Assert.Equal(3, hud.Split("foodLeftGreenTexture").Length - 1);
		string first = Play.After(output.Substring(0, output.LastIndexOf("> frames 10")), "objects");
		string second = Play.After(output.Substring(0, output.LastIndexOf("> frames 340")), "objects");
		Assert.Contains("(Clone) [Food]", first);
		// The food entry must differ between the two dumps ten frames apart.
		Assert.NotEqual(first.Substring(first.IndexOf("(Clone) [Food]")), second.Substring(second.IndexOf("(Clone) [Food]")));
		Assert.Contains("sound: sound1", output);
		Assert.Contains("foodLeftGreyTexture", Play.After(output, "screen"));
	}

	[Fact]
	public void EscapeThenYesQuits()
	{
		string output = Play.Run("frames 20;key Escape;frames 12;screen;press quitboxYesTexture;frames 5;prefs");
		Assert.Contains("Texture \"quitboxBGTexture\"", output);
		Assert.Contains("application quit", output);
		// No "> prefs" echo means the program stopped before reaching that command.
		Assert.DoesNotContain("> prefs", output);
	}
}
