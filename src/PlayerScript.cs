/*
 * Drives the player character and holds most per-round game state in static fields that other
 * scripts read and write. Awake finds the two lights and then calls Reset, which needs them. Each
 * frame Update expires the timed modes and then runs, in order, keyboard movement, combo scoring,
 * touch dragging and the glide after a flick. slowMode scales both kinds of movement down, and
 * weedMode reverses them. Food collisions build same-type streaks and combo volleys and start the
 * eating animation, while poison uses up a shield or leads to the save prompt or to game over.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class PlayerScript : MonoBehaviour{
	
/// <summary>
/// Played at the catch stage of eat_animate; sound2, sound3 and sound4 belong to the chew stage,
/// the third stage and the yuck stage.
/// </summary>
public AudioClip sound1;
public AudioClip sound2;
public AudioClip sound3;
public AudioClip sound4;
/// <summary>
/// Played through the background object's audio source each time Points shows a combo.
/// </summary>
public AudioClip comboSound;
public AudioClip buttonClickSound;

/// <summary>
/// Set by a PoisonFood hit; eat_animate plays the yuck stage only while this is true and eatStep
/// has reached 4, then clears it.
/// </summary>
[NonSerialized]
public static bool playYuckAnimation;

[NonSerialized]
public static int coins;

[NonSerialized]
public static bool shieldChance;

[NonSerialized]
public static int playerScore;

/// <summary>
/// Score gained by the last combo; Update hides it once startDeltaTime is more than 2 seconds old.
/// </summary>
[NonSerialized]
public static int deltaScore;

[NonSerialized]
public static bool showDeltaScore;

[NonSerialized]
public static float startDeltaTime;

[NonSerialized]
public static int SMScore;

[NonSerialized]
public static bool slowMode;

[NonSerialized]
public static bool weedMode;

[NonSerialized]
public static bool darkMode;

[NonSerialized]
public static float sceneTime;

[NonSerialized]
public static int powerUpMode;

/// <summary>
/// Start time of magnet mode; Update ends the mode after MagnetModeUp*10 seconds.
/// </summary>
[NonSerialized]
public static float MagnetModeTime;

/// <summary>
/// Start time of the multiplier; Update sets Multiplier back to 1 after MultiplierUp*10 seconds, so
/// 10 seconds at level 1.
/// </summary>
[NonSerialized]
public static float MultiplierTime;

[NonSerialized]
public static bool MagnetMode;

[NonSerialized]
public static int MagnetModeUp;

[NonSerialized]
public static float SpaceModeTime;

[NonSerialized]
public static bool SpaceMode;

[NonSerialized]
public static int SpaceModeUp;

[NonSerialized]
public static int CoinRainModeUp;

[NonSerialized]
public static bool CoinRainMode;

/// <summary>
/// Number of poison hits the player can still absorb; each one decrements it instead of ending the
/// round.
/// </summary>
[NonSerialized]
public static int Shield;

[NonSerialized]
public static int ShieldUp;

[NonSerialized]
public static int Multiplier;

[NonSerialized]
public static int MultiplierUp;

[NonSerialized]
public static bool powerUnlocked;

[NonSerialized]
public static int unlocked;

[NonSerialized]
public static int modhundred;

public Vector3 screenPoint;

public Vector3 offset;

public Vector3 curScreenPoint;

public Vector3 curPosition;

[NonSerialized]
public static GameObject background;

[NonSerialized]
public static GameObject mainLight;

[NonSerialized]
public static GameObject playerLight;

public GameObject eatingSplash_11;

public GameObject eatingSplash_12;

public GameObject eatingSplash_21;

public GameObject eatingSplash_22;

public GameObject eatingSplash_31;

public GameObject eatingSplash_32;

public GameObject player;

[NonSerialized]
public static bool auto_game;

[NonSerialized]
public static float autogame_time;

[NonSerialized]
public static float gameTime;

[NonSerialized]
public static int eatStep;

/// <summary>
/// Incremented by ComboFunction when a scored volley also has a same-type streak (fval) of at least
/// 3.
/// </summary>
[NonSerialized]
public static int bonusSameFood;

[NonSerialized]
public static int bonusCriticalFood;

[NonSerialized]
public static int bonusSpecialMode;

[NonSerialized]
public static int bonusNoFoodLeft;

[NonSerialized]
public static bool bonusNoFoodLeftb;

[NonSerialized]
public static float achievementgameTime;

[NonSerialized]
public static int achievementNoFood;

[NonSerialized]
public static int achievementScore;

[NonSerialized]
public static int achievementNoCombo;

[NonSerialized]
public static int achievementGainLife;

[NonSerialized]
public static int achievementHighComboLvl;

[NonSerialized]
public static int achievementNoFoodDM;

[NonSerialized]
public static int achievementNoSFood;

[NonSerialized]
public static int achievementNoSlowMode;

[NonSerialized]
public static int achievementNoFoodNC;

[NonSerialized]
public static int achievementNoFoodLeftRM;

/// <summary>
/// Counted when a same-type combo is scored while ftype is 2.
/// </summary>
[NonSerialized]
public static int achievementBurgerCombos;

/// <summary>
/// Set to 1 at game end when playerScore beats the stored "highscore".
/// </summary>
[NonSerialized]
public static int HSBroken;

[NonSerialized]
public static bool comboTaken;

[NonSerialized]
public static bool GemGainTute;

[NonSerialized]
public static int GemTuteingame;

public exSprite playerSprite;

/// <summary>
/// Combo window in seconds: a food hit extends the current volley only while less than this has
/// passed since collisionTime.
/// </summary>
[NonSerialized]
public static float comboTimer = 0.3f;

/// <summary>
/// Multiplies combo score; it rises by one after every scored combo and Reset puts it back to 1.
/// </summary>
[NonSerialized]
public static int comboLevel = 1;

/// <summary>
/// Boxed double of seconds since a fixed reference moment, unboxed to float before it is stored in
/// PlayerPrefs.
/// </summary>
[NonSerialized]
public static object timestamp;

public Vector3 initialTouchPosition;

public Vector3 finalTouchPosition;

public Vector3 moveTouchVector;

public Vector3 movePlayerVector;

public Vector3 initialPlayerPosition;

public Vector3 finalPlayerPosition;

public Vector3 initialPlayerPositionRibbon;

/// <summary>
/// Screen position of the first touch in the current frame; leftFingerLastPos keeps the previous
/// one so the release speed can use the last frame's movement.
/// </summary>
private Vector3 leftFingerPos = Vector3.zero;

private Vector3 leftFingerLastPos = Vector3.zero;

private Vector3 leftFingerMovedBy = Vector3.zero;

public float slideMagnitudeX;

public float slideMagnitudeY;

public float dist;

public float leftLimitation;

public float rightLimitation;

public float upLimitation;

public float downLimitation;

/// <summary>
/// Constant deceleration opposite leavingVelocity, chosen so the glide stops 0.3 seconds after
/// release.
/// </summary>
public Vector3 oppAcceleration;

/// <summary>
/// Release speed in world units per second, reduced each frame by playerSlider until it changes
/// sign.
/// </summary>
public Vector3 leavingVelocity;

public Vector3 dirleavingVelocity;

public bool untouched;

public int smoothModex;

public int smoothModey;

public float smoothFactor;

public int smoothTimes;

public float frameTime;

public float startTime;

public float endTime;

public Vector3 endpos;

public Vector3 startpos;

public float velMagnitude;

public float timepassed;

public bool slid;

public float movex;

public float movey;

public float t;

/// <summary>
/// Gates playerSlider: set on a qualifying release and cleared once either axis stops.
/// </summary>
public bool allowed;

public Vector3 tVel;

public float speed;

public float horMovement;

public float vertMovement;

[NonSerialized]
public static int life;

[NonSerialized]
public static int foodleft;

/// <summary>
/// Time of the last food hit; ComboFunction measures the combo window from it.
/// </summary>
[NonSerialized]
public static float collisionTime;

[NonSerialized]
public static float comboRemTime;

/// <summary>
/// Number of food hits in the current volley; a volley only scores once it has 3 or more.
/// </summary>
[NonSerialized]
public static int comboVolley;

/// <summary>
/// Length of the current streak of food of type ftype; ftype -1 means no food has been caught this
/// round.
/// </summary>
[NonSerialized]
public static int fval;

[NonSerialized]
public static int ftype;

/// <summary>
/// Set when poison hits with no shield and no potion left; OnTriggerEnter then credits the open
/// volley and spawns the game-over prefab.
/// </summary>
[NonSerialized]
public static bool endGame;

[NonSerialized]
public static bool GameOver;

public Transform gameOverPrefab;

public GUIText pointPrefab;

public GUIText comboPrefab;

/// <summary>
/// Keeps the sprite square at one fifth of the screen width, using integer division: a 1080 pixel
/// wide screen gives 216 by 216.
/// </summary>
public virtual  void PlayerSize(){
	playerSprite = (exSprite)GetComponent("exSprite");
	playerSprite.width = Screen.width/5;
	playerSprite.height = Screen.width/5;
}

/// <summary>
/// Reset calls SetActive on both lights, so they are looked up here before it runs.
/// </summary>
public virtual  void Awake(){
		
	playYuckAnimation = false;
		
	auto_game = false;

	mainLight = GameObject.Find("Main Light");
	
	playerLight = GameObject.Find("Player Light");
		
	player = GameObject.Find( "Player" );
		
	Reset();
}

/// <summary>
/// Restores every per-round static value. Timers such as gameTime, startDeltaTime and
/// achievementgameTime are set to Time.time, so durations count from this call. Multitouch is
/// switched off so that touch 0 is the only finger the movement code reads.
/// </summary>
public static void Reset () 
{
	// Defaults for general shit
	PauseMenuScript2.isGameOverPrefab = true;
	
	CoinRainMode = false;
		
	MagnetModeUp = 1;
		
	SpaceModeUp = 1;
		
	MultiplierUp = 1;
		
	ShieldUp = 1;
		
	CoinRainModeUp = 1;
	
	deltaScore = 0;

	showDeltaScore = false;

	startDeltaTime = Time.time;
			
	modhundred = 0;
			
	Shield = 0;
			
	Multiplier = 1;
		
	powerUnlocked = true;
	
	unlocked = 5;
			
	GemTuteingame = 3;
				
	GemGainTute = false;
	
	comboTimer = 0.3f;
	
	Input.multiTouchEnabled = false;
		
	gameTime = Time.time;
	
	playerScore = 0;
	
	coins = 0;
	
	life = 0;
	
	slowMode = false;
	
	weedMode = false;

	darkMode = false;
	
	sceneTime = 0;
	
	mainLight.SetActive(true);
	
	playerLight.SetActive(false);
	
	PauseMenuScript2.lifeCost = 1;	
	
	comboLevel = 1;
	
	fval = 0;
	
	ftype = -1;
	
	bonusSameFood = 0;
		
	bonusCriticalFood = 0;
		
	bonusSpecialMode = 0;
		
	bonusNoFoodLeft = 0;
		
	bonusNoFoodLeftb = true;
	
	foodleft = 0;
	
	shieldChance = false;
	
	endGame = false;
	
	GameOver = false;
	
	// Holds the round's start time here and is turned into an elapsed duration when the game ends.
	achievementgameTime = Time.time;
	
	achievementNoFood = 0;
	
	achievementScore = 0;
	
	achievementNoCombo = 0;
	
	achievementGainLife = 0;
	
	achievementHighComboLvl = 1;
	
	achievementNoFoodDM = 0;
	
	achievementNoSFood = 0;
	
	achievementNoSlowMode = 0;
	
	achievementNoFoodNC = 0;
	
	achievementNoFoodLeftRM = 0;
	
	achievementBurgerCombos = 0;
	
	// activated high score track
	HSBroken = 0;
	
	// various combo parameters
	comboTaken = false;
	
}

/// <summary>
/// Also rerun from Update when the refresh flag equals 5, which reapplies the power-up levels and
/// the shield and multiplier defaults without a full Reset.
/// </summary>
public virtual  void Start(){
	
	// set player size and sprite size
	PlayerSize();
	
	// setting player values 
	modhundred = 0;
	
	Shield = 0;
	
	Multiplier = 1;
	
	ShieldUp = 1;
	
	MultiplierUp = 1;
	
	MagnetModeUp = 1;
	
	CoinRainModeUp = 1;
	
	SpaceModeUp = 1;
	
	powerUnlocked = true;
	
	playerLight.SetActive(false);

	// set tute state
	PlayerPrefs.SetInt ("GemGainTute", 2);
	
	// PlayerPrefs returns 0 for a missing key, so these checks write first-run defaults only and
	// leave stored values alone.
	if(PlayerPrefs.GetInt("ShieldAllowed") == 0)
		PlayerPrefs.SetInt("ShieldAllowed",2);
				
	if(PlayerPrefs.GetInt("RatePromptAllowed") == 0)
		PlayerPrefs.SetInt("RatePromptAllowed",1);
		
	DateTime dt = new DateTime(2013,1,1,8,0,0, DateTimeKind.Utc);
        
	timestamp = (DateTime.UtcNow - dt).TotalSeconds;
		
	// Uses the same missing-key-returns-0 rule to store the current timestamp on first run only.
	if(PlayerPrefs.GetFloat("LastWeekTime") == 0)
		PlayerPrefs.SetFloat("LastWeekTime", 	RuntimeServices.UnboxSingle(timestamp));
		
	if(PlayerPrefs.GetFloat("lastRatepromptTime") == 0)	
		PlayerPrefs.SetFloat("lastRatepromptTime",RuntimeServices.UnboxSingle(timestamp));	

	background = GameObject.Find("Background");
}

/// <summary>
/// Handles touch input with the first touch. Began records the start, Moved drags the player by the
/// finger's movement, Stationary clears the slide, and Ended sets up the glide for playerSlider.
/// After that the position is clamped to the camera's view.
/// </summary>
public virtual  void MovePlayerNew(){
	
	bool gr = true;
		
	if(Input.touchCount > 0)
	{
	    Touch myTouch = Input.GetTouch(0);
		
		if(myTouch.phase == TouchPhase.Began){
			
			smoothTimes = 0;
			slid = false;
						
			startpos = leftFingerPos = new Vector3(myTouch.position.x, myTouch.position.y, 0);
			
			startTime = Time.time;
			
			leftFingerLastPos = Vector3.zero;
			
			leftFingerMovedBy = Vector3.zero;
			
			slideMagnitudeX = 0;

			slideMagnitudeY = 0;
						
			frameTime = Time.time;
			
    	}
		else if(myTouch.phase == TouchPhase.Moved){
				
			slid = true;
			smoothTimes = 0;
						
			leftFingerMovedBy = new Vector3(myTouch.position.x, myTouch.position.y,0) - leftFingerPos;
			// Turns the finger's movement into a fraction of the screen and then into world units
			// at 1.5 times the play area. For example, 54 px on a 1080 px screen with
			// ThrowFoodScript.width 10 gives 1.5*10*0.05 = 0.75.
			slideMagnitudeX = 1.5f * ThrowFoodScript.width * (leftFingerMovedBy.x/Screen.width);
			slideMagnitudeY = 1.5f * ThrowFoodScript.height * (leftFingerMovedBy.y/Screen.height);

			// Normal mode moves the full amount, slowMode one third, weedMode the reverse, and
			// both together the reverse at one third; while paused the player does not move at
			// all. gr is always true.
			if(!slowMode && !weedMode && !PauseMenuScript2.pause)
				transform.position = new Vector3(transform.position.x + slideMagnitudeX, transform.position.y + slideMagnitudeY, 0);
			else if(slowMode == gr && !weedMode && !PauseMenuScript2.pause)
				transform.position = new Vector3(transform.position.x + slideMagnitudeX/3, transform.position.y + slideMagnitudeY/3, 0);
			else if(!slowMode && weedMode == gr && !PauseMenuScript2.pause)
				transform.position = new Vector3(transform.position.x - slideMagnitudeX, transform.position.y - slideMagnitudeY, 0);
			else if(slowMode == gr && weedMode == gr && !PauseMenuScript2.pause)
				transform.position = new Vector3(transform.position.x - slideMagnitudeX/3, transform.position.y - slideMagnitudeY/3, 0);
			// Keeps the previous frame position so that Ended can measure the speed over the last
			// frame only.
			leftFingerLastPos = leftFingerPos;
            leftFingerPos = new Vector3(myTouch.position.x, myTouch.position.y,0);
			frameTime = Time.time;
		}
		else if(myTouch.phase == TouchPhase.Stationary){
				
			smoothTimes = 0;
						
			leftFingerLastPos = leftFingerPos;
			leftFingerPos = new Vector3(myTouch.position.x, myTouch.position.y,0);	
			endpos = leftFingerPos;
			endTime = Time.time;
			
			slideMagnitudeX = 0;
			
			slideMagnitudeY = 0;
			frameTime = Time.time;
			
		}else if(myTouch.phase == TouchPhase.Ended) {
			
				// A glide starts only after a slide, and only if more than 0.01 s has passed since
				// frameTime, which also keeps the division below away from tiny intervals.
				if( Time.time - frameTime > 0.01f && slid)
				{
					slid = false;
					
					// Velocity equals the last frame's finger movement, as a fraction of the
					// screen scaled to play-area width, divided by the time since that frame was
					// recorded.
					leavingVelocity.x = ThrowFoodScript.width * (leftFingerPos.x-leftFingerLastPos.x)/Screen.width/(Time.time - frameTime);
					leavingVelocity.y = ThrowFoodScript.height * (leftFingerPos.y-leftFingerLastPos.y)/Screen.height/(Time.time - frameTime);
					timepassed = startTime = Time.time;
					
					allowed = true;
					
					// Chosen so that v + a*0.3 = 0: a release speed of 3 gives a deceleration of
					// 10 per second squared.
					oppAcceleration = -1*leavingVelocity/0.3f;
				}
		
		}
	}
			
		// LIMIT PLAYER TRANSFORM to Borders
		
		dist = (transform.position.y - Camera.main.transform.position.y);
		// Viewport points projected at depth dist give the visible edges; Clamp below takes
		// upLimitation as its minimum and downLimitation as its maximum.
		leftLimitation = Camera.main.ViewportToWorldPoint(new Vector3(0,0,dist)).x;
		rightLimitation = Camera.main.ViewportToWorldPoint(new Vector3(1,0,dist)).x;
		upLimitation = Camera.main.ViewportToWorldPoint(new Vector3(0,0,dist)).y;
		downLimitation = Camera.main.ViewportToWorldPoint(new Vector3(0,1,dist)).y;
		
		float clampedX = Mathf.Clamp(transform.position.x, leftLimitation, rightLimitation);
		Vector3 positionX = transform.position;
		
		positionX.x = clampedX;
		transform.position = positionX;
		
		float clampedY = Mathf.Clamp(transform.position.y, upLimitation, downLimitation);
		Vector3 positionY = transform.position;
		
		positionY.y = clampedY;
		transform.position = positionY;
}

/// <summary>
/// Moves the player one step per frame with constant deceleration, using t as the time since the
/// previous call. For example, with v=3, a=-10 and t=0.02, it moves 0.06-0.002=0.058 and v becomes
/// 2.8.
/// </summary>
public virtual  void playerSlider(){
	
	if(allowed)
	{
		t = Time.time - timepassed;
		
		timepassed = Time.time;
		
		movex = leavingVelocity.x * t + 0.5f * oppAcceleration.x * Mathf.Pow(t, 2);
		movey = leavingVelocity.y * t + 0.5f * oppAcceleration.y * Mathf.Pow(t, 2);
		
		tVel.x = leavingVelocity.x + oppAcceleration.x * t;
		tVel.y = leavingVelocity.y + oppAcceleration.y * t;
		// A positive product means the new speed still has the same sign as before; zero or a sign
		// flip on either axis ends the whole glide.
		if((leavingVelocity.x * tVel.x) > 0)
			leavingVelocity.x = tVel.x;
		else allowed = false;	
		if((leavingVelocity.y * tVel.y) > 0)
			leavingVelocity.y = tVel.y;
		else allowed = false;
				
		// Applies the same mode scaling and reversal as the drag branches in MovePlayerNew.
		if(!slowMode && !weedMode && !PauseMenuScript2.pause)
			transform.position = transform.position + new Vector3(movex, movey,0);
		else if (slowMode && !weedMode && !PauseMenuScript2.pause)
			transform.position = transform.position + new Vector3(movex/3, movey/3,0);
		else if (!slowMode && weedMode && !PauseMenuScript2.pause)
			transform.position = transform.position - new Vector3(movex, movey,0);
		else if (slowMode && weedMode && !PauseMenuScript2.pause)
			transform.position = transform.position - new Vector3(movex/3, movey/3,0);
	}	
}

public virtual  void Update(){

	// Updating delta score
	if(showDeltaScore && (Time.time - startDeltaTime > 2))
		showDeltaScore = false;
	
	// Updating MagnetMode
	if(MagnetMode &&  (Time.time - MagnetModeTime) > (MagnetModeUp*10))
			MagnetMode = false;
	
	// Updating SpaceMode
	if(SpaceMode && (Time.time - SpaceModeTime) > (SpaceModeUp*10))
	{
		SpaceMode = false;
				
		// The space-mode sound plays on the shared sound handler, so it is stopped when the mode
		// ends.
		PauseMenuScript2.soundsHandler.audio.Stop();
	}			
			
	if(Multiplier > 1 && (Time.time - MultiplierTime) > (MultiplierUp*10))
				Multiplier = 1;
	
	// The flag equal to 5 triggers a single rerun of Start; the increment moves it off 5 so the
	// rerun happens only once.
	if(PauseMenuScript.pref_refreshscripts == 5){
		Start();
		PauseMenuScript.pref_refreshscripts++;
	}
		
	move_Player_keyboard();
	ComboFunction();
	MovePlayerNew();
	playerSlider();
}

/// <summary>
/// Moves the player with the Horizontal and Vertical axes at 20 units per second. slowMode halves
/// the input, weedMode negates it, and both together give minus one half.
/// </summary>
public virtual  void move_Player_keyboard(){
	speed = 20.0f;
	
	horMovement = Input.GetAxis("Horizontal");
	vertMovement = Input.GetAxis("Vertical");
	
	if(slowMode && !weedMode)
	{
		horMovement /= 2;
		vertMovement /= 2;
		
	}else if(!slowMode && weedMode)
	{
		horMovement *= -1;
		vertMovement *= -1;
		
	}else if(slowMode && weedMode)
	{
		horMovement /= -2;
		vertMovement /= -2;
		
	}
	
	if(horMovement != 0)
		transform.Translate(transform.right * horMovement * Time.deltaTime * speed);
	if(vertMovement != 0)
		transform.Translate(transform.up * vertMovement * Time.deltaTime * speed);
}

/// <summary>
/// Keeps sceneTime as the seconds since gameTime and refreshes the shared high score from
/// PlayerPrefs on every physics step.
/// </summary>
public virtual  void FixedUpdate(){
   	
	sceneTime = Time.time - gameTime;
			
	 ThrowFoodScript.highScore = PlayerPrefs.GetInt("highscore");
}

//Setting up precise coroutines
public virtual  IEnumerator eat_animate(){
		
	audio.Stop();
		
	exSpriteAnimation khaulal_sprite_anim = (exSpriteAnimation)GetComponent("exSpriteAnimation");
	
	// Each step runs only if eatStep still matches, so a new catch that resets it changes what a waiting
	// coroutine does next.
	if(eatStep == 1){
		
		audio.Stop();
					
		khaulal_sprite_anim.Play("catch_food");
		
		// Waits for the full length of the current clip before moving to the next stage.
		float time1 = khaulal_sprite_anim.GetCurrentAnimation().length;
		
		audio.PlayOneShot(sound1);
		yield return new WaitForSeconds(time1);
		
		eatStep++;
	}

	if(eatStep == 2){

		audio.Stop();
	
		khaulal_sprite_anim.Play("chew_eat");
		
		audio.PlayOneShot(sound2);
		
		float time2 = khaulal_sprite_anim.GetCurrentAnimation().length;
		yield return new WaitForSeconds(time2);
		
		eatStep++;
	}

	if(eatStep == 3)
	{
		audio.Stop();
		
		audio.PlayOneShot(sound3);

		eatStep++;						
	}
		
	// The yuck stage runs only for a poison hit whose sequence reached stage 4 without being
	// restarted.
	float time3 = 0.0f;
	if(playYuckAnimation && eatStep == 4)
	{
		audio.Stop();

		khaulal_sprite_anim.Play("yuck");
		
		audio.PlayOneShot(sound4);

		time3 = khaulal_sprite_anim.GetCurrentAnimation().length;
		playYuckAnimation = false;
		
		yield return new WaitForSeconds(time3);
		audio.Stop();
	}
}

/// <summary>
/// Written as a coroutine so that a poison hit can wait 1.5 seconds before the save prompt or game
/// over appears.
/// </summary>
public virtual  IEnumerator OnTriggerEnter( Collider otherObject ) {
    	
	if(otherObject.gameObject.tag == "Food"){
		
		// On the first food of a round this sets fval to 1, and the type match right below then
		// raises it to 2; a later change of type leaves fval at 1.
		if(ftype == -1)
		{
			ftype = ((FoodScript)otherObject.gameObject.GetComponent(typeof(FoodScript))).food.type;
			
			fval = 1;
		}
		
		if(ftype == ((FoodScript)otherObject.gameObject.GetComponent(typeof(FoodScript))).food.type)
			fval++;
		else{
			fval = 1;
			
			ftype = ((FoodScript)otherObject.gameObject.GetComponent(typeof(FoodScript))).food.type;
		}
		
		// The first hit always opens a volley; later hits join it only if comboRemTime, computed
		// last frame by ComboFunction, was not yet negative.
		if(comboVolley == 0)
			comboVolley++;
		else if(comboRemTime >= 0)
			comboVolley++;
		
		collisionTime = Time.time;
		
		audio.Stop();
		
		// eatStep is the shared step counter for eat_animate; setting it to 1 restarts the sequence,
		// and an earlier coroutine still waiting reads the same value when it resumes.
		eatStep = 1;
		
		StartCoroutine_Auto(eat_animate());		
	} 
		
	if(otherObject.gameObject.tag == "PoisonFood"){
		
		Debug.Log("number of shield is " + Shield);
		
		audio.Stop();

		playYuckAnimation = true;
		
		eatStep = 1;
		
		StartCoroutine_Auto(eat_animate());
		
		foodleft = 0;
		
		// Without a shield, having no "currency_potion" left ends the game. Outside the tutorial,
		// a potion instead freezes time and shows the save prompt.
		if(Shield <= 0)
		{
			if(com.soomla.unity.StoreInventory.GetItemBalance("currency_potion") <= 0)
				endGame = true;
		
			else if(!ThrowFoodScript.tutorial)
			{
				yield return new WaitForSeconds(1.5f);		
										
				PauseMenuScript2.showSaveMe = true;
				
				PauseMenuScript2.showSaveMeTime = 100;
					
				// The current time scale is saved before it is set to 0, so the prompt can restore
				// it afterwards.
				PauseMenuScript2.savedTimeScale = Time.timeScale;
				
				Time.timeScale = 0;
					
				AudioListener.pause = true;
			}
		}	
		else 
		{
			Shield --;
			
			Debug.Log("shield value now is" + Shield);
		}			
			
		if(endGame && !ThrowFoodScript.tutorial){
				
			// A volley still open at game over is credited if it already has 3 or more hits.
			if(comboVolley >= 3)
					playerScore += comboVolley*Multiplier;
				
			if(playerScore > PlayerPrefs.GetInt("highscore"))
				HSBroken = 1;
			
			achievementgameTime = Time.time - achievementgameTime;
					
			Transform clone = null;
			
			yield return new WaitForSeconds(1.5f);
			
			clone = (Transform)Instantiate(gameOverPrefab,new Vector3(0,0,0),Quaternion.identity);
			
			// Logs an analytics event named "Game Over".
			FlurryAgent.Instance.logEvent("Game Over");
		}	
	}
}

/// <summary>
/// Takes a viewport position and shifts the label 0.1 sideways and 0.2 vertically toward the screen
/// centre. For example, (0.8, 0.7) lands at (0.7, 0.5).
/// </summary>
public virtual  void Points(Vector3 pointPos){

	background.audio.PlayOneShot(comboSound);
	
	//Instantiate the pre fab
	Vector3 position = new Vector3(pointPos.x, pointPos.y, 0);
    
	  	if(position.y > 0.5f && position.x > 0.5f)
		  	position = new Vector3(position.x - 0.1f, position.y - 0.2f, 0);
	  	else if(position.y < 0.5f && position.x > 0.5f)
	  		position = new Vector3(position.x - 0.1f, position.y + 0.2f, 0);
		else if(position.y < 0.5f && position.x < 0.5f)
		    position = new Vector3(position.x + 0.1f, position.y + 0.2f, 0);
		else 
			position = new Vector3(position.x + 0.1f, position.y - 0.2f, 0);
		    
		GUIText clone = (GUIText)Instantiate(pointPrefab, new Vector3(position.x,position.y,0), Quaternion.identity);
}

/// <summary>
/// Computes how much of the combo window is left each frame. Once it runs out, a volley of 3 or
/// more scores volleySize*comboLevel*Multiplier: 4 hits at comboLevel 2 with Multiplier 1 give 8
/// points and raise comboLevel to 3.
/// </summary>
public virtual  void ComboFunction(){   	  	
	
	// setting combo timer
	comboRemTime = comboTimer - (Time.time - collisionTime);
		
	if(comboRemTime <= 0)
	{
		// achievement related
		int volleySize = comboVolley;
			    		
		if(comboVolley >= 3)
		{
			comboVolley = 0;
					
			if(fval >= 3){
				
				if(ftype == 2)
					achievementBurgerCombos++;
					
				bonusSameFood++;
			}
				
			// score for combo
			playerScore += (volleySize)*comboLevel*Multiplier;
			
			deltaScore = (volleySize)*comboLevel*Multiplier;
			
			showDeltaScore = true;
					
			startDeltaTime = Time.time;
					
			PointsScript.pointTime = Time.time;
				
			// The popup shows volleySize*comboLevel, leaving Multiplier out of the number it
			// displays.
			PointsScript.popMsg = volleySize + " Food\nCombo\n+" + volleySize*comboLevel;
			
			Vector3 pointPos = Camera.main.WorldToViewportPoint(player.transform.position);
			        	
			// achievement
			achievementNoCombo++;
			
			// Increase combo Level
			comboLevel++;
				
			// achievement parameters
			if(achievementHighComboLvl < comboLevel)
				achievementHighComboLvl = comboLevel;
			
			comboTaken = true;
					
			Points(pointPos); // updating points
					
		}
		
		// Clears the volley whether it scored or not, so fewer than 3 hits inside the window earn
		// nothing.
		comboVolley = 0;
	}
}

/// <summary>
/// Records the player's current position as initialPlayerPositionRibbon.
/// </summary>
public virtual  void Main(){
	initialPlayerPositionRibbon = transform.position;
}

}
