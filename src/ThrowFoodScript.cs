/*
 * Runs the food-throwing game: each FixedUpdate either starts the scripted TutorialFoodThrow
 * coroutine or, once PlayerScript.sceneTime passes nextTime_2, starts Throw. Throw plays the
 * queued Action values in segment one step at a time and then calls DecideNextSegment to queue the
 * next segment. DecideNextSegment chooses actions from segmentNumber, from the special and power
 * schedules rolled in Reset, and from a time-based poison weight that it queues in PosionProblist
 * for the poison throwers to take back in the same order. The throw helpers spawn food, poison,
 * ice cream and power-up prefabs and attach data objects to their scripts. Update and DropCoins
 * run coin drops and HUD animation counters, and OnGUI draws the HUD and tutorial text scaled by
 * screen_init; much state is shared through statics here and on PlayerScript.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;
using com.soomla.unity;
using UnityScript.Lang;
using Array = UnityScript.Lang.Array;

[Serializable]
public class ThrowFoodScript : MonoBehaviour
{
	/// <summary>
	/// Which food-left slot (3, 2 or 1) is playing its falling animation, or -1 when none is. OnGUI
	/// sets it and Update clears it when the fall ends.
	/// </summary>
	public int toDropFood;

	/// <summary>
	/// Pixel offset of the falling icon. It is -1 until Update starts the fall at 0, and it returns
	/// to -1 once the icon passes Screen.height.
	/// </summary>
	public int toDropFoodPos;

	/// <summary>
	/// Number of finished drop animations. OnGUI checks it so that slot 3 drops first, then 2, then
	/// 1, each only once.
	/// </summary>
	public int lastDropAnimDone;

	public GUIStyle tutorialStyle1;

	public GUIStyle tutorialStyle2;

	public GUIStyle tutorialStyle;

	public GUIStyle fontStyle1;

	public GUIStyle fontStyle2;

	public GUIStyle fontStyle3;

	public GUIStyle fontStyle4;

	/// <summary>
	/// Set by set_fontstyle from the screen width on every OnGUI call. It is static, so every
	/// instance shares the last choice.
	/// </summary>
	[NonSerialized]
	public static GUIStyle fontStyle;

	[NonSerialized]
	public static GUIStyle font3Style;

	public GUIStyle font2Style1;

	public GUIStyle font2Style2;

	public GUIStyle font2Style3;

	public GUIStyle font2Style4;

	[NonSerialized]
	public static GUIStyle font2Style;

	public GUIStyle gameoverFontStyle;

	public Texture reverseBG;

	public Texture foodLeftBGTexture;

	public Texture lifeLeftBGTexture;

	public Texture specialModeTextureInactive;

	public Texture specialModeTextureDark;

	public Texture specialModeTextureReverse;

	public Texture specialModeTextureSlow;

	public Texture comboLevelBGTexture;

	public Texture scoreBGTexture;

	public Texture foodLeftGreenTexture;

	public Texture foodLeftGreyTexture;

	public Texture lifeShieldTexture;

	public Texture foodLeftRedTexture;

	public Texture number0Texture;

	public Texture number1Texture;

	public Texture number2Texture;

	public Texture number3Texture;

	public GUIStyle bestScoreStyle;

	public GUIStyle bestScoreStyle2;

	public GUIStyle buttonStyle;

	public float changeInterval;

	public float changeInterval_2;

	public float poisonInterval;

	public Rigidbody subPrefab;

	public Rigidbody pizzaPrefab;

	public Rigidbody burgerPrefab;

	public Rigidbody donutPrefab;

	public Rigidbody poisonFoodPrefab;

	public Rigidbody icecreamPrefab;

	public PlayerScript playerScript;

	public FoodScript foodScript;

	public FrenzyScript frenzyScript;

	public Rigidbody magnetPrefab;

	public Rigidbody shieldPrefab;

	public Rigidbody multiplierPrefab;

	public Rigidbody spacePrefab;

	public Rigidbody coinRainPrefab;

	public AudioClip foodThrowSound;

	private GameObject player;

	private GameObject backGround;

	public exSprite backgroundSprite;

	private int volley;

	private float nextTime;

	/// <summary>
	/// Scene time after which FoodThrow may start Throw. Throw first pushes it 900 s ahead so
	/// overlapping runs cannot start, and sets it to one second past the current time when its
	/// segment is done.
	/// </summary>
	[NonSerialized]
	public static float nextTime_2;

	private float nextPoisonTime;

	private int type;

	private int powerFoodType;

	private int foodType;

	[NonSerialized]
	public static float screenWidth = Screen.width;

	[NonSerialized]
	public static float screenHeight = Screen.height;

	/// <summary>
	/// World-space size of the view, set in Start as 2 × orthographicSize and that times the aspect
	/// ratio. All spawn positions are derived from these two values.
	/// </summary>
	[NonSerialized]
	public static float height;

	[NonSerialized]
	public static float width;

	[NonSerialized]
	public static int highScore;

	[NonSerialized]
	public static float foodX;

	[NonSerialized]
	public static float foodY;

	[NonSerialized]
	public static float poisonFoodX;

	[NonSerialized]
	public static int NumSpecialFood;

	/// <summary>
	/// Gate checked by FoodThrow before it starts a segment; Reset sets it to true.
	/// </summary>
	[NonSerialized]
	public static bool shouldThrow;

	/// <summary>
	/// While above zero outside the tutorial, OnGUI shows the potion hint and clears the value once
	/// 3 s have passed since the stored time.
	/// </summary>
	[NonSerialized]
	public static float gemTuteTime;

	[NonSerialized]
	public static bool tutorial;

	/// <summary>
	/// Tutorial step. Steps -1 to 7 each have a branch in TutorialFoodThrow and a message in OnGUI;
	/// 9 is held for 2 s between steps 6 and 7 so no branch runs.
	/// </summary>
	[NonSerialized]
	public static int tutorialState;

	/// <summary>
	/// These three flags pick the feedback line OnGUI shows. TutorialFoodThrow raises one and
	/// clears it after its wait.
	/// </summary>
	public bool tutorialMiss;

	public bool tutorialMiss2;

	public bool tutorialGood;

	public Vector2 localClick;

	public Vector2 circle_center;

	public float radius;

	public float radius2;

	/// <summary>
	/// Scale from the optimumx × optimumy layout to the screen. screen_init sets it, and OnGUI
	/// multiplies every rectangle by it.
	/// </summary>
	public float ratiox;

	public float ratioy;

	public float scalex;

	public float scaley;

	public float optimumx;

	public float optimumy;

	/// <summary>
	/// Vertical launch speeds from Start, v = √(2·g·h). The maximum reaches throwHeight and the
	/// minimum reaches 65 % of it.
	/// </summary>
	[NonSerialized]
	public static float yMaxVel;

	[NonSerialized]
	public static float yMinVel;

	[NonSerialized]
	public static float throwRange;

	/// <summary>
	/// The actions of the current segment, kept in order. DecideNextSegment pushes them, Throw
	/// reads them by index, then clears the list before the next segment is decided.
	/// </summary>
	public Array segment = new Array();

	[NonSerialized]
	public static int foodOnScreen;

	[NonSerialized]
	public static SegmentStatus flag;

	/// <summary>
	/// Rising segment numbers, spaced 6 or 7 apart, that mark special segments. The head is shifted
	/// into CurrentSpecialSeg each time one is used.
	/// </summary>
	public Array SpecialArray = new Array();

	public int CurrentSpecialSeg;

	/// <summary>
	/// Same kind of schedule for power-up segments, spaced 4 to 7 apart.
	/// </summary>
	public Array PowerArray = new Array();

	public int CurrentPowerSeg;

	/// <summary>
	/// Frame countdown for the throw sound. playsound plays only at zero and sets it to 10, and
	/// Update counts it down only while pref_guimode is 1.
	/// </summary>
	public int soundPlaying;

	/// <summary>
	/// Divisor of the whole second within each 30 s window at which a coin drop fires; DropCoins
	/// re-rolls it.
	/// </summary>
	public int x;

	/// <summary>
	/// Allows one coin drop per 30 s window. DropCoins clears it on a drop and sets it again at
	/// second 0 of the next window.
	/// </summary>
	public bool isCoinDrop;

	public GUISkin scoringSkin;

	/// <summary>
	/// Horizontal scroll offset of the reverse-mode background. Update moves it and OnGUI draws two
	/// copies side by side from it.
	/// </summary>
	public int reverseBGX;

	public Texture reverseBG2;

	/// <summary>
	/// Number of the segment most recently decided. Reset starts it at -4 and its first
	/// DecideNextSegment call raises it to -3.
	/// </summary>
	public int segmentNumber;

	public int cont_num;

	public int cont_time;

	public float poisonProb;

	/// <summary>
	/// Chosen so that k·ln(120 + 1) = 0.1. PoisonProbability's ratio therefore rises from 0.25 at
	/// scene time 0 to 0.35 at 120 s.
	/// </summary>
	public float k = (0.1f / Mathf.Log(121f));

	/// <summary>
	/// Chosen so that m·ln(5879) = 0.15. The ratio reaches 0.5 when scene time is 120 + 5878 = 5998
	/// s.
	/// </summary>
	public float m = (0.15f / Mathf.Log(5879f));

	public int SegmentLength;

	/// <summary>
	/// Queue of poison weights. DecideNextSegment adds one entry for every double_poison or
	/// multiple_poison action, and ThrowDoublePoison and ThrowMultiplePoison each shift one off, so
	/// the two must stay paired.
	/// </summary>
	public Array PosionProblist = new Array();

	public float pprob;

	public int specialSegment;

	/// <summary>
	/// When set, Throw waits 2 s before the next segment and then clears it.
	/// </summary>
	[NonSerialized]
	public static bool spl_eaten;

	/// <summary>
	/// True right after a continuous_food roll. The next roll in the poison tier is then drawn from
	/// 1–8, so roll 9 (continuous food) cannot come twice in a row, even across segments.
	/// </summary>
	public bool prevContFood;

	public Rigidbody coinPrefab;

	[NonSerialized]
	public static bool isBounceback;

	public AudioClip potionSound;

	public GUIText pointPrefab;

	public bool b = true;

	/// <summary>
	/// End time of the window in which FoodThrowContinous will not start another burst.
	/// </summary>
	public float specialTime;

	[NonSerialized]
	public static int foodEaten;

	[NonSerialized]
	public static bool foodMissed;

	/// <summary>
	/// Marks that the current tutorial step has made its first throw. This matters because a new
	/// tutorial coroutine starts every physics step.
	/// </summary>
	public bool t1foodThrown;

	public bool GUIenabled;

	[NonSerialized]
	public static bool playerTouched;

	public bool lefttouched;

	public bool righttouched;

	public bool lefttouched0;

	public bool righttouched0;

	/// <summary>
	/// Step 6 helpers: once triggers the first volley, and twice lets one waiting coroutine
	/// schedule the next volley.
	/// </summary>
	public bool once;

	public bool twice;

	/// <summary>
	/// Throws num random foods, spaced time / (1.5·num) seconds apart. For example, 5 over 5 gives
	/// 0.667 s gaps, so the burst ends after about 3.3 s, two thirds of time.
	/// </summary>
	public IEnumerator ThrowContinous(int num, int time)
	{
		int i = 0;
		while (i < num)
		{
			foodType = UnityEngine.Random.Range(0, 4);
			throwFood(foodType, Action.continous_food);
			yield return new WaitForSeconds(time / (1.5f * num));
			i++;
		}
	}

	/// <summary>
	/// Spawns num coins across the middle 80 % of the width, between height/2 and 0.6·height, with
	/// the same spacing as ThrowContinous. isBounceback is set before each wait so coins spawned
	/// later see the value for this drop.
	/// </summary>
	public IEnumerator Coins(int num, int time, float width, float height, bool bounceback)
	{
		int i = 0;
		while (i < num)
		{
			Instantiate(this.coinPrefab, new Vector3(UnityEngine.Random.Range(-width / 2 + width / 10, width / 2 - width / 10), UnityEngine.Random.Range(height / 2, height / 2 + height / 10), 0), Quaternion.identity);
			isBounceback = bounceback;
			yield return new WaitForSeconds(time / (1.5f * num));
			i++;
		}
	}

	public IEnumerator Coins_CoinRain(int num, int time, float width, float height, bool bounceback)
	{
		int i = 0;
		while (i < num)
		{
			Instantiate(this.coinPrefab, new Vector3(UnityEngine.Random.Range(-width / 2 + width / 10, width / 2 - width / 10), UnityEngine.Random.Range(height / 2, height / 2 + height / 10), 0), Quaternion.identity);
			isBounceback = bounceback;
			// WaitForSeconds runs on scaled time, so with timeScale at 0 the rain stops after the
			// coin just spawned instead of waiting.
			if (Time.timeScale == 0)
			{
				Debug.Log("TimeScale is zero so coinrain is blocked");
				break;
			}
			yield return new WaitForSeconds(time / (1.5f * num));
			i++;
		}
		// Runs whether the loop finished or broke. It stops the rain sound and destroys every
		// object tagged CoinRainEffect.
		PauseMenuScript2.soundsHandler.audio.Stop();
		UnityEngine.GameObject[] coinRainEffects = (UnityEngine.GameObject[])null;
		coinRainEffects = UnityEngine.GameObject.FindGameObjectsWithTag("CoinRainEffect");
		int j = 0;
		UnityEngine.GameObject[] effects = coinRainEffects;
		for (int length = effects.Length; j < length; j++)
		{
			Destroy(effects[j]);
		}
	}

	/// <summary>
	/// Plays one segment: each action is followed by a 1.5 s wait, and continuous food adds a wait
	/// of cont_time·2/3 first (integer division, so 5 gives 3 s). At the end it re-arms FoodThrow
	/// and decides the next segment.
	/// </summary>
	public IEnumerator Throw()
	{
		nextTime_2 = PlayerScript.sceneTime + 900;
		// Two segments after a special segment, this block ends the special mode: lights and
		// background are reset and every mode flag is cleared. segmentNumber still holds the
		// segment being played, because DecideNextSegment only raises it at the end.
		if (segmentNumber - specialSegment == 2)
		{
			PlayerScript.SMScore = 0;
			GameObject BG = GameObject.Find("Background");
			BG.renderer.material.color = Color.white;
			PlayerScript.mainLight.SetActive(true);
			PlayerScript.playerLight.SetActive(false);
			// The potion is awarded only if the shield chance still holds, the player has fewer
			// lives than the ShieldAllowed preference, and the score is above 3. It is added to
			// the store inventory and as one life.
			if (PlayerScript.shieldChance && PlayerScript.life < PlayerPrefs.GetInt("ShieldAllowed") && PlayerScript.playerScore > 3)
			{
				if (PlayerScript.weedMode)
				{
					PlayerScript.achievementNoFoodLeftRM++;
				}
				PointsScript.pointTime = Time.time;
				PointsScript.popMsg = "Potion!\n+1";
				Vector3 pointPos = Camera.main.WorldToViewportPoint(this.player.transform.position);
				Points(pointPos);
				StoreInventory.GiveItem("currency_potion", 1);
				PauseMenuScript.potionBalance = StoreInventory.GetItemBalance("currency_potion");
				PlayerScript.life++;
				PlayerScript.achievementGainLife++;
			}
			if (PlayerScript.darkMode)
			{
				PlayerScript.mainLight.SetActive(true);
				PlayerScript.playerLight.SetActive(false);
			}
			PlayerScript.darkMode = false;
			PlayerScript.weedMode = false;
			PlayerScript.slowMode = false;
		}
		if (spl_eaten)
		{
			yield return new WaitForSeconds(2f);
			spl_eaten = false;
		}
		int i = 0;
		while (i < this.segment.length)
		{
			
			Action toDo = (Action)segment[i];
			if (toDo == Action.single_food)
			{
				ThrowSingleFood();
			}
			else if (toDo == Action.single_poison)
			{
				ThrowSinglePoison();
			}
			else if (toDo == Action.double_food)
			{
				ThrowDoubleFood();
			}
			else if (toDo == Action.multiple_food)
			{
				ThrowMultipleFood();
			}
			else if (toDo == Action.double_poison)
			{
				ThrowDoublePoison();
			}
			else if (toDo == Action.multiple_poison)
			{
				ThrowMultiplePoison();
			}
			else if (toDo == Action.continous_food)
			{
				StartCoroutine_Auto(ThrowContinous(cont_num, cont_time));
				yield return new WaitForSeconds(cont_time * 2 / 3);
			}
			else if (toDo == Action.special_food)
			{
				ThrowSpecialFood();
				// Stores the number of this segment so the check at the top of a later Throw can
				// end the mode two segments on.
				specialSegment = segmentNumber;
			}
			else if (toDo == Action.power_food)
			{
				ThrowPowerFood();
			}
			yield return new WaitForSeconds(1.5f);
			i++;
		}
		nextTime_2 = PlayerScript.sceneTime + 1;
		segment.Clear();
		DecideNextSegment();
	}

	/// <summary>
	/// Throws one special food and one single food every 1.5 s with no exit condition, until the
	/// coroutine is stopped or its object goes away.
	/// </summary>
	public IEnumerator Throw2()
	{
		b = false;
		while (true)
		{
			ThrowSpecialFood();
			ThrowSingleFood();
			yield return new WaitForSeconds(1.5f);
		}
	}

	/// <summary>
	/// Runs one pass of the tutorial after a 2 s delay. FixedUpdate starts a new pass every physics
	/// step while tutorial is true, so many passes overlap, and guards such as t1foodThrown, once
	/// and twice stop each throw from repeating.
	/// </summary>
	public IEnumerator TutorialFoodThrow()
	{
		yield return new WaitForSeconds(2f);
		if (tutorialState == -1)
		{
			// Counts as touching a wall when within 3 units of either edge of the view width. Both
			// walls must be reached, in any order.
			if ((double)player.transform.position.x > (double)width / 2.0 - 3.0)
			{
				righttouched = true;
			}
			if ((double)player.transform.position.x < -1.0 * (double)width / 2.0 + 3.0)
			{
				lefttouched = true;
			}
			if (lefttouched && righttouched)
			{
				foodEaten = 0;
				tutorialGood = true;
				yield return new WaitForSeconds(2f);
				tutorialGood = false;
				tutorialState = 0;
			}
		}
		else if (tutorialState == 0)
		{
			if ((double)player.transform.position.x > (double)width / 2.0 - 3.0)
			{
				righttouched0 = true;
			}
			if ((double)player.transform.position.x < -1.0 * (double)width / 2.0 + 3.0)
			{
				lefttouched0 = true;
			}
			// Touching the hamster at this step clears the wall progress, so both walls must be
			// reached again.
			if (playerTouched)
			{
				playerTouched = false;
				lefttouched0 = false;
				righttouched0 = false;
				tutorialMiss2 = true;
				yield return new WaitForSeconds(1f);
				yield return new WaitForSeconds(1f);
				tutorialMiss2 = false;
			}
			else if (lefttouched0 && righttouched0)
			{
				foodEaten = 0;
				tutorialGood = true;
				yield return new WaitForSeconds(2f);
				tutorialGood = false;
				tutorialState = 1;
			}
		}
		else if (tutorialState == 1)
		{
			// Throws one burger (type 2) after 3 s. A miss shows Try Again and re-throws, and
			// eating it moves straight on to step 3.
			if (!t1foodThrown)
			{
				t1foodThrown = true;
				yield return new WaitForSeconds(3f);
				throwFood(2, Action.single_food);
			}
			if (foodMissed || !RuntimeServices.EqualityOperator(foodEaten == 0, 1))
			{
				if (foodMissed)
				{
					foodMissed = false;
					tutorialMiss = true;
					yield return new WaitForSeconds(2f);
					tutorialMiss = false;
					foodMissed = false;
					throwFood(2, Action.single_food);
				}
				else if (foodEaten == 1)
				{
					foodEaten = 0;
					tutorialGood = true;
					yield return new WaitForSeconds(2f);
					tutorialGood = false;
					tutorialState = 3;
					t1foodThrown = false;
				}
			}
		}
		if (tutorialState == 2)
		{
			if (!t1foodThrown)
			{
				t1foodThrown = true;
				yield return new WaitForSeconds(3f);
				throwFood(2, Action.single_food);
			}
			if (playerTouched)
			{
				playerTouched = false;
				foodMissed = false;
				foodEaten = 0;
				tutorialMiss2 = true;
				yield return new WaitForSeconds(1f);
				yield return new WaitForSeconds(1f);
				tutorialMiss2 = false;
			}
			else if (foodMissed)
			{
				foodMissed = false;
				tutorialMiss = true;
				yield return new WaitForSeconds(1f);
				yield return new WaitForSeconds(2f);
				tutorialMiss = false;
				throwFood(2, Action.single_food);
			}
			else if (foodEaten == 1)
			{
				foodEaten = 0;
				tutorialGood = true;
				yield return new WaitForSeconds(1f);
				yield return new WaitForSeconds(2f);
				tutorialGood = false;
				tutorialState++;
				t1foodThrown = false;
			}
		}
		if (tutorialState == 3)
		{
			// The poison step reverses the rule: eating the poison is the failure, and letting it
			// drop (foodMissed) passes.
			if (!t1foodThrown)
			{
				t1foodThrown = true;
				yield return new WaitForSeconds(3f);
				ThrowPoisonFood();
			}
			if (!foodMissed && RuntimeServices.EqualityOperator(foodEaten == 0, 1))
			{
			}
			else if (foodEaten == 1)
			{
				foodEaten = 0;
				tutorialMiss = true;
				yield return new WaitForSeconds(1f);
				yield return new WaitForSeconds(2f);
				tutorialMiss = false;
				ThrowPoisonFood();
			}
			else if (foodMissed)
			{
				foodMissed = false;
				tutorialGood = true;
				yield return new WaitForSeconds(1f);
				yield return new WaitForSeconds(2f);
				tutorialGood = false;
				tutorialState++;
				t1foodThrown = false;
			}
		}
		if (tutorialState == 4)
		{
			if (!t1foodThrown)
			{
				t1foodThrown = true;
				yield return new WaitForSeconds(3f);
				// Throws special food kind 0, the ice cream, from a side edge.
				throwSpecialFood(0);
			}
			if (foodMissed || !RuntimeServices.EqualityOperator(foodEaten == 0, 1))
			{
				if (foodMissed)
				{
					foodMissed = false;
					tutorialMiss = true;
					yield return new WaitForSeconds(2f);
					tutorialMiss = false;
					foodMissed = false;
					throwSpecialFood(0);
				}
				else if (foodEaten == 1)
				{
					foodEaten = 0;
					tutorialGood = true;
					yield return new WaitForSeconds(2f);
					tutorialGood = false;
					tutorialState++;
					t1foodThrown = false;
				}
			}
		}
		if (tutorialState == 5)
		{
			if (!t1foodThrown)
			{
				t1foodThrown = true;
				yield return new WaitForSeconds(3f);
				// Two burgers are thrown, and both must be eaten for the step to pass.
				throwFood(2, Action.single_food);
				throwFood(2, Action.single_food);
			}
			if (!foodMissed && RuntimeServices.EqualityOperator(foodEaten == 0, 2))
			{
			}
			else if (foodMissed)
			{
				// After a miss it waits 2 s and acts only if foodMissed is still set. Another
				// overlapping pass may have already handled and cleared it.
				yield return new WaitForSeconds(2f);
				if (foodMissed)
				{
					foodEaten = 0;
					foodMissed = false;
					tutorialMiss = true;
					yield return new WaitForSeconds(2f);
					tutorialMiss = false;
					foodMissed = false;
					throwFood(2, Action.single_food);
					throwFood(2, Action.single_food);
					yield return new WaitForSeconds(2f);
					foodMissed = false;
				}
			}
			else if (foodEaten == 2)
			{
				foodEaten = 0;
				tutorialGood = true;
				yield return new WaitForSeconds(2f);
				tutorialGood = false;
				tutorialState++;
				t1foodThrown = false;
				once = true;
			}
		}
		if (tutorialState == 6)
		{
			if (once)
			{
				once = false;
				GameObject BG = GameObject.Find("Background");
				BG.renderer.material.color = Color.white;
				PlayerScript.slowMode = false;
				yield return new WaitForSeconds(2f);
				ThrowMultipleFood();
				twice = true;
			}
			else if (PlayerScript.comboTaken)
			{
				// State 9 matches no branch, so the overlapping passes idle during the 2 s before
				// step 7.
				tutorialState = 9;
				yield return new WaitForSeconds(2f);
				tutorialState = 7;
			}
			else if (twice)
			{
				twice = false;
				yield return new WaitForSeconds(3f);
				// Rechecked after the wait because a combo may have moved the step on meanwhile.
				if (tutorialState == 6)
				{
					ThrowMultipleFood();
					twice = true;
				}
			}
		}
		if (tutorialState == 7)
		{
			// Resets the player's food, life, score and combo so the real game starts fresh when
			// tutorial turns false after 2 s.
			PlayerScript.foodleft = 0;
			PlayerScript.life = 1;
			PlayerScript.playerScore = 0;
			PlayerScript.comboLevel = 1;
			PlayerScript.slowMode = false;
			yield return new WaitForSeconds(2f);
			tutorial = false;
		}
	}

	/// <summary>
	/// Picks shared styles by screen width: over 900 px the largest, over 600 px the middle,
	/// otherwise the smallest. font3Style uses a 700 px cut-off and never uses fontStyle3; the
	/// game-over style follows font2Style.
	/// </summary>
	public void set_fontstyle()
	{
		if (Screen.width > 900)
		{
			fontStyle = this.fontStyle3;
			tutorialStyle = this.tutorialStyle2;
		}
		else if (Screen.width > 600)
		{
			fontStyle = this.fontStyle2;
			tutorialStyle = this.tutorialStyle1;
		}
		else
		{
			fontStyle = this.fontStyle1;
			tutorialStyle = this.tutorialStyle1;
		}
		if (Screen.width > 900)
		{
			font2Style = this.font2Style3;
		}
		else if (Screen.width > 600)
		{
			font2Style = this.font2Style2;
		}
		else
		{
			font2Style = this.font2Style1;
		}
		if (Screen.width > 700)
		{
			font3Style = this.fontStyle2;
		}
		else if (Screen.width > 400)
		{
			font3Style = this.fontStyle1;
		}
		else
		{
			font3Style = this.fontStyle1;
		}
		gameoverFontStyle = font2Style;
	}

	/// <summary>
	/// Returns a gravity offset relative to 9.8, found from a piecewise curve over the score. Score
	/// 0 gives -8.2 + 9.8 = 1.6, score 100 gives 0, score 300 gives -(9.8 + 1.467) + 9.8 ≈ -1.47,
	/// and score 7000 gives -(25 + 1) + 9.8 = -16.2.
	/// </summary>
	public static float SetGravity()
	{
		int score = PlayerScript.playerScore;
		float gravity = 0;
		if (score < 100)
		{
			gravity = -8.2f - 0.016f * score;
		}
		else if (score >= 100 && score < 500)
		{
			gravity = -1.0f * (9.8f + 0.007333333f * (score - 100));
		}
		else if (score >= 500 && score < 1000)
		{
			// The 0.0 slopes make the 500–999 and 1000–4999 bands flat, at -2.2 and -5.2.
			gravity = -1.0f * (12.0f + 0.0f * (score - 500));
		}
		else if (score >= 1000 && score < 5000)
		{
			gravity = -1.0f * (15.0f + 0.0f * (score - 1000));
		}
		else
		{
			gravity = -1.0f * (25.0f + 0.0005f * (score - 5000));
		}
		return gravity + 9.8f;
	}

	public virtual void Awake()
	{
		Reset();
	}

	/// <summary>
	/// Restores the starting state for a run, and Awake runs it before Start.
	/// </summary>
	public void Reset()
	{
		// Physics.gravity is set here, before Start reads it to compute yMaxVel and yMinVel.
		Physics.gravity = new Vector3(0, -9.8f, 0);
		gemTuteTime = 0;
		nextTime_2 = 2f;
		segmentNumber = -4;
		// The first segment is built before the schedules below exist. At segment -3 it is below
		// every scheduled value, since those values are 0 on a new component and otherwise at
		// least 4, so no special or power action is added.
		DecideNextSegment();
		foodOnScreen = 0;
		makeSpecialArray();
		makepowerArray();
		prevContFood = false;
		spl_eaten = false;
		specialSegment = -5;
		tutorialMiss = false;
		tutorialMiss2 = false;
		tutorialGood = false;
		tutorialState = -1;
		// The tutorial runs only while the stored flag is 0. The flag is saved as 1 at once, so it
		// shows on the first play only.
		if (PlayerPrefs.GetInt("tutorial") == 0)
		{
			tutorial = true;
			PlayerPrefs.SetInt("tutorial", 1);
		}
		else
		{
			tutorial = false;
		}
		righttouched = false;
		lefttouched = false;
		lefttouched0 = false;
		righttouched0 = false;
		foodMissed = false;
		foodEaten = 0;
		t1foodThrown = false;
		GUIenabled = true;
		playerTouched = false;
		FoodScript.gameOver = true;
		shouldThrow = true;
	}

	/// <summary>
	/// Builds 101 cumulative sums of gaps of 6 or 7, since the integer Random.Range excludes its
	/// maximum, and moves the first into CurrentSpecialSeg. For example, rolls 7, 6, 7 give 7, 13,
	/// 20, so CurrentSpecialSeg = 7 and 13 is next.
	/// </summary>
	public void makeSpecialArray()
	{
		int next = UnityEngine.Random.Range(6, 8);
		int i = 0;
		SpecialArray.Add(next);
		for (; i < 100; i++)
		{
			next += UnityEngine.Random.Range(6, 8);
			SpecialArray.Add(next);
		}
		CurrentSpecialSeg = RuntimeServices.UnboxInt32(SpecialArray.Shift());
	}

	/// <summary>
	/// Same as makeSpecialArray, with gaps of 4 to 7.
	/// </summary>
	public void makepowerArray()
	{
		int next = UnityEngine.Random.Range(4, 8);
		int i = 0;
		PowerArray.Add(next);
		for (; i < 100; i++)
		{
			next += UnityEngine.Random.Range(4, 8);
			PowerArray.Add(next);
		}
		CurrentPowerSeg = RuntimeServices.UnboxInt32(PowerArray.Shift());
	}

	public void playsound()
	{
		if (soundPlaying == 0)
		{
			backGround.audio.PlayOneShot(foodThrowSound);
			soundPlaying = 10;
		}
	}

	/// <summary>
	/// Spawns a power-up below -height/2 across the middle 80 % of the width. Types 1–5 choose
	/// magnet, shield, space, multiplier and coin rain, and any other value falls back to the
	/// magnet. The x passed to PowerUp is cast to int, which truncates toward zero.
	/// </summary>
	public void throwPowerFood(int type)
	{
		Rigidbody rigidbody = null;
		float posX = UnityEngine.Random.Range(-width / 2 + width / 10, width / 2 - width / 10);
		float posY = UnityEngine.Random.Range(-height / 2 - 1.5f, -height / 2 - 3.5f);
		Vector3 position = new Vector3(posX, posY, 0);
		if (type == 1)
		{
			rigidbody = (Rigidbody)Instantiate(magnetPrefab, position, Quaternion.identity);
		}
		else if (type == 2)
		{
			rigidbody = (Rigidbody)Instantiate(shieldPrefab, position, Quaternion.identity);
		}
		else if (type == 3)
		{
			rigidbody = (Rigidbody)Instantiate(spacePrefab, position, Quaternion.identity);
		}
		else if (type == 4)
		{
			rigidbody = (Rigidbody)Instantiate(multiplierPrefab, position, Quaternion.identity);
		}
		else if (type == 5)
		{
			rigidbody = (Rigidbody)Instantiate(coinRainPrefab, position, Quaternion.identity);
		}
		else
		{
			rigidbody = (Rigidbody)Instantiate(magnetPrefab, position, Quaternion.identity);
		}
		PowerUps powerUps = (PowerUps)rigidbody.GetComponent(typeof(PowerUps));
		powerUps.powerUp = new PowerUp(type, (int)posX, posY);
	}

	/// <summary>
	/// Spawns a food below -height/2: type 1 a donut, 2 a burger, 3 a sub, and any other value (the
	/// callers pass 0–3) a pizza. The score band then decides whether its Food carries a multiplier
	/// action instead of foodType.
	/// </summary>
	public void throwFood(int type, Action foodType)
	{
		playsound();
		Rigidbody rigidbody = null;
		float posX = UnityEngine.Random.Range(-width / 2 + width / 10, width / 2 - width / 10);
		float posY = UnityEngine.Random.Range(-height / 2 - 1.5f, -height / 2 - 3.5f);
		Vector3 position = new Vector3(posX, posY, 0);
		if (type == 1)
		{
			rigidbody = (Rigidbody)Instantiate(donutPrefab, position, Quaternion.identity);
		}
		else if (type == 2)
		{
			rigidbody = (Rigidbody)Instantiate(burgerPrefab, position, Quaternion.identity);
		}
		else if (type == 3)
		{
			rigidbody = (Rigidbody)Instantiate(subPrefab, position, Quaternion.identity);
		}
		else
		{
			rigidbody = (Rigidbody)Instantiate(pizzaPrefab, position, Quaternion.identity);
		}
		int chance = 0;
		if (PlayerScript.playerScore > 50 && PlayerScript.playerScore < 100)
		{
			// In each band a roll of 1 gives twoX and a roll of 2 gives threeX. Here the range is
			// 1–30, so each has a 1/30 chance; the range shrinks by two per band, down to 1/14
			// above 20000.
			chance = UnityEngine.Random.Range(1, 31);
			if (chance == 1)
			{
				FoodScript script = (FoodScript)rigidbody.GetComponent(typeof(FoodScript));
				script.food = new Food(type, posX, posY, Action.twoX);
			}
			else if (chance == 2)
			{
				FoodScript script = (FoodScript)rigidbody.GetComponent(typeof(FoodScript));
				script.food = new Food(type, posX, posY, Action.threeX);
			}
			else
			{
				FoodScript script = (FoodScript)rigidbody.GetComponent(typeof(FoodScript));
				script.food = new Food(type, posX, posY, foodType);
			}
		}
		else if (PlayerScript.playerScore > 100 && PlayerScript.playerScore < 250)
		{
			chance = UnityEngine.Random.Range(1, 29);
			if (chance == 1)
			{
				FoodScript script = (FoodScript)rigidbody.GetComponent(typeof(FoodScript));
				script.food = new Food(type, posX, posY, Action.twoX);
			}
			else if (chance == 2)
			{
				FoodScript script = (FoodScript)rigidbody.GetComponent(typeof(FoodScript));
				script.food = new Food(type, posX, posY, Action.threeX);
			}
			else
			{
				FoodScript script = (FoodScript)rigidbody.GetComponent(typeof(FoodScript));
				script.food = new Food(type, posX, posY, foodType);
			}
		}
		else if (PlayerScript.playerScore > 250 && PlayerScript.playerScore < 500)
		{
			chance = UnityEngine.Random.Range(1, 27);
			if (chance == 1)
			{
				FoodScript script = (FoodScript)rigidbody.GetComponent(typeof(FoodScript));
				script.food = new Food(type, posX, posY, Action.twoX);
			}
			else if (chance == 2)
			{
				FoodScript script = (FoodScript)rigidbody.GetComponent(typeof(FoodScript));
				script.food = new Food(type, posX, posY, Action.threeX);
			}
			else
			{
				FoodScript script = (FoodScript)rigidbody.GetComponent(typeof(FoodScript));
				script.food = new Food(type, posX, posY, foodType);
			}
		}
		else if (PlayerScript.playerScore > 500 && PlayerScript.playerScore < 1000)
		{
			chance = UnityEngine.Random.Range(1, 25);
			if (chance == 1)
			{
				FoodScript script = (FoodScript)rigidbody.GetComponent(typeof(FoodScript));
				script.food = new Food(type, posX, posY, Action.twoX);
			}
			else if (chance == 2)
			{
				FoodScript script = (FoodScript)rigidbody.GetComponent(typeof(FoodScript));
				script.food = new Food(type, posX, posY, Action.threeX);
			}
			else
			{
				FoodScript script = (FoodScript)rigidbody.GetComponent(typeof(FoodScript));
				script.food = new Food(type, posX, posY, foodType);
			}
		}
		else if (PlayerScript.playerScore > 1000 && PlayerScript.playerScore < 2000)
		{
			chance = UnityEngine.Random.Range(1, 23);
			if (chance == 1)
			{
				FoodScript script = (FoodScript)rigidbody.GetComponent(typeof(FoodScript));
				script.food = new Food(type, posX, posY, Action.twoX);
			}
			else if (chance == 2)
			{
				FoodScript script = (FoodScript)rigidbody.GetComponent(typeof(FoodScript));
				script.food = new Food(type, posX, posY, Action.threeX);
			}
			else
			{
				FoodScript script = (FoodScript)rigidbody.GetComponent(typeof(FoodScript));
				script.food = new Food(type, posX, posY, foodType);
			}
		}
		else if (PlayerScript.playerScore > 2000 && PlayerScript.playerScore < 5000)
		{
			chance = UnityEngine.Random.Range(1, 21);
			if (chance == 1)
			{
				FoodScript script = (FoodScript)rigidbody.GetComponent(typeof(FoodScript));
				script.food = new Food(type, posX, posY, Action.twoX);
			}
			else if (chance == 2)
			{
				FoodScript script = (FoodScript)rigidbody.GetComponent(typeof(FoodScript));
				script.food = new Food(type, posX, posY, Action.threeX);
			}
			else
			{
				FoodScript script = (FoodScript)rigidbody.GetComponent(typeof(FoodScript));
				script.food = new Food(type, posX, posY, foodType);
			}
		}
		else if (PlayerScript.playerScore > 5000 && PlayerScript.playerScore < 10000)
		{
			chance = UnityEngine.Random.Range(1, 19);
			if (chance == 1)
			{
				FoodScript script = (FoodScript)rigidbody.GetComponent(typeof(FoodScript));
				script.food = new Food(type, posX, posY, Action.twoX);
			}
			else if (chance == 2)
			{
				FoodScript script = (FoodScript)rigidbody.GetComponent(typeof(FoodScript));
				script.food = new Food(type, posX, posY, Action.threeX);
			}
			else
			{
				FoodScript script = (FoodScript)rigidbody.GetComponent(typeof(FoodScript));
				script.food = new Food(type, posX, posY, foodType);
			}
		}
		else if (PlayerScript.playerScore > 10000 && PlayerScript.playerScore < 20000)
		{
			chance = UnityEngine.Random.Range(1, 17);
			if (chance == 1)
			{
				FoodScript script = (FoodScript)rigidbody.GetComponent(typeof(FoodScript));
				script.food = new Food(type, posX, posY, Action.twoX);
			}
			else if (chance == 2)
			{
				FoodScript script = (FoodScript)rigidbody.GetComponent(typeof(FoodScript));
				script.food = new Food(type, posX, posY, Action.threeX);
			}
			else
			{
				FoodScript script = (FoodScript)rigidbody.GetComponent(typeof(FoodScript));
				script.food = new Food(type, posX, posY, foodType);
			}
		}
		else if (PlayerScript.playerScore > 20000)
		{
			chance = UnityEngine.Random.Range(1, 15);
			if (chance == 1)
			{
				FoodScript script = (FoodScript)rigidbody.GetComponent(typeof(FoodScript));
				script.food = new Food(type, posX, posY, Action.twoX);
			}
			else if (chance == 2)
			{
				FoodScript script = (FoodScript)rigidbody.GetComponent(typeof(FoodScript));
				script.food = new Food(type, posX, posY, Action.threeX);
			}
			else
			{
				FoodScript script = (FoodScript)rigidbody.GetComponent(typeof(FoodScript));
				script.food = new Food(type, posX, posY, foodType);
			}
		}
	}

	/// <summary>
	/// Spawns the ice cream 0.5 units past the right edge (side 0) or the left edge (side 1), at a
	/// random y in the top tenth of the upper half of the view. Its side and y are passed to
	/// PowerFood.
	/// </summary>
	public void throwSpecialFood(int powerFoodType)
	{
		Rigidbody rigidbody = null;
		int side = UnityEngine.Random.Range(0, 2);
		float posY = UnityEngine.Random.Range(0.9f * height / 2, height / 2);
		Vector3 position;
		if (side == 0)
		{
			position = new Vector3(width / 2 + 0.5f, posY, 0);
		}
		else
		{
			position = new Vector3(-1 * (width / 2 + 0.5f), posY, 0);
		}
		rigidbody = (Rigidbody)Instantiate(icecreamPrefab, position, Quaternion.identity);
		FrenzyScript frenzyScript = (FrenzyScript)rigidbody.GetComponent(typeof(FrenzyScript));
		frenzyScript.powerFood = new PowerFood(powerFoodType, side, posY);
	}

	/// <summary>
	/// Sets the shared poison x and y statics. The throw sound plays even during the first 4 s of
	/// the scene, when no poison is spawned.
	/// </summary>
	public void ThrowPoisonFood()
	{
		playsound();
		Rigidbody rigidbody = null;
		poisonFoodX = UnityEngine.Random.Range(-width / 2, width / 2);
		foodY = UnityEngine.Random.Range(-6.5f, -8.5f);
		Vector3 position = new Vector3(poisonFoodX, foodY, 0);
		if (PlayerScript.sceneTime > 4)
		{
			rigidbody = (Rigidbody)Instantiate(poisonFoodPrefab, position, Quaternion.identity);
		}
	}

	/// <summary>
	/// Measures the view from the orthographic camera and finds launch speeds. With
	/// orthographicSize 5 and gravity 9.8, height is 10 and throwHeight 11, so yMaxVel = √215.6 ≈
	/// 14.7 and yMinVel = √140.1 ≈ 11.8. Update runs Start again when pref_refreshscripts reaches
	/// 4.
	/// </summary>
	public virtual void Start()
	{
		// The first coin drop comes 15 to 29 s into the first 30 s window.
		x = UnityEngine.Random.Range(15, 30);
		isCoinDrop = true;
		Debug.Log("Next time for coins is: " + x);
		height = 2 * Camera.main.orthographicSize;
		width = height * Camera.main.aspect;
		reverseBGX = 0;
		lastDropAnimDone = 0;
		toDropFood = -1;
		toDropFoodPos = -1;
		backGround = GameObject.Find("Background");
		backgroundSprite = (exSprite)this.backGround.GetComponent("exSprite");
		backgroundSprite.width = Screen.width;
		backgroundSprite.height = Screen.height;
		player = GameObject.Find("Player");
		float throwHeight = height + 1;
		yMaxVel = Mathf.Sqrt(2 * Mathf.Abs(Physics.gravity.y) * throwHeight);
		yMinVel = Mathf.Sqrt(2 * Mathf.Abs(Physics.gravity.y) * (throwHeight - 0.35f * throwHeight));
		throwRange = width / 2 - width / 20;
	}

	/// <summary>
	/// Drops 25 coins per coin-rain level over coinCount/5 seconds, using integer division. Level 2
	/// gives 50 coins over 10 s, about 0.13 s apart. The mode flag is cleared so FixedUpdate starts
	/// this only once per activation.
	/// </summary>
	public void CoinRain()
	{
		int coinCount = 25 * PlayerScript.CoinRainModeUp;
		StartCoroutine_Auto(Coins_CoinRain(coinCount, coinCount / 5, width, height, false));
		PlayerScript.CoinRainMode = false;
	}

	/// <summary>
	/// Called every Update, and works on the whole second within each 30 s window. Second 0 re-arms
	/// the drop and rolls x from 1 to 29, and the first non-zero second divisible by x then drops
	/// coins once; with x = 12 that is second 12.
	/// </summary>
	public void DropCoins()
	{
		if (UnityBuiltins.parseInt(PlayerScript.sceneTime % 30) == 0 && !isCoinDrop)
		{
			isCoinDrop = true;
			x = UnityEngine.Random.Range(1, 30);
		}
		else if (UnityBuiltins.parseInt(PlayerScript.sceneTime % 30) % x == 0 && UnityBuiltins.parseInt(PlayerScript.sceneTime % 30) != 0 && isCoinDrop)
		{
			isCoinDrop = false;
			int coinCount;
			// The window index sets the size: the first 60 s give 10 coins, up to 150 s give 20,
			// and after that 30.
			if (UnityBuiltins.parseInt(PlayerScript.sceneTime / 30) < 2)
			{
				coinCount = 10;
			}
			else if (UnityBuiltins.parseInt(PlayerScript.sceneTime / 30) < 5)
			{
				coinCount = 20;
			}
			else
			{
				coinCount = 30;
			}
			StartCoroutine_Auto(Coins(coinCount, coinCount / 5, width, height, true));
			Debug.Log("The number of coins is: " + coinCount);
			Debug.Log("Time during droping of coins is: " + PlayerScript.sceneTime);
			Debug.Log("Next time for coins is: " + x);
		}
	}

	public virtual void Update()
	{
		if (PauseMenuScript.pref_refreshscripts == 4)
		{
			Start();
			// Raising the value past 4 makes the restart happen once.
			PauseMenuScript.pref_refreshscripts++;
		}
		if (PauseMenuScript.pref_guimode == 1)
		{
			if (PlayerPrefs.GetInt("tutorial") == 0)
			{
				tutorial = true;
				PlayerPrefs.SetInt("tutorial", 1);
			}
			if (Input.GetKeyDown(KeyCode.Home))
			{
				Application.Quit();
				return;
			}
			if (soundPlaying != 0)
			{
				soundPlaying--;
			}
			if (toDropFood != -1)
			{
				if (toDropFoodPos == -1)
				{
					toDropFoodPos = 0;
				}
				else if (toDropFoodPos <= Screen.height)
				{
					// The fall speeds up with its offset, using integer pixels. On an 800 px
					// screen a step is 20 px at the start and 20 + 40 = 60 px at offset 200.
					toDropFoodPos += Screen.height / 40 + toDropFoodPos * toDropFoodPos / 1000;
				}
				else
				{
					toDropFood = -1;
					toDropFoodPos = -1;
					lastDropAnimDone++;
				}
			}
			if (PlayerScript.weedMode)
			{
				reverseBGX -= 10;
				// Wraps after one screen width so the two background copies drawn side by side in
				// OnGUI always fill the screen.
				if (reverseBGX <= -Screen.width)
				{
					reverseBGX = 0;
				}
			}
		}
		DropCoins();
	}

	public virtual void FixedUpdate()
	{
		if (!tutorial)
		{
			FoodThrow();
		}
		else
		{
			// A new tutorial coroutine starts on every physics step while tutorial is true; see
			// TutorialFoodThrow.
			StartCoroutine_Auto(TutorialFoodThrow());
		}
		if (PlayerScript.CoinRainMode)
		{
			CoinRain();
		}
	}

	public virtual void FoodThrow()
	{
		if (PlayerScript.sceneTime > nextTime_2)
		{
			if (shouldThrow)
			{
				StartCoroutine_Auto(Throw());
			}
		}
	}

	/// <summary>
	/// Starts a 5-food burst only when the 10 s window has run out. Every call moves the window
	/// forward, so calls less than 10 s apart never start another burst.
	/// </summary>
	public void FoodThrowContinous()
	{
		if (specialTime - Time.time < 0.0)
		{
			StartCoroutine_Auto(ThrowContinous(5, 5));
		}
		specialTime = Time.time + 10.0f;
	}

	/// <summary>
	/// Turns localClick from screen pixels into layout units: it takes off the centring offsets and
	/// the given offset, then divides both axes by ratiox. screen_init must have run first.
	/// </summary>
	public void set_circle(float c_x, float c_y, float r, float i_x, float i_y)
	{
		localClick.x -= scalex;
		localClick.y -= scaley;
		localClick.x -= i_x * ratiox;
		localClick.y -= i_y * ratiox;
		localClick.x /= ratiox;
		localClick.y /= ratiox;
		circle_center.x = c_x;
		circle_center.y = c_y;
		radius = r;
	}

	/// <summary>
	/// Fits the optimumx × optimumy layout to the screen using the smaller axis ratio and centres
	/// it. With a 1280 × 720 layout on a 960 × 720 screen, ratiox is 0.75, scalex is 0 and scaley
	/// is (720 − 540)/2 = 90. If the screen is larger on both axes the layout is centred unscaled,
	/// with ratiox 1.
	/// </summary>
	public void screen_init()
	{
		scalex = 0;
		scaley = 0;
		ratiox = Screen.width / optimumx;
		ratioy = Screen.height / optimumy;
		if (ratioy < ratiox)
		{
			ratiox = ratioy;
		}
		if (Screen.width > optimumx)
		{
			scalex = (Screen.width - optimumx) / 2;
		}
		else
		{
			scalex = (Screen.width - optimumx * ratiox) / 2;
		}
		if (Screen.height > optimumy)
		{
			scaley = (Screen.height - optimumy) / 2;
		}
		else
		{
			scaley = (Screen.height - optimumy * ratiox) / 2;
		}
		if (Screen.width > optimumx && Screen.height > optimumy)
		{
			ratiox = 1;
		}
	}

	public void OnGUI()
	{
		if (PauseMenuScript.pref_guimode == 1)
		{
			if (PlayerScript.weedMode)
			{
				// Two copies one screen width apart, shifted by reverseBGX, make the scrolling
				// background.
				GUI.DrawTexture(new Rect(reverseBGX, 0, Screen.width, Screen.height), reverseBG, ScaleMode.StretchToFill, true, 0);
				GUI.DrawTexture(new Rect(reverseBGX + Screen.width, 0, Screen.width, Screen.height), reverseBG2, ScaleMode.StretchToFill, true, 0);
			}
			// Both run on every GUI call, so the styles and scale follow screen size changes
			// before anything below is drawn.
			set_fontstyle();
			screen_init();
			if (scoringSkin != (UnityEngine.Object)null)
			{
				GUI.skin = scoringSkin;
			}
			GUI.skin.GetStyle("scoringStyle");
			buttonStyle = scoringSkin.button;
			// 3 − foodleft < n means foodleft is above 3 − n. Each lost food starts the next
			// slot's drop, from the left slot (3) to the right slot (1), and lastDropAnimDone
			// keeps them in sequence.
			if (3 - PlayerScript.foodleft < 3 && toDropFood == -1 && lastDropAnimDone == 0)
			{
				toDropFood = 3;
			}
			else if (3 - PlayerScript.foodleft < 2 && toDropFood == -1 && lastDropAnimDone == 1)
			{
				toDropFood = 2;
			}
			else if (3 - PlayerScript.foodleft < 1 && toDropFood == -1 && lastDropAnimDone == 2)
			{
				toDropFood = 1;
			}
			if (toDropFood != -1 && toDropFoodPos != -1)
			{
				if (toDropFood == 3)
				{
					if (GUI.Button(new Rect(Screen.width - 299.0F * ratiox, toDropFoodPos * ratiox - 3.0F * ratiox, 120.0F * ratiox, 116.0F * ratiox), foodLeftRedTexture, buttonStyle))
					{
					}
				}
				else if (toDropFood == 2)
				{
					if (GUI.Button(new Rect(Screen.width - 209.0F * ratiox, toDropFoodPos * ratiox - 3.0F * ratiox, 120.0F * ratiox, 116.0F * ratiox), foodLeftRedTexture, buttonStyle))
					{
					}
				}
				else if (toDropFood == 1)
				{
					if (GUI.Button(new Rect(Screen.width - 119.0F * ratiox, toDropFoodPos * ratiox - 3.0F * ratiox, 120.0F * ratiox, 116.0F * ratiox), foodLeftRedTexture, buttonStyle))
					{
					}
				}
			}
			// Buttons with empty bodies here only draw textures; their clicks do nothing.
			if (GUI.Button(new Rect(Screen.width - 294.0F * ratiox, 0.0f * ratiox + 4 * ratiox, 294.0F * ratiox, 110.0F * ratiox), foodLeftBGTexture, buttonStyle))
			{
			}
			// Slot n shows green while foodleft is at most 3 − n. With foodleft 1, the left slot
			// is grey and the other two are green.
			if (3 - PlayerScript.foodleft >= 3)
			{
				if (GUI.Button(new Rect(Screen.width - 299.0F * ratiox, 0.0f * ratiox - 3.0F * ratiox, 120.0F * ratiox, 116.0F * ratiox), foodLeftGreenTexture, buttonStyle))
				{
				}
			}
			else if (GUI.Button(new Rect(Screen.width - 299.0F * ratiox, 0.0f * ratiox - 3.0F * ratiox, 120.0F * ratiox, 116.0F * ratiox), foodLeftGreyTexture, buttonStyle))
			{
			}
			if (3 - PlayerScript.foodleft >= 2)
			{
				if (GUI.Button(new Rect(Screen.width - 209.0F * ratiox, 0.0f * ratiox - 3.0F * ratiox, 120.0F * ratiox, 116.0F * ratiox), foodLeftGreenTexture, buttonStyle))
				{
				}
			}
			else if (GUI.Button(new Rect(Screen.width - 209.0F * ratiox, 0.0f * ratiox - 3.0F * ratiox, 120.0F * ratiox, 116.0F * ratiox), foodLeftGreyTexture, buttonStyle))
			{
			}
			if (3 - PlayerScript.foodleft >= 1)
			{
				if (GUI.Button(new Rect(Screen.width - 119.0F * ratiox, 0.0f * ratiox - 3.0F * ratiox, 120.0F * ratiox, 116.0F * ratiox), foodLeftGreenTexture, buttonStyle))
				{
				}
			}
			else if (GUI.Button(new Rect(Screen.width - 119.0F * ratiox, 0.0f * ratiox - 3.0F * ratiox, 120.0F * ratiox, 116.0F * ratiox), foodLeftGreyTexture, buttonStyle))
			{
			}
			if (PlayerScript.darkMode)
			{
				if (GUI.Button(new Rect(Screen.width - 786.0F * ratiox, 0.0f * ratiox - 3.0F * ratiox, 263.0F * ratiox, 108.0F * ratiox), specialModeTextureDark, buttonStyle))
				{
				}
			}
			else if (PlayerScript.weedMode)
			{
				if (GUI.Button(new Rect(Screen.width - 786.0F * ratiox, 0.0f * ratiox - 3.0F * ratiox, 263.0F * ratiox, 108.0F * ratiox), specialModeTextureReverse, buttonStyle))
				{
				}
			}
			else if (PlayerScript.slowMode && GUI.Button(new Rect(Screen.width - 786.0F * ratiox, 0.0f * ratiox - 3.0F * ratiox, 263.0F * ratiox, 108.0F * ratiox), specialModeTextureSlow, buttonStyle))
			{
			}
			GUI.skin.button.fontSize = GUI.skin.box.fontSize = GUI.skin.textField.fontSize = 20;
			bestScoreStyle.fontSize = 20;
			GUI.DrawTexture(new Rect(4 * ratiox, 0.0f * ratiox + 4 * ratiox, 290.0f * ratiox, 150.0f * ratiox), scoreBGTexture, ScaleMode.StretchToFill, true, 0);
			if (Screen.width > 900)
			{
				GUI.Label(new Rect(24 * ratiox, 0.0f * ratiox + 10 * ratiox, 200 * ratiox, 160 * ratiox), string.Empty + PlayerScript.playerScore, font3Style);
				GUI.Label(new Rect(24 * ratiox, 0.0f * ratiox + 97 * ratiox, 250 * ratiox, 160 * ratiox), "Best: " + highScore, font2Style);
				if (PlayerScript.showDeltaScore)
					GUI.Label(new Rect(24 * ratiox, 0.0f * ratiox + 120 * ratiox, 250 * ratiox, 160 * ratiox), "+ " + PlayerScript.deltaScore, font2Style);
			}
			else
			{
				GUI.Label(new Rect(24 * ratiox, 0.0f * ratiox + 10 * ratiox, 200 * ratiox, 160 * ratiox), string.Empty + PlayerScript.playerScore, font3Style);
				GUI.Label(new Rect(24 * ratiox, 0.0f * ratiox + 97 * ratiox, 250 * ratiox, 160 * ratiox), "Best: " + highScore, font2Style);
				if (PlayerScript.showDeltaScore)
					GUI.Label(new Rect(24 * ratiox, 0.0f * ratiox + 120 * ratiox, 250 * ratiox, 160 * ratiox), "+ " + PlayerScript.deltaScore, font2Style);
			}
			GUI.DrawTexture(new Rect(304 * ratiox, 0.0f * ratiox + 4 * ratiox, 210 * ratiox, 80 * ratiox), comboLevelBGTexture, ScaleMode.StretchToFill, true, 0);
			if (Screen.width < 900)
			{
				GUI.Label(new Rect(340 * ratiox, 0.0f * ratiox + 12 * ratiox, 200 * ratiox, 100 * ratiox), "C x " + PlayerScript.comboLevel, font3Style);
			}
			else
			{
				GUI.Label(new Rect(360 * ratiox, 0.0f * ratiox + 16 * ratiox, 200 * ratiox, 100 * ratiox), "C x " + PlayerScript.comboLevel, font3Style);
			}
			// With no lives left, the challengeUIdropper hook is called; it is empty in this
			// class.
			if (PlayerScript.life == 0)
			{
				challengeUIdropper();
			}
			if (gemTuteTime > 0 && !tutorial)
			{
				GUI.Label(new Rect(0 * ratiox, 200 * ratiox, 1000 * ratiox, 500 * ratiox), " Eat all food in\n Mojo Food to Gain\n a Potion", tutorialStyle);
				if (Time.time - gemTuteTime > 3)
				{
					gemTuteTime = 0;
				}
			}
			// The feedback line is drawn over the step's instruction text. Step 9 has no text.
			if (tutorial)
			{
				if (tutorialGood)
				{
					GUI.Label(new Rect(500 * ratiox, 80 * ratiox, 900 * ratiox, 500 * ratiox), " Well Done!", tutorialStyle);
				}
				else if (tutorialMiss)
				{
					GUI.Label(new Rect(500 * ratiox, 80 * ratiox, 900 * ratiox, 500 * ratiox), " Try Again!", tutorialStyle);
				}
				else if (tutorialMiss2)
				{
					GUI.Label(new Rect(500 * ratiox, 300 * ratiox, 900 * ratiox, 500 * ratiox), " Dont touch the hamster!", tutorialStyle);
				}
				if (tutorialState == -1)
				{
					GUI.Label(new Rect(0 * ratiox, 200 * ratiox, 1000 * ratiox, 500 * ratiox), " Swipe and move hamster\n touch right and left\n walls", tutorialStyle);
				}
				if (tutorialState == 0)
				{
					GUI.Label(new Rect(0 * ratiox, 200 * ratiox, 1000 * ratiox, 500 * ratiox), " Swipe and move hamster\n touch right and left\n walls. But dont touch\n the hamster", tutorialStyle);
				}
				if (tutorialState == 1)
				{
					GUI.Label(new Rect(0 * ratiox, 200 * ratiox, 1000 * ratiox, 500 * ratiox), " Swipe and move hamster\n to eat the food", tutorialStyle);
				}
				else if (tutorialState == 2)
				{
					GUI.Label(new Rect(0 * ratiox, 200 * ratiox, 1000 * ratiox, 500 * ratiox), " Swipe anywhere on the\n screen to move him,\n there is no need\n to touch him", tutorialStyle);
				}
				else if (tutorialState == 3)
				{
					GUI.Label(new Rect(0 * ratiox, 200 * ratiox, 1000 * ratiox, 500 * ratiox), " Dont let Hamster eat Poison.\n Dodge! Else he will faint", tutorialStyle);
				}
				else if (tutorialState == 4)
				{
					GUI.Label(new Rect(0 * ratiox, 200 * ratiox, 1000 * ratiox, 500 * ratiox), " Eat the IceCream.\n And enter the mojo modes", tutorialStyle);
				}
				else if (tutorialState == 5)
				{
					GUI.Label(new Rect(0 * ratiox, 200 * ratiox, 1000 * ratiox, 500 * ratiox), " Eat all the food in \n these modes\n and get a Potion", tutorialStyle);
				}
				else if (tutorialState == 6)
				{
					GUI.Label(new Rect(0 * ratiox, 200 * ratiox, 1000 * ratiox, 500 * ratiox), " Eat 3 or more food in \n a single swipe\n to get a combo", tutorialStyle);
				}
				else if (tutorialState == 7)
				{
					GUI.Label(new Rect(0 * ratiox, 200 * ratiox, 1000 * ratiox, 500 * ratiox), " Get Ready", tutorialStyle);
				}
			}
		}
	}

	public virtual void challengeUIdropper()
	{
	}

	/// <summary>
	/// Maps scene time to an extra poison weight, (4r − 1)/(1 − r), where r grows with the log of
	/// time. At 0 s r is 0.25, giving 0; at 120 s r is 0.35, giving about 0.615; at 5998 s r is
	/// 0.5, giving 2.
	/// </summary>
	public virtual float PoisonProbability()
	{
		float probability = 0;
		float ratio;
		if (PlayerScript.sceneTime <= 120)
		{
			ratio = (k * Mathf.Log(PlayerScript.sceneTime + 1) + 0.25f);
			probability = (4.0f * ratio - 1) / (1 - ratio);
		}
		else
		{
			// As in the first branch, the +1 keeps the log at ln 1 = 0 where the branch starts, so
			// the ratio is 0.35 there. This matches where the first branch ends, so the curve has
			// no jump.
			ratio = (m * Mathf.Log(PlayerScript.sceneTime - 120 + 1) + 0.35f);
			probability = (4.0f * ratio - 1) / (1 - ratio);
		}
		return probability;
	}

	/// <summary>
	/// Queues the next segment: 2 or 3 regular actions, plus one more when this segment is a power
	/// or special segment. The action type depends on the tier of segmentNumber.
	/// </summary>
	public virtual void DecideNextSegment()
	{
		int index = 0;
		bool special = false;
		int slot = 0;
		bool power = false;
		SegmentLength = UnityEngine.Random.Range(2, 4);
		segmentNumber++;
		// When a segment is both a power-up and a special segment, the power-up wins and the
		// special food comes in the next segment.
		if (segmentNumber == CurrentPowerSeg && PlayerScript.powerUnlocked)
		{
			SegmentLength++;
			CurrentPowerSeg = RuntimeServices.UnboxInt32(PowerArray.Shift());
			power = true;
			slot = 0;
		}
		else if (segmentNumber >= CurrentSpecialSeg)
		{
			SegmentLength++;
			CurrentSpecialSeg = RuntimeServices.UnboxInt32(SpecialArray.Shift());
			special = true;
			slot = 0;
		}
		int roll = 0;
		for (index = 0; index < SegmentLength; index++)
		{
			// The power check is a separate if, so index 0 of a power segment queues power_food
			// and then a regular action from the chain below.
			if (power && index == slot)
			{
				segment.Push(Action.power_food);
			}
			if (special && index == slot)
			{
				segment.Push(Action.special_food);
			}
			else if (segmentNumber > 9)
			{
				if (prevContFood)
				{
					roll = UnityEngine.Random.Range(1, 9);
				}
				else
				{
					roll = UnityEngine.Random.Range(1, 10);
				}
				prevContFood = false;
				if (roll < 2)
				{
					// The weight is taken when the segment is decided, not when it is thrown, and
					// is 4 plus PoisonProbability, so it runs from 4 up to about 6.
					poisonProb = 4.0f + PoisonProbability();
					PosionProblist.Add(poisonProb);
					segment.Push(Action.double_poison);
				}
				else if (roll < 7)
				{
					poisonProb = 4.0f + PoisonProbability();
					PosionProblist.Add(poisonProb);
					segment.Push(Action.multiple_poison);
				}
				else if (roll < 9)
				{
					segment.Push(Action.single_poison);
				}
				else if (roll == 9)
				{
					cont_num = 5;
					cont_time = 5;
					segment.Push(Action.continous_food);
					prevContFood = true;
				}
			}
			else if (segmentNumber > 3)
			{
				roll = UnityEngine.Random.Range(1, 5);
				if (roll < 3)
				{
					segment.Push(Action.multiple_food);
				}
				else
				{
					cont_num = 5;
					cont_time = 5;
					segment.Push(Action.continous_food);
				}
			}
			else if (segmentNumber > -2)
			{
				roll = UnityEngine.Random.Range(1, 5);
				if (roll < 3)
				{
					segment.Push(Action.double_food);
				}
				else
				{
					segment.Push(Action.single_food);
				}
			}
			else
			{
				segment.Push(Action.single_food);
			}
		}
	}

	/// <summary>
	/// Throws 3 foods (rolls 1–3 of 4) or 4. Each item is poison only if the current roll, an int
	/// cut from a float in [1, pprob], is above 3. The roll is drawn again only after a poison, so
	/// a first roll of 3 or less makes the whole volley food.
	/// </summary>
	public virtual void ThrowMultiplePoison()
	{
		int count = UnityEngine.Random.Range(1, 5);
		pprob = RuntimeServices.UnboxSingle(PosionProblist.Shift());
		if (count <= 3)
		{
			count = 3;
		}
		else
		{
			count = 4;
		}
		int index = 0;
		// At pprob 4 the roll is 1–3, or 4 only at the exact maximum, so poison is almost never
		// thrown early. At pprob 6 rolls of 4 or 5 give poison about 2 times in 5.
		int roll = (int)UnityEngine.Random.Range(1, pprob);
		for (index = 0; index < count; index++)
		{
			if (roll <= 3)
			{
				foodType = UnityEngine.Random.Range(0, 4);
				throwFood(foodType, Action.multiple_poison);
			}
			else
			{
				foodType = UnityEngine.Random.Range(0, 4);
				// During a dark, reverse or slow mode, poison slots become ordinary food tagged
				// multiple_poison.
				if (PlayerScript.darkMode || PlayerScript.weedMode || PlayerScript.slowMode)
				{
					foodType = UnityEngine.Random.Range(0, 4);
					throwFood(foodType, Action.multiple_poison);
				}
				else
				{
					ThrowPoisonFood();
					// Each poison halves pprob's excess over 4, so 6 becomes 5 and then 4.5, and
					// more poison in the same volley grows less likely.
					pprob = 4.0f + (pprob - 4) / 2;
					roll = (int)UnityEngine.Random.Range(1, pprob);
				}
			}
		}
	}

	/// <summary>
	/// Two items with the same poison rule as ThrowMultiplePoison. Food thrown on a low roll is
	/// tagged double_poison, and the mode replacement is tagged multiple_poison.
	/// </summary>
	public virtual void ThrowDoublePoison()
	{
		int index;
		pprob = RuntimeServices.UnboxSingle(PosionProblist.Shift());
		int roll = (int)UnityEngine.Random.Range(1, pprob);
		index = 0;
		for (; index < 2; index++)
		{
			if (roll <= 3)
			{
				foodType = UnityEngine.Random.Range(0, 4);
				throwFood(foodType, Action.double_poison);
			}
			else if (PlayerScript.darkMode || PlayerScript.weedMode || PlayerScript.slowMode)
			{
				foodType = UnityEngine.Random.Range(0, 4);
				throwFood(foodType, Action.multiple_poison);
			}
			else
			{
				ThrowPoisonFood();
				pprob = 4.0f + (pprob - 4) / 2;
				roll = (int)UnityEngine.Random.Range(1, pprob);
			}
		}
	}

	/// <summary>
	/// Takes no PosionProblist entry, matching DecideNextSegment, which adds none for
	/// single_poison.
	/// </summary>
	public virtual void ThrowSinglePoison()
	{
		if (PlayerScript.darkMode || PlayerScript.weedMode || PlayerScript.slowMode)
		{
			foodType = UnityEngine.Random.Range(0, 4);
			throwFood(foodType, Action.multiple_poison);
		}
		else
		{
			ThrowPoisonFood();
		}
	}

	public virtual void ThrowMultipleFood()
	{
		// Rolls 1–4: values 1–3 give 3 foods and 4 gives 4, so 3 comes with probability 3/4.
		int count = UnityEngine.Random.Range(1, 5);
		if (count <= 3)
		{
			count = 3;
		}
		else
		{
			count = 4;
		}
		int index = 0;
		for (index = 0; index < count; index++)
		{
			foodType = UnityEngine.Random.Range(0, 4);
			throwFood(foodType, Action.multiple_food);
		}
	}

	public virtual void ThrowDoubleFood()
	{
		foodType = UnityEngine.Random.Range(0, 4);
		throwFood(foodType, Action.double_food);
		foodType = 
			UnityEngine.Random.Range(0, 4);
		throwFood(foodType, Action.double_food);
	}

	public virtual void ThrowSingleFood()
	{
		foodType = UnityEngine.Random.Range(0, 4);
		throwFood(foodType, Action.single_food);
	}

	public virtual void ThrowSpecialFood()
	{
		// Special kinds 0 to 2; the integer Random.Range excludes 3.
		int kind = UnityEngine.Random.Range(0, 3);
		throwSpecialFood(kind);
	}

	public virtual void ThrowPowerFood()
	{
		// Picks a power-up type from 1 to PlayerScript.unlocked, so only unlocked types appear.
		int kind = UnityEngine.Random.Range(1, PlayerScript.unlocked + 1);
		throwPowerFood(kind);
	}

	/// <summary>
	/// Plays the potion sound and spawns a point text at a viewport position pulled 0.1 in x and
	/// 0.2 in y toward the screen centre. For example, (0.8, 0.9) becomes (0.7, 0.7). A point
	/// exactly on a 0.5 line falls to the last case and moves right and down.
	/// </summary>
	public virtual void Points(Vector3 pointPos)
	{
		PlayerScript.background.audio.PlayOneShot(potionSound);
		GUIText pointText = null;
		Vector3 vector = new Vector3(pointPos.x, pointPos.y, 0);
		if (vector.y > 0.5f && vector.x > 0.5f)
		{
			vector = new Vector3(vector.x - 0.1f, vector.y - 0.2f, 0);
		}
		else if (vector.y < 0.5f && vector.x > 0.5f)
		{
			vector = new Vector3(vector.x - 0.1f, vector.y + 0.2f, 0);
		}
		else if (vector.y < 0.5f && vector.x < 0.5f)
		{
			vector = new Vector3(vector.x + 0.1f, vector.y + 0.2f, 0);
		}
		else
		{
			vector = new Vector3(vector.x + 0.1f, vector.y - 0.2f, 0);
		}
		pointText = (GUIText)Instantiate(pointPrefab, new Vector3(vector.x, vector.y, 0), Quaternion.identity);
	}
}
