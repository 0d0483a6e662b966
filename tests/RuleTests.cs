/*
 * Calls the game scripts' rule methods directly, with no scene, and checks their numbers. These
 * cover the gravity offset by score, segment planning, poison probability over time, final-score
 * bonuses and the high score, objective progress, and parsing of Facebook gift and score replies.
 * Inputs and results pass through public static fields such as PlayerScript.playerScore, so each
 * test sets the fields it relies on.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules the jobs rest on, called on the scripts directly with no scene running.</summary>
public class RuleTests
{
	/// <summary>
	/// xUnit builds a new instance per test, so every test starts with no saved preferences and its
	/// log discarded.
	/// </summary>
	public RuleTests()
	{
		Engine.Out = TextWriter.Null;
		PlayerPrefs.values.Clear();
	}

	[Fact]
	public void GravityOffsetFollowsTheScoreBands()
	{
		// Pairs of score and expected offset. From 0 to 99 the offset falls from 1.6 toward 0 (99
		// gives 0.016, a hundredth of 1.6). From 100 to 499 it ramps from 0 to -2.926. It then
		// steps at 500, 1000 and 5000 to -2.2, -5.2 and -15.2, and reaches -15.7 at 6000.
		float[,] cases = { { 0, 1.6f }, { 99, 0.016f }, { 100, 0 }, { 499, -2.926f }, { 500, -2.2f }, { 999, -2.2f }, { 1000, -5.2f }, { 4999, -5.2f }, { 5000, -15.2f }, { 6000, -15.7f } };
		for (int i = 0; i < cases.GetLength(0); i++)
		{
			PlayerScript.playerScore = (int)cases[i, 0];
			Assert.Equal(cases[i, 1], ThrowFoodScript.SetGravity(), 2);
		}
	}

	[Fact]
	public void SegmentsArePlannedBySegmentNumber()
	{
		ThrowFoodScript thrower = new ThrowFoodScript();
		// Power and special segments are pushed to 1000 so only ordinary segments are planned
		// until the last checks.
		thrower.CurrentPowerSeg = thrower.CurrentSpecialSeg = 1000;
		PlayerScript.powerUnlocked = true;
		// Clears the planned segment and poison list, plans the segment after number after, and
		// returns its actions.
		Action[] Plan(int after)
		{
			thrower.segment.Clear();
			thrower.PosionProblist.Clear();
			thrower.segmentNumber = after;
			thrower.DecideNextSegment();
			return Enumerable.Range(0, thrower.segment.length).Select(i => (Action)thrower.segment[i]).ToArray();
		}
		// Planning is random, so each band is checked thirty times. The bands are single food,
		// then single or double, then multiple or continuous, and late segments of two or three
		// poison or continuous actions.
		for (int n = 0; n < 30; n++)
		{
			Assert.All(Plan(-4), a => Assert.Equal(Action.single_food, a));
			Assert.All(Plan(0), a => Assert.Contains(a, new[] { Action.single_food, Action.double_food }));
			Assert.All(Plan(5), a => Assert.Contains(a, new[] { Action.multiple_food, Action.continous_food }));
			Action[] late = Plan(12);
			Assert.InRange(late.Length, 2, 3);
			Assert.All(late, a => Assert.Contains(a, new[] { Action.double_poison, Action.multiple_poison, Action.single_poison, Action.continous_food }));
			// Each double or multiple poison adds one entry to the poison list.
			Assert.Equal(late.Count(a => a == Action.double_poison || a == Action.multiple_poison), thrower.PosionProblist.length);
		}
		// When the next segment is CurrentPowerSeg it opens with power food, and the next
		// PowerArray value, 99, becomes the new CurrentPowerSeg.
		thrower.PowerArray.Add(99);
		thrower.CurrentPowerSeg = 7;
		Assert.Equal(Action.power_food, Plan(6)[0]);
		Assert.Equal(99, thrower.CurrentPowerSeg);
		thrower.SpecialArray.Add(98);
		thrower.CurrentSpecialSeg = 8;
		Action[] special = Plan(7);
		Assert.Equal(Action.special_food, special[0]);
		Assert.InRange(special.Length, 3, 4);
		thrower.PowerArray.Add(97);
		thrower.SpecialArray.Add(96);
		// When both fall on 9, power food takes segment 9 and special food opens the segment after
		// it.
		thrower.CurrentPowerSeg = thrower.CurrentSpecialSeg = 9;
		Assert.Equal(Action.power_food, Plan(8)[0]);
		Assert.Equal(Action.special_food, Plan(9)[0]);
	}

	[Fact]
	public void PoisonProbabilityRisesWithoutAJumpAtTwoMinutes()
	{
		ThrowFoodScript thrower = new ThrowFoodScript();
		// The chance is 0 at 0 s, 0.615 at 120 s and also just after, with no jump, and 2.0 at
		// 5999 s.
		float[,] cases = { { 0, 0 }, { 120, 0.615f }, { 120.01f, 0.615f }, { 5999, 2.0f } };
		for (int i = 0; i < cases.GetLength(0); i++)
		{
			PlayerScript.sceneTime = cases[i, 0];
			Assert.Equal(cases[i, 1], thrower.PoisonProbability(), 2);
		}
	}

	/// <summary>
	/// Resets the score, coins, bonus counters and Facebook score flag, sets the active objectives,
	/// and makes a fresh ResultScript.
	/// </summary>
	static ResultScript Result(int score, int[] active)
	{
		PlayerScript.playerScore = score;
		PlayerScript.coins = 0;
		PlayerScript.bonusSameFood = PlayerScript.bonusCriticalFood = PlayerScript.bonusSpecialMode = PlayerScript.bonusNoFoodLeft = 0;
		FBModules.isFBScoreUpdated = false;
		ResultScript.activeObj = active;
		return new ResultScript();
	}

	[Fact]
	public void BonusesAddUpToTheFinalScoreAndRaiseTheHighScore()
	{
		ResultScript result = Result(100, new[] { 0, 1, 2 });
		PlayerScript.coins = 5;
		PlayerScript.bonusSameFood = 4;
		PlayerScript.bonusCriticalFood = 3;
		PlayerScript.bonusSpecialMode = 2;
		PlayerScript.bonusNoFoodLeft = 173;
		result.BonusProcess();
		// Worked sum: 100 base + 30 same-food + 15 critical + 0 special-mode + 60 no-food-left + 0
		// + 5 coins = 210. That also becomes the high score, while prevscore keeps 100.
		Assert.Equal(210, PlayerScript.playerScore);
		Assert.Equal(new[] { 30, 15, 0, 60, 0, 5 }, new[] { result.bonus1score, result.bonus2score, result.bonus3score, result.bonus4score, result.bonus5score, result.bonus6score });
		Assert.Equal(100, result.prevscore);
		Assert.Equal(210, PlayerPrefs.GetInt("highscore"));
	}

	[Fact]
	public void SmallCountsPayNothingAndALowerScoreKeepsTheHighScore()
	{
		PlayerPrefs.SetInt("highscore", 500);
		ResultScript result = Result(100, new[] { 0, 1, 2 });
		// Two criticals and a no-food-left count of 50 pay nothing, so 100 stays below the saved
		// 500.
		PlayerScript.bonusCriticalFood = 2;
		PlayerScript.bonusNoFoodLeft = 50;
		result.BonusProcess();
		Assert.Equal(100, PlayerScript.playerScore);
		Assert.Equal(0, result.bonus2score + result.bonus4score);
		Assert.Equal(500, PlayerPrefs.GetInt("highscore"));
	}

	[Fact]
	public void LevelEighteenDoublesTheScore()
	{
		// With active objectives 51 to 53, bonus5score adds the score again, so 100 becomes 200.
		ResultScript result = Result(100, new[] { 51, 52, 53 });
		result.BonusProcess();
		Assert.Equal(200, PlayerScript.playerScore);
		Assert.Equal(100, result.bonus5score);
	}

	[Fact]
	public void AHigherFacebookScoreBecomesTheHighScore()
	{
		ResultScript result = Result(100, new[] { 0, 1, 2 });
		FBModules.isFBScoreUpdated = true;
		FBModules.fbScore = 1000;
		result.BonusProcess();
		Assert.Equal(1000, PlayerPrefs.GetInt("highscore"));
	}

	[Fact]
	public void ObjectivesReadTheirOwnCountersAgainstTheirLimits()
	{
		// The objective lists are static, so they are emptied before ObjectiveInitializer fills
		// them.
		ResultScript.Objectives = new UnityScript.Lang.Array();
		ResultScript.ObjectiveLimit = new UnityScript.Lang.Array();
		ResultScript result = new ResultScript();
		result.ObjectiveInitializer();
		// Objective 2 reads the saved PlayerScore: 650 shows as 65 percent, and 1500 caps at 100
		// and completes it.
		PlayerPrefs.SetInt("PlayerScore", 650);
		Assert.Equal(65, result.ObjectivePercent(2));
		Assert.False(result.isObjectiveComplete(2));
		PlayerPrefs.SetInt("PlayerScore", 1500);
		Assert.Equal(100, result.ObjectivePercent(2));
		Assert.True(result.isObjectiveComplete(2));
		PlayerPrefs.SetFloat("GameTime", 900);
		Assert.Equal(50, result.ObjectivePercent(9));
		// Objective 0 is all or nothing: 99 reads 0 percent, and 100 completes it.
		PlayerScript.achievementScore = 99;
		Assert.False(result.isObjectiveComplete(0));
		Assert.Equal(0, result.ObjectivePercent(0));
		PlayerScript.achievementScore = 100;
		Assert.True(result.isObjectiveComplete(0));
		PlayerScript.achievementgameTime = 60;
		Assert.True(result.isObjectiveComplete(1));
		Assert.False(result.isObjectiveComplete(ResultScript.Objectives.length - 1));

		// ResultScript and PauseMenuScript each fill the lists; both must give the same entries
		// for objectives 36 and 37 and an empty last name.
		foreach (System.Action initializer in new System.Action[] { result.ObjectiveInitializer, new PauseMenuScript().ObjectiveInitializer })
		{
			ResultScript.Objectives = new UnityScript.Lang.Array();
			ResultScript.ObjectiveLimit = new UnityScript.Lang.Array();
			ResultScript.ObjectiveNames = new UnityScript.Lang.Array();
			ResultScript.ObjectiveDescs = new UnityScript.Lang.Array();
			initializer();
			PlayerScript.achievementScore = 0;
			PlayerPrefs.SetInt("PlayerScore", 10000);
			// 30000 seconds meets the 500 minutes of objective 37, while 10000 saved points fall
			// short of objective 36.
			PlayerPrefs.SetFloat("GameTime", 500 * 60);
			Assert.Equal("100K Club", result.ObjectiveName(36));
			Assert.False(result.isObjectiveComplete(36));
			Assert.Equal("Spend 500 minutes in total", result.ObjectiveDesc(37));
			Assert.True(result.isObjectiveComplete(37));
			Assert.Equal("", result.ObjectiveName(ResultScript.Objectives.length - 1));
		}
	}

	[Fact]
	public void GiftRequestsAreSortedByTheirDataTag()
	{
		// Two life requests, one asklife and one with another tag. All four count as gifts; life
		// senders supply names and request ids, the asker supplies a friend id, and the other tag
		// joins no list.
		FBModules.LifeRequestsCallback(new FBResult("{\"data\":[" +
			"{\"id\":\"r1\",\"data\":\"life\",\"from\":{\"id\":\"f1\",\"name\":\"Ann\"}}," +
			"{\"id\":\"r2\",\"data\":\"asklife\",\"from\":{\"id\":\"f2\",\"name\":\"Ben\"}}," +
			"{\"id\":\"r3\",\"data\":\"other\",\"from\":{\"id\":\"f3\",\"name\":\"Cat\"}}," +
			"{\"id\":\"r4\",\"data\":\"life\",\"from\":{\"id\":\"f4\",\"name\":\"Dan\"}}]}"));
		Assert.Equal(4, FBModules.numberOfGifts);
		Assert.Equal(new[] { "Ann", "Dan" }, FBModules.lifeFriends);
		Assert.Equal(new[] { "r1", "r4" }, FBModules.lifeRequestsID);
		Assert.Equal(new[] { "f2" }, FBModules.askLifeFriendsIDString);
		Assert.True(FBModules.isGiftsLoaded);

		// An empty reply resets every count and empties the lists.
		FBModules.LifeRequestsCallback(new FBResult("{\"data\":[]}"));
		Assert.Equal(0, FBModules.numberOfLife + FBModules.numberOfAskLife + FBModules.numberOfGifts);
		Assert.Empty(FBModules.lifeFriends);
	}

	[Fact]
	public void TheFacebookScoreIsReadOrZero()
	{
		// The first entry's score is taken and the flag set; an empty list gives 0.
		FBModules.ReadFBScoreCallback(new FBResult("{\"data\":[{\"user\":{\"id\":\"u\"},\"score\":1234}]}"));
		Assert.Equal(1234, FBModules.fbScore);
		Assert.True(FBModules.isFBScoreUpdated);
		FBModules.ReadFBScoreCallback(new FBResult("{\"data\":[]}"));
		Assert.Equal(0, FBModules.fbScore);
	}
}
