/*
 * Runs whole sessions through Play.Run, a script of semicolon-separated commands (frames, press a
 * GUI item, screen and prefs dumps), and checks the end of a run: the counting result screen, the
 * saved progress, and the share, exit and retry buttons. Where two screens are dumped, the output
 * is cut before the later command so Play.After reads the earlier one.
 */
using System.Linq;
using Xunit;

/// <summary>The end of a run: the result screen, what it saves, and its buttons.</summary>
public class ResultTests
{
	[Fact]
	public void ARunThatEndsShowsTheResultAndSavesItsProgress()
	{
		// Sixty rounds of waiting 50 frames and pressing save-me, with 100 potions, keep the run
		// alive past a minute. noTextureNormal then declines the offer and ends the run.
		string saves = string.Concat(Enumerable.Repeat("frames 50;press saveMeBGTexture;", 60));
		string output = Play.Run(Play.ToPlay + saves + "press noTextureNormal;frames 400;screen;prefs;frames 400;screen",
			"--seed", "3", "--data", Play.DataFolder(Play.TutorialSeen, "{\"currency_potion\":100}"));
		string counting = Play.After(output.Substring(0, output.IndexOf("> prefs")), "screen");
		foreach (string shown in new[] { "Button \"scorePlateTexture\"", "Label \"Tin Scorer\"", "Label \"Survive for 1 minute\"", "Texture \"challengeBarTexture2\"", "Label \"Level 1\"", "Label \"Coins Earned                     15\"", "Box \"currencyPanel\"" })
			Assert.Contains(shown, counting);
		// The first screen is captured while the score is still counting, here at 21 before
		// reaching 36.
		Assert.Contains("Label \"21\"", counting);
		string prefs = Play.After(output, "prefs");
		Assert.Contains("highscore = 36", prefs);
		Assert.Contains("ActiveObjectives2 = 3", prefs);
		Assert.Contains("GameTime = 62.", prefs);
		string done = Play.After(output, "screen");
		Assert.Contains("Label \"36\"", done);
		Assert.Contains("Button \"newHighScoreTexture\"", done);
		Assert.Contains("Label \"Glider Combo Level\"", done);
		// The challenge bar rectangles are compared exactly.
		Assert.Contains("Texture \"challengeBarTexture2\" (445, 500, 15, 20)", done);
		Assert.Contains("Texture \"challengeBarTexture2\" (446, 78, 170, 20)", done);
	}

	[Fact]
	public void TwitterOpensItsAddressFacebookNeedsASignInAndExitGoesToTheMenu()
	{
		string output = Play.Run(Play.ToPlay + "frames 1000;press facebookButtonTexture;frames 3;press twitterButtonTexture;frames 3;" +
			"press exitButtonTexture;frames 30;screen;press hubButtonTexture;frames 30;press objectivesTexture;frames 20;press compObjTexture;frames 5;screen",
			"--seed", "3", "--data", Play.DataFolder("{\"tutorial\":1,\"ActiveObjectives1\":0,\"ActiveObjectives2\":3,\"ActiveObjectives3\":2}"));
		// Without a Facebook sign-in the share button posts nothing, while the Twitter button
		// opens its link.
		Assert.Contains("open url: http://twitter.com/examplegames", output);
		Assert.DoesNotContain("photo posted", output);
		Assert.Contains("Button \"playButtonTexture\" (350, 220, 349, 291)", Play.After(output.Substring(0, output.IndexOf("> press hubButtonTexture")), "screen"));
		// The completed-objectives page lists this objective exactly once.
		Assert.Single(Play.After(output, "press compObjTexture").Split("Label \"Novice Surviver\"").Skip(1));
	}

	[Fact]
	public void SignedInFacebookSharesAScreenshotAndRetryGoesToTheSlotPage()
	{
		string output = Play.Run("frames 20;press fbLoginButton;frames 30;" + Play.ToPlay + "frames 1000;press facebookButtonTexture;frames 3;press retryButtonTexture;frames 40;screen",
			"--seed", "3", "--data", Play.DataFolder(Play.TutorialSeen));
		Assert.Contains("facebook: photo posted to /user/photos", output);
		string slot = Play.After(output, "screen");
		Assert.Contains("Button \"skipTextureNormal\"", slot);
		Assert.Contains("Label \"Spin for 100 coins\"", slot);
	}
}
