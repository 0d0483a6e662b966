/*
 * Drives a running Level1 frame by frame through the Level helper and checks the rules of play:
 * hamster movement from touches and arrow keys, scoring of caught food, critical and combo
 * bonuses, misses and the save-me offer, poison, the three ice-cream modes, each power-up, coins
 * and the tutorial. Small helpers build touch input, spawn food or pickups at a point, and pin
 * objects so a test controls exactly where and how they move. Each scenario starts with
 * Level.Play. Tests then set static game state such as PlayerScript.slowMode or
 * ThrowFoodScript.shouldThrow directly and step frames to see its effect.
 */
using System.Linq;
using com.soomla.unity;
using UnityEngine;
using Xunit;

/// <summary>The rules of play in a running Level1: moving, catching, missing, poison, mojo
/// modes, power-ups, coins and the tutorial.</summary>
public class PlayRules
{
	/// <summary>
	/// Builds one frame of input holding a single touch at screen pixel x, y; the default y of 400
	/// keeps plain drags horizontal.
	/// </summary>
	static FrameInput Finger(TouchPhase phase, float x, float y = 400)
	{
		return new FrameInput { touch = new Touch { position = new Vector2(x, y), phase = phase } };
	}

	/// <summary>
	/// The hamster's world x, read after each scenario to measure how far it moved.
	/// </summary>
	static float X { get { return Level.Player.transform.position.x; } }

	/// <summary>
	/// Spawns a burger-prefab object at the point and replaces its Food data, so the catch is
	/// scored by kind rather than by the prefab.
	/// </summary>
	static FoodScript Food(Action kind, Vector3 at)
	{
		FoodScript food = Level.Spawn<FoodScript>(Level.Thrower.burgerPrefab, at);
		food.food = new Food(2, at.x, at.y, kind);
		return food;
	}

	/// <summary>
	/// Runs one frame, then zeroes the velocity, turns off gravity and moves the object to the
	/// point, so it stays exactly where the test wants until the caller sets a velocity.
	/// </summary>
	static T Held<T>(T c, Vector3 at) where T : Component
	{
		Level.Frames(1);
		c.rigidbody.velocity = Vector3.zero;
		c.rigidbody.useGravity = false;
		c.transform.position = at;
		return c;
	}

	[Fact]
	public void ADragMovesTheHamsterAThirdInSlowModeMirroredInReverseAndNotWhilePaused()
	{
		Level.Play();
		// Resets the hamster to x 0, sets the three flags, then drags from pixel 640 to 768. It
		// holds still for a frame before lifting, unlike the flick in the next test, so the result
		// is the drag alone.
		float Drag(bool slow, bool reverse, bool paused)
		{
			Level.Player.transform.position = Level.At(0, -3);
			PlayerScript.slowMode = slow;
			PlayerScript.weedMode = reverse;
			PauseMenuScript2.pause = paused;
			Level.Frames(1, Finger(TouchPhase.Began, 640));
			Level.Frames(1, Finger(TouchPhase.Moved, 768));
			Level.Frames(1, Finger(TouchPhase.Stationary, 768));
			Level.Frames(1, Finger(TouchPhase.Ended, 768));
			return X;
		}
		// A 128-pixel drag moves 2.5 units. Slow mode gives a third of that (about 0.83), reverse
		// mode mirrors it to -2.5, and a pause leaves the hamster at 0.
		Assert.Equal(2.5f, Drag(false, false, false), 2);
		Assert.Equal(2.5f / 3, Drag(true, false, false), 2);
		Assert.Equal(-2.5f, Drag(false, true, false), 2);
		Assert.Equal(0, Drag(false, false, true), 2);
	}

	[Fact]
	public void AFlickGlidesOnAndTheArrowKeysMoveInsideTheScreen()
	{
		Level.Play();
		// A 32-pixel move lifted straight away is a flick: the hamster keeps gliding and is more
		// than a unit past the release point twenty frames later.
		Level.Frames(1, Finger(TouchPhase.Began, 640));
		Level.Frames(1, Finger(TouchPhase.Moved, 672, 432));
		Level.Frames(1, Finger(TouchPhase.Ended, 672, 432));
		float released = X;
		Level.Frames(20);
		Assert.True(X > released + 1, "glide from " + released + " to " + X);
		// With time stopped, a drag and release must not start a glide that shows up once time
		// resumes.
		Time.timeScale = 0;
		Level.Frames(1, Finger(TouchPhase.Began, 640));
		Level.Frames(1, Finger(TouchPhase.Moved, 704));
		Level.Frames(1, Finger(TouchPhase.Ended, 704));
		Time.timeScale = 1;
		released = X;
		// A tap with no movement between touch and lift must not move the hamster at all.
		Level.Frames(1, Finger(TouchPhase.Began, 640));
		Level.Frames(1, Finger(TouchPhase.Ended, 640));
		Level.Frames(20);
		Assert.Equal(released, X, 2);
		// Sixty frames of left arrow end at x -8.33, and sixty of up arrow at y 5, the limits the
		// keys are expected to reach.
		Level.Frames(60, new FrameInput { horizontal = -1 });
		Assert.Equal(-8.33f, X, 2);
		Level.Frames(60, new FrameInput { vertical = 1 });
		Assert.Equal(5, Level.Player.transform.position.y, 2);
	}

	[Fact]
	public void EachFoodScoresItsValueTimesTheMultiplier()
	{
		Level.Play();
		// Catches one food of the given kind at the hamster and returns the score gained over the
		// twenty frames after.
		int Catch(Action kind)
		{
			int before = PlayerScript.playerScore;
			Food(kind, Level.Player.transform.position);
			Level.Frames(20);
			return PlayerScript.playerScore - before;
		}
		Assert.Equal(1, Catch(Action.single_food));
		Assert.Equal(2, Catch(Action.twoX));
		Assert.Equal(3, Catch(Action.threeX));
		// Setting MultiplierTime to now starts a fresh multiplier period, so a single then pays 2
		// and a threeX pays 3 × 2 = 6.
		PlayerScript.Multiplier = 2;
		PlayerScript.MultiplierTime = Time.time;
		Assert.Equal(2, Catch(Action.single_food));
		Assert.Equal(6, Catch(Action.threeX));
	}

	[Fact]
	public void ACatchNearPoisonIsCritical()
	{
		Level.Play();
		// A poison held still just beside the hamster makes the catch next to it critical: 10
		// points instead of 1, one critical counted, and the floating text shown.
		Held(Level.Spawn<PoisonFoodScript>(Level.Thrower.poisonFoodPrefab, Level.At(6, 3)), Level.At(1.75f, -3.5f));
		Food(Action.single_food, Level.Player.transform.position);
		Level.Frames(2);
		Assert.Equal(10, PlayerScript.playerScore);
		Assert.Equal(1, PlayerScript.bonusCriticalFood);
		Assert.Contains("Critical!\n+10", Level.Texts());
	}

	[Fact]
	public void ThreeCatchesWithinTheWindowMakeACombo()
	{
		Level.Play();
		// Three catches one frame apart first score 1 each. The combo's +3 arrives later, bringing
		// the total to 6 and the combo level to 2.
		for (int i = 0; i < 3; i++)
		{
			Food(Action.single_food, Level.Player.transform.position);
			Level.Frames(1);
		}
		Assert.Equal(3, PlayerScript.playerScore);
		Level.Frames(20);
		Assert.Equal(6, PlayerScript.playerScore);
		Assert.Equal(2, PlayerScript.comboLevel);
		Assert.Contains("3 Food\nCombo\n+3", Level.Texts());
	}

	[Fact]
	public void OnlyAVolleyOfOneKindOfFoodPaysTheSameFoodBonus()
	{
		Level.Play();
		// Spawns each prefab on the hamster one frame apart, then waits for any bonus to be paid.
		void Volley(params Rigidbody[] prefabs)
		{
			foreach (Rigidbody prefab in prefabs)
			{
				Level.Spawn<FoodScript>(prefab, Level.Player.transform.position);
				Level.Frames(1);
			}
			Level.Frames(20);
		}
		ThrowFoodScript t = Level.Thrower;
		Volley(t.pizzaPrefab, t.donutPrefab, t.subPrefab);
		Assert.Equal(0, PlayerScript.bonusSameFood);
		Volley(t.burgerPrefab, t.burgerPrefab, t.burgerPrefab);
		Assert.Equal(1, PlayerScript.bonusSameFood);
		Assert.Equal(1, PlayerScript.achievementBurgerCombos);
	}

	[Fact]
	public void FoodFallingOntoTheFloorIsMissedOutsideTheMojoModesAndThreeBringTheSaveMeOffer()
	{
		Level.Play();
		PlayerScript.comboLevel = 3;
		// Pins a food at x 5 and height from, gives it vertical speed vy, and steps two frames so
		// the floor check can run.
		void Fall(float from, float vy)
		{
			Held(Food(Action.single_food, Level.At(5, 3)), Level.At(5, from)).rigidbody.velocity = new Vector3(0, vy, 0);
			Level.Frames(2);
		}
		// Food below the floor line but rising is not counted. Food at -3.95 falling at 5 units
		// per second is a miss and drops the combo level from 3 to 1.
		Fall(-5.6f, 5);
		Assert.Equal(0, PlayerScript.foodleft);
		Fall(-3.95f, -5);
		Assert.Equal(1, PlayerScript.foodleft);
		Assert.Equal(1, PlayerScript.comboLevel);
		PlayerScript.slowMode = true;
		Fall(-3.95f, -5);
		Assert.Equal(1, PlayerScript.foodleft);
		PlayerScript.slowMode = false;
		Fall(-3.95f, -5);
		Fall(-3.95f, -5);
		// The third miss stops time at scale 0 and shows the save-me offer with the greyed
		// food-left counter.
		Assert.Equal(3, PlayerScript.foodleft);
		Assert.True(PauseMenuScript2.showSaveMe);
		Assert.Equal(0, Time.timeScale);
		Assert.True(Level.Shows("saveMeBGTexture"));
		Assert.True(Level.Shows("foodLeftGreyTexture"));
		// A food put out before the save is taken shows that saving also clears every food still
		// in play.
		Food(Action.single_food, Level.At(4, 3));
		Level.Press("saveMeBGTexture");
		Level.Frames(1);
		// Taking the save leaves 19 potions, resets the misses to 0, hides the offer, restores
		// time and sets lifeCost to 3.
		Assert.Equal(new object[] { 19, 0, false, 1f, 3 }, new object[] { StoreInventory.GetItemBalance("currency_potion"), PlayerScript.foodleft, PauseMenuScript2.showSaveMe, Time.timeScale, PauseMenuScript2.lifeCost });
		Assert.Empty(GameObject.FindGameObjectsWithTag("Food"));

		// With no potions, pressing save-me shows the potions message instead, and answering yes
		// opens the store panel.
		Level.Play(potions: 0);
		PlayerScript.foodleft = 3;
		Level.Frames(2);
		Level.Press("saveMeBGTexture");
		Level.Frames(2);
		Assert.True(Level.Shows("potionsMsg"));
		Level.Press("yesTextureNormal");
		Level.Frames(3);
		Assert.True(Level.Shows("storePanel"));
	}

	[Fact]
	public void ThrownFoodRisesWithinTheSpeedRangeAndLandsInsideTheThrowRange()
	{
		Level.Play();
		// Forty throws, ten for each of the four values of the first argument, checked after one
		// frame of flight.
		for (int i = 0; i < 40; i++) Level.Thrower.throwFood(i % 4, Action.single_food);
		Level.Frames(1);
		float g = Mathf.Abs(Physics.gravity.y);
		foreach (GameObject food in GameObject.FindGameObjectsWithTag("Food"))
		{
			Vector3 v = food.rigidbody.velocity;
			// One fixed step of gravity has already slowed each food, so adding g times the step
			// recovers the upward launch speed.
			float rise = v.y + g * Engine.FixedStep;
			Assert.InRange(rise, ThrowFoodScript.yMinVel, ThrowFoodScript.yMaxVel);
			// Backs x up one step to the launch point, then adds the distance covered while rising
			// and falling back to that height, which takes 2 × rise / g. For example, rise 10 with
			// g 10 flies for 2 s, so vx 1.5 lands 3 units away. The 0.001 margin absorbs float
			// rounding.
			float landing = food.transform.position.x - v.x * Engine.FixedStep + v.x * 2 * rise / g;
			Assert.InRange(landing, -ThrowFoodScript.throwRange - 0.001f, ThrowFoodScript.throwRange + 0.001f);
		}
	}

	[Fact]
	public void PoisonTakesTheShieldOrEndsTheRunOrOffersTheSaveMe()
	{
		void Poison() { Level.Spawn<PoisonFoodScript>(Level.Thrower.poisonFoodPrefab, Level.Player.transform.position); }
		Level.Play();
		// A shield absorbs the poison: the shield is used up and no save-me offer follows.
		PlayerScript.Shield = 1;
		Poison();
		Level.Frames(100);
		Assert.Equal(0, PlayerScript.Shield);
		Assert.False(PauseMenuScript2.showSaveMe);

		// With potions left, the offer comes after a delay: not by frame 60 but by frame 90.
		Level.Play(potions: 3);
		Poison();
		Level.Frames(60);
		Assert.False(PauseMenuScript2.showSaveMe);
		Level.Frames(30);
		Assert.True(PauseMenuScript2.showSaveMe);

		// With no potions, the poison ends the run, shown by pref_guimode 2 and the result
		// screen's score plate.
		Level.Play(potions: 0);
		Poison();
		Level.Frames(100);
		Assert.Equal(2, PauseMenuScript.pref_guimode);
		Assert.True(Level.Shows("scorePlateTexture"));
	}

	/// <summary>
	/// Spawns an ice cream on the hamster carrying PowerFood type 0, 1 or 2, which the test below
	/// maps to slow, reverse and dark mode.
	/// </summary>
	static void IceCream(int type)
	{
		FrenzyScript ice = Level.Spawn<FrenzyScript>(Level.Thrower.icecreamPrefab, Level.Player.transform.position);
		ice.powerFood = new PowerFood(type, 0, 4);
		Level.Frames(2);
	}

	/// <summary>
	/// Sets nextTime_2 to 0 and allows throwing for one frame so the thrower starts its next
	/// segment, then stops throwing so no further food arrives.
	/// </summary>
	static void NextSegment()
	{
		ThrowFoodScript.nextTime_2 = 0;
		ThrowFoodScript.shouldThrow = true;
		Level.Frames(1);
		ThrowFoodScript.shouldThrow = false;
	}

	[Fact]
	public void IceCreamStartsItsModeAndTwoSegmentsLaterItEndsWithAPotion()
	{
		Level.Play(potions: 0);
		// Slow mode halves the background's red channel, adds its own background and shows its
		// mode badge.
		IceCream(0);
		Assert.True(PlayerScript.slowMode);
		Assert.Equal(0.5f, GameObject.Find("Background").renderer.material.color.r);
		Assert.NotNull(GameObject.Find("SlowModeBackground(Clone)"));
		Assert.True(Level.Shows("specialModeTextureSlow"));
		// Setting specialSegment two back makes the next segment the one that ends the mode. With
		// 10 points and no misses during the mode, the end pays one potion.
		PlayerScript.playerScore = 10;
		Level.Thrower.specialSegment = Level.Thrower.segmentNumber - 2;
		NextSegment();
		Assert.False(PlayerScript.slowMode);
		Assert.Equal(1f, GameObject.Find("Background").renderer.material.color.r);
		Assert.Equal(1, StoreInventory.GetItemBalance("currency_potion"));
		Assert.Contains("Potion!\n+1", Level.Texts());

		Level.Play(potions: 0);
		IceCream(1);
		Assert.True(PlayerScript.weedMode);
		Assert.True(Level.Shows("specialModeTextureReverse") && Level.Shows("reverseBG"));
		// One food falls to the floor during reverse mode, and the mode's end then pays no potion.
		Held(Food(Action.single_food, Level.At(5, 3)), Level.At(5, -3.95f)).rigidbody.velocity = new Vector3(0, -5, 0);
		Level.Frames(2);
		PlayerScript.playerScore = 10;
		Level.Thrower.specialSegment = Level.Thrower.segmentNumber - 2;
		NextSegment();
		Assert.False(PlayerScript.weedMode);
		Assert.Equal(0, StoreInventory.GetItemBalance("currency_potion"));

		Level.Play();
		IceCream(2);
		Assert.True(PlayerScript.darkMode);
		Assert.Null(GameObject.Find("Main Light"));
		Assert.NotNull(GameObject.Find("Player Light"));
		Assert.True(Level.Shows("specialModeTextureDark"));
	}

	/// <summary>
	/// Spawns a power-up on the hamster and gives it two frames to be picked up.
	/// </summary>
	static void PowerUp(Rigidbody prefab)
	{
		Level.Spawn<PowerUps>(prefab, Level.Player.transform.position);
		Level.Frames(2);
	}

	[Fact]
	public void MagnetPullsNearFoodInUntilItsTimeRunsOut()
	{
		Level.Play();
		PowerUp(Level.Thrower.magnetPrefab);
		Assert.True(PlayerScript.MagnetMode);
		Assert.Equal(Level.Player.transform, GameObject.Find("MagnetVisual(Clone)").transform.parent);
		// The near food is within the magnet's reach and is pulled toward the hamster at speed 15,
		// which is leftward; the far one at (8, 4) stays still.
		FoodScript near = Held(Food(Action.single_food, Level.At(3, 3)), Level.At(3, -1));
		FoodScript far = Held(Food(Action.single_food, Level.At(8, 4)), Level.At(8, 4));
		Level.Frames(1);
		Assert.Equal(15, near.rigidbody.velocity.magnitude, 2);
		Assert.True(near.rigidbody.velocity.x < 0);
		Assert.Equal(0, far.rigidbody.velocity.magnitude);
		// After 500 frames the magnet has run out, and its visual, which was parented to the
		// hamster, is gone.
		Level.Frames(500);
		Assert.False(PlayerScript.MagnetMode);
		Assert.Null(GameObject.Find("MagnetVisual(Clone)"));
	}

	[Fact]
	public void ShieldAddsAShieldWithItsVisualThatAPoisonTakes()
	{
		Level.Play();
		PowerUp(Level.Thrower.shieldPrefab);
		Assert.Equal(1, PlayerScript.Shield);
		Assert.NotNull(GameObject.Find("ShieldVisual(Clone)"));
		Level.Spawn<PoisonFoodScript>(Level.Thrower.poisonFoodPrefab, Level.Player.transform.position);
		Level.Frames(3);
		Assert.Equal(0, PlayerScript.Shield);
		Assert.Null(GameObject.Find("ShieldVisual(Clone)"));
	}

	[Fact]
	public void SpaceModeFreezesNearFoodAndFadesInItsBackgroundUntilItsTimeRunsOut()
	{
		Level.Play();
		PowerUp(Level.Thrower.spacePrefab);
		Assert.True(PlayerScript.SpaceMode);
		// Food near the hamster in space mode stays frozen at its spawn height for thirty frames
		// while the background fades in past alpha 0.2.
		FoodScript near = Food(Action.single_food, Level.At(2, -1));
		Level.Frames(30);
		Assert.Equal(0, near.rigidbody.velocity.magnitude);
		Assert.Equal(Level.At(2, -1).y, near.transform.position.y, 1);
		Assert.True(((exSprite)GameObject.Find("SpaceModeBackground(Clone)").GetComponent("exSprite")).color.a > 0.2f);
		// The mode ends within 500 frames, and its background is removed within 100 more.
		Level.Frames(500);
		Assert.False(PlayerScript.SpaceMode);
		Level.Frames(100);
		Assert.Null(GameObject.Find("SpaceModeBackground(Clone)"));
	}

	[Fact]
	public void TheMultiplierDoublesPointsForTenSeconds()
	{
		Level.Play();
		PowerUp(Level.Thrower.multiplierPrefab);
		Assert.Equal(2, PlayerScript.Multiplier);
		Food(Action.single_food, Level.Player.transform.position);
		Level.Frames(2);
		Assert.Equal(2, PlayerScript.playerScore);
		Level.Frames(500);
		Assert.Equal(1, PlayerScript.Multiplier);
	}

	[Fact]
	public void CoinRainDropsCoinsThenClearsItsEffects()
	{
		Level.Play();
		PowerUp(Level.Thrower.coinRainPrefab);
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("CoinRainEffect").Length);
		Level.Frames(20);
		Assert.NotEmpty(GameObject.FindGameObjectsWithTag("Coin"));
		Level.Frames(200);
		Assert.Empty(GameObject.FindGameObjectsWithTag("CoinRainEffect"));
		Assert.False(PlayerScript.CoinRainMode);
	}

	[Fact]
	public void CoinsDropInTheirWindowBounceOnceAndCountWhenTouched()
	{
		Level.Play();
		ThrowFoodScript thrower = Level.Thrower;
		// With isCoinDrop set, DropCoins drops coins and clears the flag at scene times 5.5 and
		// 10.5. At 30.2 it leaves the flag set.
		thrower.x = 5;
		thrower.isCoinDrop = true;
		PlayerScript.sceneTime = 5.5f;
		thrower.DropCoins();
		Assert.False(thrower.isCoinDrop);
		Assert.NotEmpty(GameObject.FindGameObjectsWithTag("Coin"));
		PlayerScript.sceneTime = 10.5f;
		thrower.DropCoins();
		Assert.False(thrower.isCoinDrop);
		PlayerScript.sceneTime = 30.2f;
		thrower.DropCoins();
		Assert.True(thrower.isCoinDrop);

		// With bounceback on, a coin pinned just above the floor and falling bounces once: its own
		// bounceback flag clears and it flies up with at least 2 units of sideways speed.
		ThrowFoodScript.isBounceback = true;
		CoinScript coin = Held(Level.Spawn<CoinScript>(thrower.coinPrefab, Level.At(6, 3)), Level.At(6, -4.05f));
		coin.rigidbody.velocity = new Vector3(0, -5, 0);
		Level.Frames(2);
		Assert.False(coin.bounceback);
		Assert.True(Mathf.Abs(coin.rigidbody.velocity.x) >= 2 && coin.rigidbody.velocity.y > 0);
		int coins = PlayerScript.coins;
		Level.Spawn<CoinScript>(thrower.coinPrefab, Level.Player.transform.position);
		Level.Frames(2);
		Assert.Equal(coins + 1, PlayerScript.coins);
	}

	/// <summary>Puts the hamster where the tutorial step wants it, each frame, until the state moves on.</summary>
	static void Until(int state, System.Func<Vector3?> place, int frames = 2000)
	{
		// Stops at whichever comes first: the state is reached, the tutorial ends, or frames runs
		// out. A null from place leaves the hamster where it is.
		for (int i = 0; i < frames && ThrowFoodScript.tutorialState < state && ThrowFoodScript.tutorial; i++)
		{
			Vector3? at = place();
			if (at.HasValue) Level.Player.transform.position = at.Value;
			Level.Frames(1);
		}
	}

	/// <summary>
	/// Returns the position of the first object found with the tag, not the closest one, or null
	/// when there is none.
	/// </summary>
	static Vector3? Nearest(string tag)
	{
		GameObject target = GameObject.FindGameObjectsWithTag(tag).FirstOrDefault();
		return target == null ? (Vector3?)null : target.transform.position;
	}

	[Fact]
	public void TheTutorialAdvancesStateByStateToNormalPlay()
	{
		Level.Play(tutorial: true);
		Assert.True(ThrowFoodScript.tutorial);
		string[] hints = { "touch right and left\n walls", "But dont touch\n the hamster", "to eat the food", "Dodge!", "Eat the IceCream", "get a Potion", "to get a combo" };
		int shown = 0;
		// Advances only when the next expected hint is among the last frame's GUI items, so hints
		// are counted strictly in order.
		void Hint() { if (Engine.LastGui.Any(g => g.name.Contains(hints[shown]))) shown++; }
		Hint();
		Level.Frames(110);
		for (int state = 0; state <= 1; state++)
		{
			// Walks right, then left, for 40 frames each to touch both walls, once for each of
			// states 0 and 1.
			Level.Frames(40, new FrameInput { horizontal = 1 });
			Level.Frames(40, new FrameInput { horizontal = -1 });
			Until(state, () => null);
			Hint();
		}
		Until(3, () => Nearest("Food"));
		Hint();
		// To dodge, the hamster goes to the far side: x -7 when the poison is right of centre, x 7
		// otherwise.
		Until(4, () => { Vector3? p = Nearest("PoisonFood"); return p.HasValue ? Level.At(p.Value.x > 0 ? -7 : 7, -3) : (Vector3?)null; });
		Hint();
		Until(5, () => Nearest("SpecialFood"));
		Hint();
		Until(6, () => Nearest("Food"));
		Hint();
		Until(7, () => Nearest("Food"));
		// All seven hints must have shown; the message carries the state and log to show where the
		// tutorial stopped.
		Assert.True(hints.Length == shown, "state " + ThrowFoodScript.tutorialState + ", hints " + shown + "\n" + Level.Log);
		Assert.True(PlayerScript.comboTaken);
		// Waits up to 200 frames for state 7, then checks the Get Ready text and the switch to
		// normal play with a score of 0 and food being thrown again.
		for (int i = 0; i < 200 && ThrowFoodScript.tutorialState != 7; i++) Level.Frames(1);
		Level.Frames(1);
		Assert.Contains(Engine.LastGui, g => g.name == " Get Ready");
		Level.Frames(150);
		Assert.False(ThrowFoodScript.tutorial);
		Assert.Equal(0, PlayerScript.playerScore);
		ThrowFoodScript.shouldThrow = true;
		Level.Frames(200);
		Assert.NotEmpty(GameObject.FindGameObjectsWithTag("Food"));
	}
}
