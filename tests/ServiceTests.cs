/*
 * Runs scripted sessions against the example Facebook graph in graph.json beside the test
 * binaries. It checks sign-in, the gift screen, the leaderboard, score posting, the Parse profile
 * and the store by the lines they log and the GUI items they draw. Each session is a command
 * script for Play.Run, with options passing the graph, a random seed and a data folder for saved
 * state. The last test calls ParseScript and FBModules directly instead.
 */
using System;
using System.IO;
using System.Linq;
using Parse;
using UnityEngine;
using Xunit;

/// <summary>Facebook, Parse and the store, through their stand-ins and the example graph
/// (user Sam, friends Ann, Ben and Cat, two "life" requests and one "asklife", three scores).</summary>
public class ServiceTests
{
	static readonly string Graph = Path.Combine(AppContext.BaseDirectory, "graph.json");

	[Fact]
	public void TheLoginButtonSignsInAndTheGiftCountShows()
	{
		// Signing in logs the user and a new Parse user, draws the gift count of 3, and removes
		// the login button.
		string output = Play.Run("frames 20;press fbLoginButton;frames 30;screen", "--facebook", Graph);
		Assert.Contains("facebook: signed in as Sam Player", output);
		Assert.Contains("parse: new user for 10", output);
		string screen = Play.After(output, "screen");
		Assert.Contains("Label \"3\" (150, 290", screen);
		Assert.DoesNotContain("fbLoginButton", screen);
	}

	[Fact]
	public void TheGiftScreenAcceptsSendsAndRequestsPotions()
	{
		// Accepts the gifts, sends potions to those who asked, requests more, then dumps the
		// screen again.
		string output = Play.Run("frames 20;press fbLoginButton;frames 30;press giftScreenButton;frames 20;screen;press acceptButtonTextureNormal;frames 10;" +
			"press sendButtonTextureNormal;frames 10;press requestTextureNormal;frames 10;screen", "--facebook", Graph);
		string gifts = Play.After(output.Substring(0, output.IndexOf("> press acceptButtonTextureNormal")), "screen");
		Assert.Contains("Label \"Ann 1 others sent you potion\"", gifts);
		Assert.Contains("Label \"Cat 0 others asked you for potion\"", gifts);
		// Sending goes out as two app requests, one to friends 11 and 12 and one to 13.
		Assert.Contains("facebook: app request \"Enjoy a free Potion\" (life) to 11,12", output);
		Assert.Contains("facebook: app request \"Enjoy a free Potion\" (life) to 13", output);
		Assert.Contains("facebook: app request \"Help me with a free potion\" (asklife)", output);
		foreach (string request in new[] { "r1", "r2", "r3" })
			Assert.Contains("facebook: request " + request + " deleted", output);
		string after = Play.After(output, "screen");
		// After accepting, the potion count drawn at x 975 reads 22, up from the 20 the store test
		// shows, and no free potion is left.
		Assert.Contains("Label \"22\" (975", after);
		Assert.Contains("You haven't got any free potion", after);
	}

	[Fact]
	public void TheGiftScreenSignsInFromItsOwnButton()
	{
		string output = Play.Run("frames 20;press giftScreenButton;frames 20;screen;press fbLoginButton;frames 10;screen", "--facebook", Graph);
		// Before sign-in the gift screen draws its own login button; pressing it loads the gifts
		// straight away.
		Assert.Contains("Button \"fbLoginButton\" (480, 350", Play.After(output.Substring(0, output.LastIndexOf("> press")), "screen"));
		Assert.Contains("Label \"Ann 1 others sent you potion\"", Play.After(output, "screen"));
	}

	[Fact]
	public void TheLeaderboardRanksTheScoresOnceSignedIn()
	{
		string output = Play.Run("frames 20;press hubButtonTexture;frames 30;press leaderboardTexture;frames 20;screen;press fbLoginButton;frames 20;screen", "--facebook", Graph);
		Assert.Contains("Button \"fbLoginButton\"", Play.After(output.Substring(0, output.LastIndexOf("> press")), "screen"));
		string board = Play.After(output, "screen");
		Assert.Contains("Label \"Player Myself\"", board);
		// Keeps only the three name rows so their rank order can be compared.
		string[] ranked = board.Split('\n').Where(l => l.StartsWith("Label \"Ann\"") || l.StartsWith("Label \"Ben\"") || l.StartsWith("Label \"Sam Player\"")).ToArray();
		Assert.Equal(new[] { "Ann", "Ben", "Sam Player" }, ranked.Select(l => l.Split('"')[1]));
		Assert.Contains("Label \"120\"", board);
	}

	[Fact]
	public void SigningInFromTheGiftScreenAlsoLoadsTheLeaderboardAndTheScoreToBeat()
	{
		// Signing in from the gift screen, then visiting the leaderboard and playing, must be
		// enough for a score to be posted after the run.
		string output = Play.Run("frames 20;press giftScreenButton;frames 20;press fbLoginButton;frames 10;press closeButtonTextureNormal;frames 30;press hubButtonTexture;frames 30;" +
			"press leaderboardTexture;frames 20;screen;press backButtonTexture;frames 30;press backButtonTexture;frames 30;" + Play.ToPlay + "frames 1500",
			"--seed", "3", "--facebook", Graph, "--data", Play.DataFolder(Play.TutorialSeen));
		Assert.Contains("Label \"Ann\"", Play.After(output, "screen"));
		Assert.Matches("facebook: score [0-9]+ posted", output);
	}

	[Fact]
	public void AFinishedRunPostsItsScoreAndAchievementAndStoresTheProfile()
	{
		// The same sixty saves as in the result test keep the run going until the offer is
		// declined.
		string saves = string.Concat(Enumerable.Repeat("frames 50;press saveMeBGTexture;", 60));
		string output = Play.Run("frames 20;press fbLoginButton;frames 30;" + Play.ToPlay + saves + "press noTextureNormal;frames 1500;prefs",
			"--seed", "3", "--facebook", Graph, "--data", Play.DataFolder(Play.TutorialSeen, "{\"currency_potion\":100}"));
		Assert.Contains("facebook: score 36 posted", output);
		Assert.Contains("facebook: achievement http://game-site.example/achievements/2.html posted", output);
		// The Parse save carries the profile read from the graph and the final score of 36.
		Assert.Contains("parse: saved email=sam@example.com, facebook_id=10, facebook_username=samplayer, gender=female, locale=en_US, real_name=Sam Player, score=36", output);
		Assert.Contains("Parse Profile = 1", Play.After(output, "prefs"));
	}

	[Fact]
	public void AHigherFacebookScoreIsReadBackAndNotPosted()
	{
		string graph = Path.Combine(Play.DataFolder(), "graph.json");
		// Copies the graph with a score of 5 raised to 500. The match needs the exact text with
		// its trailing space; if it finds nothing, the copy is left unchanged.
		File.WriteAllText(graph, File.ReadAllText(Graph).Replace("\"score\": 5 ", "\"score\": 500 "));
		string output = Play.Run("frames 20;press fbLoginButton;frames 30;" + Play.ToPlay + "frames 1000;prefs", "--seed", "3", "--facebook", graph, "--data", Play.DataFolder(Play.TutorialSeen));
		// The higher Facebook score becomes the high score, and nothing is posted.
		Assert.Contains("highscore = 500", Play.After(output, "prefs"));
		Assert.DoesNotContain("posted", output);
	}

	[Fact]
	public void TheStoreListsItsPacksAndABuyIsNotPaid()
	{
		string output = Play.Run("frames 20;press storeButtonTexture;frames 10;screen;press 0.99;frames 5;screen");
		string store = Play.After(output.Substring(0, output.IndexOf("> press 0.99")), "screen");
		// Two store panels are drawn, and the 10-potion pack is offered at 0.99.
		Assert.Equal(2, store.Split("Box \"storePanel\"").Length - 1);
		Assert.Contains("Label \"10 Potions\"", store);
		Assert.Contains("Button \"0.99\"", store);
		// Pressing the price logs an analytics click but pays nothing, so the balance stays at 20.
		Assert.Contains("store: potions_10 not paid, nothing given", output);
		Assert.Contains("analytics: event Clicked to buy currency pack potions_10", output);
		Assert.Contains("Label \"20\" (975", Play.After(output, "screen"));
	}

	[Fact]
	public void ParseScriptStoresItsFieldsOnlyForASignedInUser()
	{
		StringWriter log = new StringWriter();
		Engine.Out = log;
		// An empty login reply must not log a Parse login failure.
		FBModules.LoginCallback(new FBResult("{}"));
		Assert.DoesNotContain("Parse login failed", log.ToString());
		Engine.Out = TextWriter.Null;
		// Before FB.Login there is no Parse user, so these updates store nothing.
		ParseScript.ScoreUpdate(10);
		ParseScript.MyParseUser("male");
		Assert.Null(ParseUser.CurrentUser);
		FB.Login("email", null);
		// After FB.Login the updates land on the current Parse user, and the profile flag is saved
		// as 1.
		ParseScript.ScoreUpdate(10);
		ParseScript.CurrencyUpdate(3, 7);
		ParseScript.ProfileUpdate("Sam", "sam@example.com", "male", "sam", "en_US");
		ParseScript.MyParseUser("male");
		ParseUser user = ParseUser.CurrentUser;
		Assert.Equal(new object[] { 10, 7, 3, "Sam", "male" }, new[] { user["score"], user["currency_coins"], user["currency_potions"], user["real_name"], user["gender"] });
		Assert.Equal(1, PlayerPrefs.GetInt("Parse Profile"));
	}
}
