/*
 * Drives the start program through the main menu, its hub, rating prompt, slot and store pages,
 * and the splash and start-menu scenes, then checks what it printed. Each test gives Play.Run a
 * script of frames, clicks, presses, keys and dumps (screen, prefs), sometimes with a seed or a
 * prepared data folder. It then slices the echoed output so each assertion reads only one dump.
 * Play.After finds the last echo of a command, so a dump checked partway through a script is first
 * cut off with Substring before a later command.
 */
using Xunit;

/// <summary>The main menu's pages, the splash and the plain start menu.</summary>
public class MenuTests
{
	[Fact]
	public void MainPageTogglesSettingsAndOpensAndClosesTheQuitBox()
	{
		// The two clicks land on fixed screen points before the prefs dump. The quit box is then
		// opened with exitButtonTexture and closed with quitboxNoTexture, with a screen dump after
		// each.
		string output = Play.Run("frames 20;click 1036 204;frames 5;click 1201 196;frames 5;prefs;press exitButtonTexture;frames 12;screen;press quitboxNoTexture;frames 5;screen");
		string prefs = Play.After(output, "prefs");
		Assert.Contains("Music = 1", prefs);
		Assert.Contains("Sounds = 1", prefs);
		Assert.Contains("sound: buttonClickSound", output);
		// The click sound must appear before the prefs dump and not after it, so the quit-box
		// presses print no click sound.
		Assert.DoesNotContain("sound: buttonClickSound", Play.After(output, "prefs"));
		string screens = Play.After(output, "press exitButtonTexture");
		// The quit box is read from the dump taken after exitButtonTexture, cut before
		// quitboxNoTexture. After alone would find the later dump, where the box is gone.
		Assert.Contains("Texture \"quitboxBGTexture\"", screens.Substring(0, screens.IndexOf("> press quitboxNoTexture")));
		Assert.DoesNotContain("quitboxBGTexture", Play.After(output, "screen"));
		Assert.Contains("Button \"musicButtonTexture3\"", Play.After(output, "screen"));
	}

	[Fact]
	public void TheRatingPromptAfterAWeekAnswersItsThreeButtons()
	{
		// Each run gets its own fresh data folder from the same saved prefs, so one answer to the
		// prompt cannot change the next run.
		string week = "{\"RatePromptAllowed\":1,\"lastRatepromptTime\":1000.5}";
		// The click at (614, 347) takes the first button. The one at 447 in the second run and the
		// one at 547 in the third take the buttons below it, giving three outcomes for the same
		// prompt.
		string rate = Play.Run("frames 20;screen;click 614 347;frames 5;prefs", "--data", Play.DataFolder(week));
		Assert.Contains("Texture \"ratingBG\"", rate);
		Assert.Contains("open url: market://", rate);
		Assert.Contains("RatePromptAllowed = 2", Play.After(rate, "prefs"));
		string later = Play.Run("frames 20;click 614 447;frames 5;prefs", "--data", Play.DataFolder(week));
		// The second answer keeps RatePromptAllowed at 1 but no longer holds the seeded
		// lastRatepromptTime.
		Assert.DoesNotContain("lastRatepromptTime = 1000.5", Play.After(later, "prefs"));
		Assert.Contains("RatePromptAllowed = 1", Play.After(later, "prefs"));
		string never = Play.Run("frames 20;click 614 547;frames 5;prefs", "--data", Play.DataFolder(week));
		Assert.DoesNotContain("open url", never);
		Assert.Contains("RatePromptAllowed = 2", Play.After(never, "prefs"));
		// With RatePromptAllowed already 2, the rating background must not be drawn at all.
		Assert.DoesNotContain("ratingBG", Play.Run("frames 20;screen", "--data", Play.DataFolder("{\"RatePromptAllowed\":2,\"lastRatepromptTime\":1000.5}")));
	}

	[Fact]
	public void TheHubOpensEachPageAndBackReturns()
	{
		string output = Play.Run("frames 20;press hubButtonTexture;frames 30;press objectivesTexture;frames 20;screen;press compObjTexture;frames 5;screen;" +
			"press backButtonTexture;frames 20;press helpTexture;frames 20;press tutorialPlateTexture;frames 5;prefs;press backButtonTexture;frames 20;" +
			"press leaderboardTexture;frames 20;screen;press backButtonTexture;frames 20;press creditsTexture;frames 20;screen;press backButtonTexture;frames 20;" +
			"press backButtonTexture;frames 20;screen;press playButtonTexture;frames 20;key Escape;frames 30;screen", "--data", Play.DataFolder("{\"ActiveObjectives1\":0,\"ActiveObjectives2\":3,\"ActiveObjectives3\":2,\"tutorial\":1}"));
		// IndexOf picks the first screen dump and the first compObjTexture press, so this slice is
		// the objectives page before it switches to completed objectives.
		string objectives = output.Substring(output.IndexOf("> screen"), output.IndexOf("> press compObjTexture") - output.IndexOf("> screen"));
		foreach (string shown in new[] { "Label \"Level 1\"", "Label \"Tin Scorer\"", "Label \"Reach Combo Level 3\"", "Label \"1K Club\"", "Texture \"challengeBarTexture2\"" })
			Assert.Contains(shown, objectives);
		// Cut at the first backButtonTexture press, the last screen dump before it is the one
		// taken after compObjTexture.
		string completed = Play.After(output.Substring(0, output.IndexOf("> press backButtonTexture")), "screen");
		Assert.Contains("Label \"Novice Surviver\"", completed);
		Assert.DoesNotContain("Tin Scorer", completed);
		Assert.Contains("tutorial = 0", Play.After(output, "prefs"));
		Assert.Contains("Texture \"leaderboardBGTray\"", output);
		Assert.Contains("Texture \"creditBGTexture\"", output);
		// The dump before the last playButtonTexture press shows the main page after all the back
		// presses. The next assertion checks that Escape from play returns to the same button
		// rectangle.
		Assert.Contains("Button \"playButtonTexture\" (350, 220, 349, 291)", Play.After(output.Substring(0, output.LastIndexOf("> press playButtonTexture")), "screen"));
		Assert.Contains("Button \"playButtonTexture\" (350, 220, 349, 291)", Play.After(output, "screen"));
	}

	[Fact]
	public void TheSlotPageSpendsCoinsOnSpinsAndUpgrades()
	{
		// Seed 1 and 300 coins in store.json make the slot results repeat from run to run. Each
		// frames 510 gives a spin time to finish before the screen dump.
		string output = Play.Run("frames 20;press playButtonTexture;frames 20;press spinTextureNormal;frames 510;screen;press Upgrade;frames 5;press spinAgainNormal;frames 510;" +
			"press Upgrade;frames 5;press Upgrade;frames 5;press Upgrade;frames 5;screen;press noTextureNormal;frames 5;press Upgrade;frames 5;click 405 500;frames 5;screen;" +
			"press closeButtonTextureNormal;frames 5;press playButtonNormal;frames 10;screen", "--seed", "1", "--data", Play.DataFolder(null, "{\"currency_coin\":300}"));
		// The substring ends at the first Upgrade press, so After finds the first frames 510 and
		// reads only the first spin.
		string spun = Play.After(output.Substring(0, output.IndexOf("> press Upgrade")), "frames 510");
		// Split gives one more piece than the separator count, so subtracting 1 counts the " mode
		// up to " lines. Three here, and nine over the whole run.
		Assert.Equal(3, spun.Split(" mode up to ").Length - 1);
		Assert.Contains("Label \"200\"", spun);
		Assert.Contains("Button \"spinAgainNormal\"", spun);
		Assert.Equal(3, spun.Split("Button \"Upgrade\"").Length - 1);
		Assert.Equal(9, output.Split(" mode up to ").Length - 1);
		string broke = Play.After(output.Substring(0, output.IndexOf("> press noTextureNormal")), "screen");
		// After the four upgrades the coin label reads 0 and the coins message shows, before
		// noTextureNormal is pressed.
		Assert.Contains("Label \"0\" (820", broke);
		Assert.Contains("Label \"coinsMsg\"", broke);
		// LastIndexOf keeps the last screen dump before the store is closed, which is the store
		// page opened from the out-of-coins path.
		string store = Play.After(output.Substring(0, output.LastIndexOf("> press closeButtonTextureNormal")), "screen");
		Assert.Contains("store: opened", output);
		Assert.Contains("Label \"500 Coins\"", store);
		Assert.Contains("analytics: event Slot Play Button", output);
		Assert.Contains("Label \"C x 1\"", Play.After(output, "screen"));
	}

	[Fact]
	public void TheStorePageOpensFromTheMainPageAndCloses()
	{
		// The store is opened twice, left once by its back button and once by
		// closeButtonTextureNormal, and both paths end on the main page.
		string output = Play.Run("frames 20;press storeButtonTexture;frames 10;screen;press backButtonTexture;frames 20;press storeButtonTexture;frames 10;press closeButtonTextureNormal;frames 20;screen");
		string store = Play.After(output.Substring(0, output.IndexOf("> press backButtonTexture")), "screen");
		Assert.Contains("Label \"500 Coins\"", store);
		Assert.Contains("Label \"10 Potions\"", store);
		Assert.Contains("store: closed", output);
		Assert.Contains("Button \"playButtonTexture\" (350, 220, 349, 291)", Play.After(output, "screen"));
	}

	[Fact]
	public void TheSplashShowsItsImageThenGoesOnToLevel1()
	{
		// The first screen dump lies before "> frames 150" and must show the splash image across
		// the full 1280 by 768 screen.
		string output = Play.Run("frames 1;screen;frames 150;screen;frames 60;screen", "--scene", "Splash");
		Assert.Contains("Texture \"splashImage\" (0, 0, 1280, 768)", output.Substring(0, output.IndexOf("> frames 150")));
		// The splash must still be on screen after 150 frames. After a further 60 frames the main
		// page's play button appears.
		Assert.Contains("Texture \"splashImage\"", Play.After(output.Substring(0, output.IndexOf("> frames 60")), "screen"));
		Assert.Contains("Button \"playButtonTexture\"", Play.After(output, "screen"));
	}

	[Fact]
	public void TheStartMenuLoadsLevel1AndEscapeQuits()
	{
		string output = Play.Run("frames 1;press Start Eating;frames 40;screen", "--scene", "Menu");
		Assert.Contains("Button \"playButtonTexture\"", Play.After(output, "screen"));
		// A separate run checks that Escape on the plain start menu prints the quit line.
		Assert.Contains("application quit", Play.Run("frames 1;key Escape;frames 1", "--scene", "Menu"));
	}
}
