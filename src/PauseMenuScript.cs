/*
 * Runs the game's menu layer with Unity's immediate-mode GUI: OnGUI draws the page held in
 * currPage and the currency panel, and skips pages while the static pref_guimode is not 0. A click
 * is stored as one pending press: the normal texture goes to sampleButtonTexture, the pressed one
 * is shown, and buttonType, buttonClicked and clickTime are set. Each Update, click_handler counts
 * clickTime down, restores the texture and acts or sets elements_anim2, after which Update slides
 * elements out and changes page. Balances come from the Soomla inventory, settings and objectives
 * from PlayerPrefs, and other scripts steer it through the static pref_ fields.
 */
using UnityEngine;

[System.Serializable]
public class PauseMenuScript : MonoBehaviour
{
	
/// <summary>
/// 0 lets OnGUI draw the menu pages and lets Update run its menu logic; any other value hides them.
/// Slot play and skip set it to 1, Start_reset and pref_gotoscene 1 set it back to 0, and
/// pref_gotoscene 2 sets 1.
/// </summary>
public static int pref_guimode = 0;
/// <summary>
/// When it is 1 at the end of Start_reset, a play press is queued with clickTime 0, so the menu
/// moves on to the slot page without a click; the flag is then cleared.
/// </summary>
public static int pref_startgame = 0;
/// <summary>
/// Polled by Update: at 3 it reruns Start_reset once and steps to 4; at 7 it applies pref_gotoscene
/// and drops back to 0. Update leaves the values in between alone.
/// </summary>
public static int pref_refreshscripts=0;
/// <summary>
/// Read only when pref_refreshscripts reaches 7: 1 shows the menu on the slot page, 2 keeps the
/// menu hidden by setting pref_guimode to 1, and it is cleared to 0 either way.
/// </summary>
public static int pref_gotoscene = 0; 
	
public GUISkin skin;
private float savedTimeScale;
public  GameObject mainCamera;
/// <summary>
/// After screen_init, ratiox is the one scale factor used for both axes; optimumx and optimumy are
/// the design canvas size that every hard-coded coordinate in this class assumes.
/// </summary>
public float ratiox, ratioy, scalex, scaley, optimumx, optimumy;

private float startTime = 0.1f;
public  AudioClip buttonClickSound;
/// <summary>
/// Found by name in Awake and Start_reset; its AudioSource is muted whenever the Music pref reads
/// 1.
/// </summary>
public static GameObject musicHandler;

/// <summary>
/// Set by checkToshowRating and cleared by any of the three rating answers; while true, PauseMenu
/// draws the rating dialog and its hit tests for play, hub, store and the quit answers are skipped.
/// </summary>
public bool showRating = false;

	
	public Material mat;
int tris=0, verts=0;
private object pauseFilter;
private bool showfps=false;
private bool showtris=false;
private bool showvtx=false;
private bool showfpsgraph=false;
public Color lowFPSColor=Color.red;
public Color highFPSColor=Color.green;
public int lowFPS=30;
public int highFPS=50;	
public GameObject start;
public string url="unity.html";
/// <summary>
/// Page drawn by OnGUI and examined by Update. None, set by UnPauseGame, draws no page, and Update
/// turns it back into Main with a slide-in once pref_guimode is 0 again.
/// </summary>
private Page currPage;
public Color statColor=Color.yellow;
	
	int[] fpsarray;
	float fps;
	public string exitMessage;
	
	
// credits page stuff
		

	public Texture[] crediticons;
	//instructions pages stuff
	public string[] instructions;
	public string[] instructions2;

	
		public AsyncOperation loadOp;
		
		public float wait_time;
		
	
	// Flurry specific
	public string FLURRY_API;


	/// <summary>
	/// Cached copies of the inventory balances that ShowCurrencyPanel shows; this class rereads
	/// them after each spend or purchase instead of querying every frame.
	/// </summary>
	public static int coinBalance;
	public static int potionBalance;
	
/// <summary>
/// Vertical pixel offset added to the quit and rating dialogs; it is set to -Screen.height when the
/// quit dialog opens and raised by Screen.height/10 per Update until it is clamped at 0.
/// </summary>
public int quitboxy;
public GameObject player;
public Texture quitboxBGTexture;
public Texture quitboxYesTexture;
public Texture quitboxYesTexture2;
public Texture quitboxNoTexture;
public Texture quitboxNoTexture2;
/// <summary>
/// While true, the main page draws the quit box and its hit tests take the yes and no circles
/// instead of play, hub and store.
/// </summary>
public bool showQuitDailogue;
public Texture ratingBG;
public Texture but1Norm;
public Texture but1Act;
public Texture but2Norm;
public Texture but2Act;
public Texture but3Norm;
public Texture but3Act;

	
public PauseMenuScript2 PMS2;

	
public GUIStyle buttonStyle;
public GUIStyle fontStyle1;
public GUIStyle fontStyle2;
public GUIStyle fontStyle3;
public GUIStyle fontStyle4;
public GUIStyle fontStyle;
public GUIStyle exitStyle;
public GUIStyle font4Style;
public GUIStyle font5Style;
public Texture currencyPanel;
public Texture coinTexture;
public Texture potionTexture;
public GUIStyle font8Style;
public Texture coinsTexture;
public Texture potionsTexture;
public Texture coinsMsg;
public Texture potionsMsg;
public Texture yesTextureNormal;
public Texture yesTextureActive;
public Texture noTextureNormal;
public Texture noTextureActive;
public GUIStyle centerAlignStyle;
/// <summary>
/// True while the store is shown as an overlay opened from the shortage popup; ShowStorePopUp then
/// calls ShowStore2 in any pref_guimode, and the store's close button clears this flag instead of
/// changing page.
/// </summary>
public static bool isGoToStorePopUp = false;
/// <summary>
/// Set when a spin, spin-again or upgrade finds too few coins; together with
/// PauseMenuScript2.isNotEnoughPotions it opens the shortage popup and holds back click_handler's
/// actions and the slot actions in Update.
/// </summary>
public bool isCoinsNotEnough = false;
//inital page
public Texture backgroundPlainTexture;
public Texture exitButtonTexture,exitButtonTexture2;
public Texture helpButtonTexture,helpButtonTexture2;
public Texture comingsoonBGTexture;
public Texture storeButtonTexture,storeButtonTexture2;
public Texture hubButtonTexture,hubButtonTexture2;
public Texture musicButtonTexture,musicButtonTexture2,musicButtonTexture3;
public Texture soundsButtonTexture,soundsButtonTexture2,soundsButtonTexture3;
public Texture playButtonTexture,playButtonTexture2;
public Texture backgroundTexture;
// back button
public Texture backButtonTexture,backButtonTexture2;
//credits page
public Texture helpBGTexture;
public Texture creditBGTexture;
//FB gift screen
public Texture giftScreenButton,giftScreenButton2;
//instructions
public Vector2 localClick = new Vector2();
public Vector2 circle_center = new Vector2();
public float radius;
public int playable;
public GUISkin helpSkin;
public GUISkin helpSkin2;
public GUISkin helpSkin3;
public GUISkin helpSkin4;
//Textures to be loaded
public Texture sampleButtonTexture;
/// <summary>
/// 1 while a press is waiting in click_handler; each branch that handles a press sets it back to 0.
/// </summary>
public int buttonClicked=0;
/// <summary>
/// Higher codes come from the press helpers: 4 back, 5 exit, 6 music, 7 sound, 8 to 11 hub items,
/// 12 tutorial, 13 and 14 objective views, 15 and 16 quit answers, 17 to 19 rating answers, 21 gift
/// page, 22 login, 23 to 25 gift page buttons, 26 to 30 slot buttons, 31 request, 32 and 33
/// shortage popup answers, and 1000 for a popup answer already handled.
/// </summary>
public int buttonType=0; // 0 is play, 1 is hub, 2 is help, 3 is store
//FB gift
public Texture giftNotificationTexture;
/// <summary>
/// Updates left before click_handler acts on the pending press; most helpers use 3, so the pressed
/// texture shows until the third Update after the press, while button_store and a queued start use
/// 0 to act on the next one.
/// </summary>
public int clickTime;
//FB Share
public Texture shareBut;
public Texture shareButAct;

/// <summary>
/// Animated positions of the main-page elements in design units; PauseMenu sets their off-screen
/// starts and Update moves them in or out one step per frame.
/// </summary>
public int exitx,playx,playy,huby,hubx,storey,storex,musicy,soundy;

/// <summary>
/// elements_anim asks the next draw of the page to put its elements off screen so they slide in;
/// elements_anim2 asks Update to slide them out and then change page, or, on the gift and slot
/// pages, just to run the pending action.
/// </summary>
public bool elements_anim=false, elements_anim2=false;
public int len;
public float radius2;
public Texture cupsPlateTexture;
public Texture facebookButtonNormal;
public Texture facebookButtonActive;
public Texture fbLoginButton;
/// <summary>
/// Selected tab for ShowToolbar; it indexes toolbarStrings, so case 0 is Audio, 1 Graphics, 2 Stats
/// and 3 System.
/// </summary>
private int toolbarInt=0;
private string[] toolbarStrings = new string[]
{"Audio", "Graphics", "Stats", "System"};

public Texture hubPlateTexture;
public Texture objectivesTexture;
public Texture objectivesTexture2;
public Texture leaderboardTexture;
public Texture leaderboardTexture2;
public Texture helpTexture;
public Texture helpTexture2;
public Texture creditsTexture;
public Texture creditsTexture2;
public int backx;
/// <summary>
/// Animated x positions of the hub items in design units; ShowHub puts them one screen width left
/// of their resting x and Update brings them in.
/// </summary>
public int objectivex;
public int objectivey;
public int creditsx;
public int creditsy;
public int helpx;
public int helpy;
public int leaderboardx;
public int leaderboardy;
/// <summary>
/// Calls left for popUpAlert's message; each coin shortage on the slot page resets it to
/// fixedPopUpFrames.
/// </summary>
public int popUpFrames = 0;
public bool isPopUp = false;
public int fixedPopUpFrames = 50;
public GUIStyle popUpAlertStyle;


public Texture slotScreenBG;
public Texture optionTrayTexture;
public Texture spinTextureNormal;
public Texture spinTextureActive;
public Texture skipTextureNormal;
public Texture skipTextureActive;
public Texture spinAgainNormal;
public Texture spinAgainActive;
public Texture magnetIcon;
public Texture shieldIcon;
public Texture spaceModeIcon;
public Texture multiplierIcon;
public Texture upgradeButtonActive;
public Texture upgradeButtonNormal;
public Texture playButtonNormal;
public Texture playButtonActive;
/// <summary>
/// Distance each reel has travelled in the current spin, reset to zeros per spin; Spin compares it
/// with the thresholds in n to choose the step size.
/// </summary>
public int[] modSlotImageY = new int[3];
/// <summary>
/// Current scroll of each reel in design units; ShowSlotScreen wraps 640 back to 0, and an offset
/// of k*160 puts icon k in the window.
/// </summary>
public int[] slotImageY = new int[3];
/// <summary>
/// Target icon per reel, 0 to 3 from Random.Range(0,4); it picks both the power SlotUpgrade raises
/// and the stopping offset slotStopY*160.
/// </summary>
public int[] slotStopY = new int[3];
/// <summary>
/// Whether each reel still offers its paid upgrade after a spin; every spin sets all three true and
/// an upgrade clears its own reel.
/// </summary>
public bool[] upgradeSlot = new bool[3];
/// <summary>
/// Per-reel travel thresholds filled by Start_reset: Spin moves reel i 10 per frame until its
/// travel reaches n[i,0], 5 per frame until n[i,2], then 2 per frame until it lands on its stop;
/// later reels have larger values, so they stop later.
/// </summary>
public int[,] n = new int[3,3];
public bool moveSlot = false;
/// <summary>
/// isSpin makes ShowSlotScreen call Spin for each reel every frame; spinFinished and spinAgainMode
/// turn true when a reel reaches its stop, and spinAgainMode swaps skip and spin for spin again,
/// play and the per-reel upgrades.
/// </summary>
public bool isSpin=false;
public bool spinFinished=false;
public Texture slot1BG;
public Texture slot2BG;
public Texture slot3BG;
public Texture slot1Overlay;
public Texture slot2Overlay;
public Texture slot3Overlay;
public bool spinMode=false;
public bool spinAgainMode=false;
/// <summary>
/// Coin prices checked against the inventory before each spend; Start_reset restores these values.
/// </summary>
public int spinCost=100;
public int spinAgainCost=50;
public int upgradePowerCost=50;
public GUIStyle font9Style;
public AudioClip spinSound;
public AudioClip spinUpgradeSound;
public AudioClip spinFinishedSound;
 

public Texture giftTrayTexture;
public Texture requestTextureActive;
public Texture requestTextureNormal;
public Texture acceptButtonTextureActive;
public Texture acceptButtonTextureNormal;
public Texture sendButtonTextureActive;
public Texture sendButtonTextureNormal;
public Texture giftIcontexture;
public Texture senderProfilePic;
public Texture closeButtonTextureNormal;
public Texture closeButtonTextureActive;
public Texture buyButtonNornal;
public Texture buyButtonActive;
public Texture navigationRight;
public Texture storePanel;
public GUIStyle font6Style;
public GUIStyle font7Style;
public string longString2="This is a long-ish string";
/// <summary>
/// Store entries drawn by ShowStore2; entry k's buy button purchases currencies[k], so both lists
/// must be in the same order and currencies must be at least as long.
/// </summary>
public IAP[] IAPs;
//Make this file undependent than the StoreAssets file
public System.Collections.Generic.List<com.soomla.unity.VirtualCurrencyPack> currencies = new System.Collections.Generic.List<com.soomla.unity.VirtualCurrencyPack>();
// currently active objectives
public int currObj1,currObj2, currObj3;

// unity script lang array of  finished objectives (integers)
public UnityScript.Lang.Array completedObjList = new UnityScript.Lang.Array();

// current view 0: active objectives , 1: completed objectives
public int currView=0;

public Texture objectivesBGPlateTexture;
	public Texture currObjTexture;
	public Texture currObjTexture2;
	public Texture compObjTexture;
	public Texture compObjTexture2;
	public string objectiveText;
	public string objectiveText2;
	
	
	public Texture challengeTexture;
	public Texture challengeTexture2;
	public Texture challengeBarTexture;
	public Texture challengeBarTexture2;
	/// <summary>
	/// Indices of the three active objectives, loaded from ActiveObjectives1 to 3;
	/// getNoObjCompleted's count matches completedObjList only while the three differ.
	/// </summary>
	public int[] activeObj = new int[3];
	
	


	public GUIStyle font2Style1;
	public GUIStyle font2Style2;
	public GUIStyle font2Style3;
	public GUIStyle font2Style4;
	public GUIStyle font2Style;
	public GUIStyle font3Style;
	
	public Texture arrowTexturePlayer;
	public Texture arrowTextureOther;
	public Texture leaderboardBGTray;
	public Texture listSeparator;
	public string longString="This is a long-ish string. " +
			"I am seriously it is too long. " +
			"You see how much long it is" ;
	/// <summary>
	/// One scroll offset serves the store, the completed-objectives list and the leaderboard; touch
	/// drags on those pages add to it directly.
	/// </summary>
	public Vector2 scrollPosition;
	
	public Texture helpTutorialTexture,helpTutorialTexture2;
	public Texture tutorialOnTexture;
	public Texture tutorialOffTexture;
	public Texture tutorialPlateTexture;
	
	public int iter=0;
	

	
/// <summary>
/// Runs before Start: loads the active objectives, finds Main Camera, MusicHandler and Player by
/// name, and mutes the player's AudioSource when Sounds is 1 and the music's when Music is 1. The
/// audio lines use the lookup results directly, so the named objects must exist in the scene.
/// </summary>
public void Awake()
{
	activeObj[0] = PlayerPrefs.GetInt("ActiveObjectives1");
	activeObj[1] = PlayerPrefs.GetInt("ActiveObjectives2");
	activeObj[2] = PlayerPrefs.GetInt("ActiveObjectives3");
	
	mainCamera = GameObject.Find("Main Camera");
	musicHandler = GameObject.Find("MusicHandler");
	player = GameObject.Find("Player");
		
	 if(PlayerPrefs.GetInt("Sounds")==1)
			player.audio.mute = true;
		else
			player.audio.mute = false;

				
	if(PlayerPrefs.GetInt("Music")==1)
			musicHandler.audio.mute = true;
		else
			musicHandler.audio.mute = false;
}

/// <summary>
/// Shows the rating prompt only when the RatePromptAllowed pref is exactly 1 and more than 604800
/// seconds (7 × 24 × 3600, one week) have passed since lastRatepromptTime. A missing
/// lastRatepromptTime reads as 0, so the difference is then the whole time since the reference
/// instant.
/// </summary>
public void  checkToshowRating()
{
if(PlayerPrefs.GetInt("RatePromptAllowed") == 1)
		{
			// Times are seconds from a fixed UTC instant; the Remind Later branch in click_handler
			// stores times from the same instant, so stored and current values compare.
			System.DateTime epochStart = new System.DateTime(2013, 1, 1, 8, 0, 0, System.DateTimeKind.Utc);
     		float cur_time = (float)(System.DateTime.UtcNow - epochStart).TotalSeconds;
			
			
			// Example: a Remind Later stored at 1,000,000 brings the prompt back once cur_time
			// exceeds 1,604,800.
			if((cur_time - PlayerPrefs.GetFloat("lastRatepromptTime")) > 604800)
			{
				FlurryAgent.Instance.logEvent("Rating Prompt appeared");
				showRating = true;
			}
				else
			{
				Debug.Log("Time from last prompt " + (cur_time - PlayerPrefs.GetFloat("lastRatepromptTime")).ToString());
			}
			Debug.Log("Time.time "  + cur_time.ToString());
			Debug.Log("lastRatepromptTime "  + PlayerPrefs.GetFloat("lastRatepromptTime").ToString());

		}
}
	
/// <summary>
/// Puts the menu back into its opening state; Start calls it once and Update calls it again
/// whenever pref_refreshscripts reaches 3. It resets prices and popup flags, rereads balances and
/// packs, fills the reel thresholds, finds the scene objects, checks the rating prompt, registers
/// objectives, applies first-run objective defaults, mutes by prefs and pauses on the main page.
/// </summary>
public void Start_reset() {
 spinCost=100;
 spinAgainCost=50;
 upgradePowerCost=50;
 isPopUp = false;
 isGoToStorePopUp = false;
 isCoinsNotEnough = false;
 PauseMenuScript2.isNotEnoughPotions = false;
 popUpFrames = 0;
 // Balances go into the static caches here, so ShowCurrencyPanel has current values without
 // querying the inventory each frame.
 coinBalance = com.soomla.unity.StoreInventory.GetItemBalance("currency_coin");
 potionBalance = com.soomla.unity.StoreInventory.GetItemBalance("currency_potion");
 currencies  = com.soomla.unity.StoreInfo.GetVirtualCurrencyPacks();
 Debug.Log("Coin currency balance is: " + coinBalance);
 Debug.Log("potion currency balance is: " + potionBalance);
 spinAgainMode=false;
 isSpin=false;
 spinFinished=false;
 modSlotImageY = new int[3];
 // With 160 as the icon pitch, reel 0 runs fast until 1280 and slow until 2240, reel 1 until 2560
 // and 3520, reel 2 until 3840 and 4800; every threshold is a whole number of icons, so each phase
 // ends on an icon boundary.
 int base_height = 160;
 n[0,0] = 8*base_height; n[0,1] = 12*base_height; n[0,2] = 14*base_height;
 n[1,0] = 16*base_height; n[1,1] = 20*base_height; n[1,2] = 22*base_height;
 n[2,0] = 24*base_height; n[2,1] = 28*base_height; n[2,2] = 30*base_height;
	
	
	    // The lookups are repeated so a rerun through pref_refreshscripts uses the objects present
	    // at that time.
	    mainCamera = GameObject.Find("Main Camera");
	    musicHandler = GameObject.Find("MusicHandler");
	    player = GameObject.Find("Player");
		
		// Cleared first, so a rerun shows the prompt only if checkToshowRating finds it due again.
		showRating = false;
	
	checkToshowRating();
		
	Debug.Log("Time" ); 
		
  	    elements_anim = true;
	  	elements_anim2 = false;
		pref_guimode=0;
		// Fills the objective tables that ObjectiveName, ObjectiveDesc and ObjectivePercent read
		// by index.
		ObjectiveInitializer();
		// A stored 0 for the second active objective marks a first run: the active objectives
		// become 0, 1 and 2 (the first keeps its default 0), 20 potions are granted and GemTute is
		// set to 6. The grant happens only while that pref still reads 0.
		if (PlayerPrefs.GetInt("ActiveObjectives2") == 0)
		{
			PlayerPrefs.SetInt("ActiveObjectives2",1);
			
			
			com.soomla.unity.StoreInventory.GiveItem("currency_potion", 20);

			potionBalance = com.soomla.unity.StoreInventory.GetItemBalance("currency_potion");
		
			PlayerPrefs.SetInt("GemTute", 6);
		}
		// The third active objective defaults to 2 when unset.
		if (PlayerPrefs.GetInt("ActiveObjectives3") == 0)
			PlayerPrefs.SetInt("ActiveObjectives3",2);
			
			// set_obj_var reloads activeObj, so the first-run defaults above and the objectives a
			// run has changed are read.
			set_obj_var();
			
		 if(PlayerPrefs.GetInt("Music")==0)
			musicHandler.audio.mute = false;
		else
			musicHandler.audio.mute = true;
		
		
		 if(PlayerPrefs.GetInt("Sounds")==0)
			player.audio.mute = false;
		else
			player.audio.mute = true;
		
		

		// PauseGame then sets timeScale to 0, so game time stays frozen while the menu shows.
		Time.timeScale = 1;
		PauseGame();
		// A queued start: the play press is faked with clickTime 0, so the first Update runs
		// click_handler's play branch and the main-page slide-out leads on to the slot page.
		if (pref_startgame==1)
		{
			 sampleButtonTexture = playButtonTexture;
			 playButtonTexture = playButtonTexture2;
			 buttonClicked = 1;
			 buttonType = 0;
			 clickTime = 0;
			pref_startgame=0;
		}
}
		
	/// <summary>
	/// Clears the shortage flags, initializes the Soomla store controller with its asset
	/// description, starts the analytics session and logs the app-open event, then runs
	/// Start_reset. Store initialization comes before Start_reset, which reads balances and
	/// currency packs.
	/// </summary>
	public void Start() {
		
		PauseMenuScript2.isNotEnoughPotions = false;
		isGoToStorePopUp = false;
		isCoinsNotEnough = false;

	// When the scene is being loaded, initialise store
			com.soomla.unity.StoreController.Initialize(new com.soomla.unity.example.HHAssets());
		
		// The session started here is ended by OnApplicationQuit.
		FlurryAgent.Instance.setContinueSessionMillis( 40000 );
		FLURRY_API = "YOUR_FLURRY_API_KEY";
		FLURRY_API = "x";
		FlurryAgent.Instance.onStartSession( FLURRY_API );
		FlurryAgent.Instance.logEvent( "Application is opened" );
		FlurryAgent.Instance.onPageView();

		
		Start_reset();
	}
	
	
	
	
	/// <summary>
	/// Freezes game time with timeScale 0 and shows the main page with a fresh slide-in. Audio is
	/// left alone here; UnPauseGame is the method that sets AudioListener.pause to false.
	/// </summary>
	public void  PauseGame()
	{
		//stop the time
		Time.timeScale = 0;
		currPage = Page.Main;
		
		elements_anim = true;
	}
		
	/// <summary>
	/// Runs the menu's per-frame logic in a fixed order: the pref_refreshscripts protocol, then,
	/// while pref_guimode is 0, mute sync, Escape, click_handler, the main-page and hub animations
	/// with their page changes, and the gift and slot actions; the popup answers come last in every
	/// mode. click_handler runs before the animation code, so an elements_anim2 it sets is acted on
	/// in the same frame.
	/// </summary>
	public void  Update()
	{	
	// Start_reset runs once and the counter moves on to 4, so later frames do not repeat it.
	if(pref_refreshscripts==3)
	{
		Start_reset();
		
		pref_refreshscripts ++;
	}
	
		
		
	if(pref_refreshscripts==7)
	{
		pref_refreshscripts=0;
		
		// if scene change 
		if(pref_gotoscene == 1)//goto main menu slot
		{
			
			pref_guimode = 0;
			currPage = Page.Slot;
		}
		if(pref_gotoscene == 2)//go to in-game store
		{
			
			pref_guimode=1;
		}
		pref_gotoscene = 0;
	}
		
		
		if(pref_guimode==0)
		{
			
			// None comes from UnPauseGame; once the menu is shown again, the main page comes back
			// with a slide-in.
			if(currPage == Page.None)
			{
				currPage=Page.Main;
				elements_anim=true;
			}
			
			// Mute state is reapplied from the prefs every frame, so any change to these prefs
			// takes effect on the next frame; 1 means muted for both Sounds and Music.
			if(PlayerPrefs.GetInt("Sounds")==1)
			player.audio.mute = true;
		else
			player.audio.mute = false;

				
		if(PlayerPrefs.GetInt("Music")==1)
			musicHandler.audio.mute = true;
		else
			musicHandler.audio.mute = false;
			
			
			// Escape steps back one level: hub sub-pages go to the hub, the hub, gift and slot
			// pages go to the main page, the store also calls StoreController.StoreClosing to pair
			// the StoreOpening made on entry, and on the main page it toggles the quit dialog.
			if(Input.GetKeyDown(KeyCode.Escape))
			{
				player.audio.PlayOneShot(buttonClickSound);

				if(currPage == Page.Credits || currPage == Page.Helpscreen || currPage == Page.Leaderboard || currPage == Page.Objectives)
				{
					elements_anim=true;
					currPage=Page.Hub;
				}
				else if(currPage == Page.Hub || currPage == Page.FBGiftScreen || currPage == Page.Slot)
				{
				currPage = Page.Main;
				elements_anim=true;
				}
				else if(currPage == Page.Store)
				{
					com.soomla.unity.StoreController.StoreClosing();
					currPage = Page.Main;
					elements_anim=true;
				}
				else if(currPage ==Page.Main)
				{
					if(showQuitDailogue)
					{
						FlurryAgent.Instance.logEvent( "Quit Prompt No" );
						showQuitDailogue=false;
					}
					else
					{
						FlurryAgent.Instance.logEvent( "Pressed Main menu Quit button" );
						showQuitDailogue = true;
						// The quit box starts one screen height above its place and Update lowers
						// it.
						quitboxy = -Screen.height;
					}
				}
			}
			
			click_handler();
			
			if(currPage == Page.Main)
			{
				
			// The quit box drops a tenth of the screen height per frame: on an 800-pixel screen it
			// starts at -800, moves 80 per frame and rests at 0 after 10 frames.
			if(showQuitDailogue)
			{
				if(quitboxy < 0)
					quitboxy +=Screen.height/10;
				else
					quitboxy=0;
			}
			
				
		// Main-page slide-out: exitx moves 50 per frame from 0, so it reaches -250 after five
		// frames, and the other elements move a fifth of their way off screen each frame; play,
		// for example, goes from x 350 to -350 in five steps of 140. On the next frame the pending
		// buttonType picks what follows.
		if(elements_anim2 && currPage == Page.Main)
		{
		if(exitx>-250)
		{
			exitx-=50;
			musicy-=50;
			soundy-=50;
			
			playx-=140;
			playy+=((Screen.height-220)/5);

			hubx+=((Screen.width+150-668)/5);
			huby+=((Screen.height+150-243)/5);

			
			storey+=((Screen.height+300-435)/5);
			
		}
		else
		{
			elements_anim2=false;
			if(buttonType == 1)
			{
			elements_anim=true;
			currPage = Page.Hub;
			}
			else if(buttonType == 3)
			{
			Debug.Log("Store");
			com.soomla.unity.StoreController.StoreOpening();
			currPage = Page.Store;
			}
			else if(buttonType == 0)
			{
				// For play, elements_anim2 is set again and the page becomes Slot, so the slot
				// branch later in this same Update clears it; code 0 matches none of that branch's
				// actions.
				elements_anim2=true;
				currPage = Page.Slot;
			}
			else if(buttonType == 21)
			{
				currPage = Page.FBGiftScreen;
			}
			else if(buttonType == 22 && !FB.IsLoggedIn)
			{
				Debug.Log("FB Login tried");
				FBModules.Login();
			}
		}
		}
		else
		{
			// Main-page slide-in at half the slide-out speed: each element moves a tenth of its
			// way per frame and is clamped at its resting spot (exit 0, music and sound y 20, play
			// 350,220, hub 668,243, store y 435). Example: play starts at x -350 and gains 70 per
			// frame, reaching 350 after ten frames.
			if(exitx<0)
			exitx+=25;
			else 
			exitx=0;
			
			if(musicy < 20)
				musicy+=25;
			else musicy = 20;
			
			if(soundy < 20)
				soundy +=25;
			else soundy =20;
			
			if(playx<350 && playy >220)
			{
				playx+=70;
				playy-=((Screen.height-220)/10);
			}
			else
			{
				playx=350;
				playy=220;
			}
			
			if(hubx >668 && huby > 243)
			{
				hubx-=((Screen.width+150-668)/10);
				huby-=((Screen.height+150-243)/10);
			}
			else
			{
				hubx = 668;
				huby = 243;
			}
			
			
			if(storey >435)
				storey-=((Screen.height+300-435)/10);
			else 
				storey = 435;
		}
		
		}
			
		// Hub animation: with elements_anim2 the four items move right by a fifth of (screen width
		// − 225, or − 295 on large screens) per frame until objectivex reaches the screen width,
		// then buttonType picks the page: 4 main, 8 objectives, 9 leaderboard, 10 help, 11
		// credits. Otherwise the items slide in by a tenth of the screen width per frame.
		if(currPage == Page.Hub)
		{
		if(elements_anim2)
		{
		// Screens narrower than 1150 or shorter than 600 use the smaller hub layout with its own
		// resting x values; ShowHub applies the same test, so start and resting positions belong
		// to one layout.
		if(Screen.width < 1150 || Screen.height < 600) 
		{

	if( objectivex < Screen.width)
		{
		objectivex+=((Screen.width-225)/5);
		creditsx+=((Screen.width-225)/5);
		leaderboardx+=((Screen.width-225)/5);
		helpx+=((Screen.width-225)/5);
		}
		else
		{
		elements_anim2=false;
		
		if(buttonType == 4)
		{
			currPage = Page.Main;
			elements_anim=true;
		}
		else if(buttonType == 8)
			currPage = Page.Objectives;
		else if(buttonType == 9)
		{
			currPage = Page.Leaderboard;}
		else if(buttonType == 10)
			currPage = Page.Helpscreen;
		else if(buttonType == 11)
			currPage = Page.Credits;
			
		}
		}
		else
		{
			if( objectivex < Screen.width)
		{
		objectivex+=((Screen.width-295)/5);
		creditsx+=((Screen.width-295)/5);
		leaderboardx+=((Screen.width-295)/5);
		helpx+=((Screen.width-295)/5);
		}
		else
		{
		elements_anim2=false;
		
		
		if(buttonType == 4)
		{
			currPage = Page.Main;
			elements_anim=true;
		}
		else if(buttonType == 8)
			currPage = Page.Objectives;
		else if(buttonType == 9)
		{
			currPage = Page.Leaderboard;}
		else if(buttonType == 10)
			currPage = Page.Helpscreen;
		else if(buttonType == 11)
			currPage = Page.Credits;
		}
		}
		}
		else
		{
			// Example on a 1000-wide screen: ShowHub starts objectivex at -1000 + 225 = -775, each
			// frame adds 100, and after ten frames it sits at 225, where the next frame clamps it.
			if(Screen.width < 1150 || Screen.height < 600) 
		{
			if(objectivex<225)
			objectivex+=Screen.width/10;
			else objectivex = 225;
			
			if(leaderboardx<255)
			leaderboardx+=Screen.width/10;
			else leaderboardx = 255;

			if(creditsx<700)
			creditsx+=Screen.width/10;
			else creditsx = 700;
			
			if(helpx<745)
			helpx+=Screen.width/10;
			else helpx = 745;
		}
		else
		{
			if(objectivex<295)
			objectivex+=Screen.width/10;
			else objectivex = 295;
			
			if(leaderboardx<315)
			leaderboardx+=Screen.width/10;
			else leaderboardx = 315;

			if(creditsx<700)
			creditsx+=Screen.width/10;
			else creditsx = 700;
			
			if(helpx<745)
			helpx+=Screen.width/10;
			else helpx = 745;
		}
		}
		}
		
		// The gift page has no slide: elements_anim2 is cleared at once and the pending code runs.
		// Close (25) returns to the main page, accept (23) sends back to the ids in
		// FBModules.lifeFriendsIDString and then calls AcceptLifeRequests, send (24) sends to
		// FBModules.askLifeFriendsIDString and deletes those asks, and request (31) calls
		// FBModules.AskLifeRequest.
		if(currPage == Page.FBGiftScreen)
		{
			if(elements_anim2)
			{
				elements_anim2 = false;
				if(buttonType == 25)
					currPage = Page.Main;
				else if(buttonType == 23) //accept
				{
					FBModules.SendLifeBack(FBModules.lifeFriendsIDString);
					FBModules.AcceptLifeRequests();
				}
					
				else if(buttonType == 24) //send
				{
					FBModules.SendLifeBack(FBModules.askLifeFriendsIDString);
					FBModules.DeleteAskLifeRequests();
				}
				else if(buttonType == 31) //Life Request
					FBModules.AskLifeRequest();
		
			}	
		}
		
		else if(currPage == Page.Slot && !isCoinsNotEnough && !(PauseMenuScript2.isNotEnoughPotions) && !isGoToStorePopUp)
		{
				// Slot actions run only while no shortage or store popup is open; until then
				// elements_anim2 stays set and the action waits.
				if(elements_anim2)
			{
				elements_anim2 = false;
				// Play (26) and skip (27) do the same thing: hide the menu with pref_guimode 1,
				// restore time and audio through UnPauseGame, and hand over to PauseMenuScript2
				// with its pause and save-me flags cleared.
				if(buttonType == 26)
				{
				pref_guimode=1;
				UnPauseGame();
				buttonClicked = 0;
				PauseMenuScript2.todo_start();
				PauseMenuScript2.pause = false;
				PauseMenuScript2.showSaveMe = false;
				}
				else if(buttonType == 27)
				{
					Debug.Log("Button Type 27");
				pref_guimode=1;
				UnPauseGame();
				buttonClicked = 0;
				PauseMenuScript2.todo_start();
				PauseMenuScript2.pause = false;
				PauseMenuScript2.showSaveMe = false;
				}
				else if(buttonType == 28) //spin
				{	
					// Spin (28) and spin again (29) share one routine: reset PlayerScript, offer
					// every reel's upgrade again, draw three stops with Random.Range(0,4), which
					// yields 0 to 3, apply each stop's power at once through SlotUpgrade, and
					// start the animation. The coins were taken in ShowSlotScreen when the button
					// was pressed.
					PlayerScript.Reset();
					upgradeSlot[0]=true;
					upgradeSlot[1]=true;
					upgradeSlot[2]=true;
					spinFinished=false;
					// A fresh travel array restarts every reel's thresholds for this spin.
					modSlotImageY = new int[3];
				
			
				slotStopY[0] = Random.Range(0,4);
				slotStopY[1] = Random.Range(0,4);
				slotStopY[2] = Random.Range(0,4);
							
				for(var i=0;i<3; i=i+1)
					SlotUpgrade(i);
				
					
				isSpin=true;
				}
				else if(buttonType == 29) //spin again
				{
				
					PlayerScript.Reset();
					upgradeSlot[0]=true;
					upgradeSlot[1]=true;
					upgradeSlot[2]=true;
					spinFinished=false;
					modSlotImageY = new int[3];
					
					slotStopY[0] = Random.Range(0,4);
					slotStopY[1] = Random.Range(0,4);
					slotStopY[2] = Random.Range(0,4);
				
					for(var j=0;j<3; j=j+1)
					SlotUpgrade(j);
					
				isSpin=true;
				}
				else if(buttonType == 30) //upgrade
				{
					
				}
			}	
		}
		}
		
		// The store popup answers act here at once and put the normal texture back. Setting
		// buttonType to 1000 afterwards, a value no branch uses, keeps them from running again on
		// the next frame, so click_handler's own branches for them are not reached.
		if(buttonType == 32) // yes go to store
		{
			Debug.Log("Button type 32");
			com.soomla.unity.StoreController.StoreOpening();
			isGoToStorePopUp = true;
			PauseMenuScript2.isNotEnoughPotions = false;
			isCoinsNotEnough = false;
			yesTextureNormal = sampleButtonTexture;
			buttonClicked = 0;
			buttonType = 1000;
		}
		if(buttonType==33) // No, go back to previous screen
		{
			Debug.Log("Button Type 33");
			PauseMenuScript2.isNotEnoughPotions = false;
			isCoinsNotEnough = false;
			isGoToStorePopUp = false;
			noTextureNormal = sampleButtonTexture;
			buttonClicked = 0;
			buttonType = 1000;
		}
	}
	
	
	/// <summary>
	/// Raises the power that reel i's stop stands for by one level: 0 magnet, 1 shield, 2
	/// multiplier, 3 space mode, the same order as the icons on the reels, so the icon a reel stops
	/// on is the power raised. Any other stop value changes nothing.
	/// </summary>
	public void SlotUpgrade(int i) //upgradeslot
	{
		if(slotStopY[i] == 0) { 
						PlayerScript.MagnetModeUp +=1;
						Debug.Log("Magnet mode up to " + PlayerScript.MagnetModeUp);
					}
		else if(slotStopY[i] == 1) { 
						PlayerScript.ShieldUp +=1;
						Debug.Log("Shield mode up to " + PlayerScript.ShieldUp);
					}
		else if(slotStopY[i] == 2) { 
						PlayerScript.MultiplierUp +=1;
						Debug.Log("Multilier mode up to " + PlayerScript.MultiplierUp);
					}
		else if(slotStopY[i] == 3) { 
						PlayerScript.SpaceModeUp +=1;
						Debug.Log("Space mode up to " + PlayerScript.SpaceModeUp);
					}
	}
	
    /// <summary>
    /// Draws the quit box and its yes and no images at design coordinates shifted down by quitboxy
    /// pixels; these are plain images, and PauseMenu's circle tests handle the clicks on them.
    /// </summary>
    public void quit_dailogue()
	{
		screen_init();
		
		GUI.DrawTexture(new Rect(275*ratiox,280*ratiox+quitboxy,704*ratiox,298*ratiox), quitboxBGTexture,ScaleMode.StretchToFill,true,0);
		
		GUI.DrawTexture(new Rect(405*ratiox,420*ratiox+quitboxy,186*ratiox,99*ratiox), quitboxYesTexture,ScaleMode.StretchToFill,true,0);
		GUI.DrawTexture(new Rect(645*ratiox,420*ratiox+quitboxy,181*ratiox,99*ratiox), quitboxNoTexture,ScaleMode.StretchToFill,true,0);
	}
	
	
	
	/// <summary>
	/// Draws the rating panel and its three choice images, also shifted by quitboxy; clicks are
	/// found by PauseMenu's rectangle tests over x 430 to 810 and the y bands 315 to 375, 410 to
	/// 475 and 510 to 575.
	/// </summary>
	public void rating_dialogue()
	{
		screen_init();
		
		GUI.DrawTexture(new Rect(165*ratiox,20*ratiox+quitboxy,918*ratiox,770*ratiox), ratingBG,ScaleMode.StretchToFill,true,0);
		
		GUI.DrawTexture(new Rect(420*ratiox,300*ratiox+quitboxy,389*ratiox,94*ratiox), but1Norm,ScaleMode.StretchToFill,true,0);
		GUI.DrawTexture(new Rect(420*ratiox,400*ratiox+quitboxy,389*ratiox,94*ratiox), but2Norm,ScaleMode.StretchToFill,true,0);
		GUI.DrawTexture(new Rect(420*ratiox,500*ratiox+quitboxy,394*ratiox,94*ratiox), but3Norm,ScaleMode.StretchToFill,true,0);
	}
	
	/// <summary>
	/// Completes the pending press once clickTime reaches 0: restores the saved normal texture into
	/// the field that was swapped, clears buttonClicked, and either acts at once or sets
	/// elements_anim2 for Update to finish. One press is held at a time, since sampleButtonTexture,
	/// buttonType and clickTime are single fields. If a popup is open when the count ends, codes
	/// below 32 wait with buttonClicked still 1 and run on the first frame after the popup flags
	/// clear.
	/// </summary>
	public void click_handler()
	{
		// Example: a press with clickTime 3 counts down to 2 and 1 on the next two Updates, and on
		// the third it reaches 0 and is handled in that same call.
		if(buttonClicked == 1 && clickTime!=0)
		{
			clickTime--;
		}
		
		if(buttonClicked == 1 && clickTime == 0 )
		{
			if(( !isGoToStorePopUp && !isCoinsNotEnough && !PauseMenuScript2.isNotEnoughPotions))
			{
				if(buttonType==0)
				{
					// The slide-out that elements_anim2 starts leads on to the slot page through
					// Update.
					playButtonTexture = sampleButtonTexture;
					buttonClicked = 0;
					elements_anim2 = true;
				}
				if(buttonType==1)
				{
					hubButtonTexture = sampleButtonTexture;
					buttonClicked = 0;
					elements_anim2=true;
				}
				if(buttonType==2)
				{
					helpButtonTexture = sampleButtonTexture;
					currPage = Page.Instructions;
					buttonClicked = 0;
				}
				if(buttonType == 3)
				{
				FlurryAgent.Instance.logEvent( "Main Menu Store Button" );
					storeButtonTexture = sampleButtonTexture;
					elements_anim2=true;
					buttonClicked = 0;
				}
				// back button texture change
				if(buttonType == 4)
				{	
					// Back depends on the page: hub sub-pages return to the hub at once, the store
					// calls StoreClosing and returns to the main page, the slot page returns to
					// the main page, and any other page sets elements_anim2, which on the hub ends
					// on the main page after the slide-out.
					backButtonTexture = sampleButtonTexture;
					
					if(currPage == Page.Credits || currPage == Page.Helpscreen || currPage == Page.Leaderboard || currPage == Page.Objectives)
					{
						elements_anim = true;
						currPage=Page.Hub;
					}
					else if(currPage == Page.Store)
					{
						com.soomla.unity.StoreController.StoreClosing();
						currPage = Page.Main;
						elements_anim=true;
					}
					else if(currPage == Page.Slot)
					{
						currPage = Page.Main;
						elements_anim=true;
					}
					else
					{
					elements_anim2 = true;
					}
					buttonClicked = 0;
				}	
				if(buttonType == 5)
				{	
					exitButtonTexture = sampleButtonTexture;
					buttonClicked = 0;
					// The exit press toggles the quit dialog, starting it one screen height above
					// its place when it opens.
					if(!showQuitDailogue)
					{
						FlurryAgent.Instance.logEvent( "Pressed Main menu Quit button" );
						showQuitDailogue = true;
						quitboxy = -Screen.height;
					}
					else
					{
						FlurryAgent.Instance.logEvent( "Quit Prompt No" );
						showQuitDailogue = false;
					}
				}
				if(buttonType == 6) // only during main menu and exiting menu
				{	
					// The music and sound toggles flip their pref between 0 and 1 together with
					// the matching mute; the pref decides the state, since Update reapplies it
					// every frame.
					if(PlayerPrefs.GetInt("Music")==0)
					{
						musicButtonTexture3 = sampleButtonTexture;
						buttonClicked = 0;
						musicHandler.audio.mute = true;
						PlayerPrefs.SetInt("Music",1);
					}
					else
					{
						musicButtonTexture = sampleButtonTexture;
						buttonClicked = 0;
						musicHandler.audio.mute = false;	
						PlayerPrefs.SetInt("Music",0);
					}
					
				}
				if(buttonType == 7)// only during main menu and exiting menu
				{	
					if(PlayerPrefs.GetInt("Sounds")==0)
					{
						soundsButtonTexture3 = sampleButtonTexture;
						buttonClicked = 0;
						player.audio.mute = true;
						PlayerPrefs.SetInt("Sounds",1);
					}
					else
					{
						soundsButtonTexture = sampleButtonTexture;
						buttonClicked = 0;
						player.audio.mute = false;	
						PlayerPrefs.SetInt("Sounds",0);
					}
					
				}
				if(buttonType == 8)
				{
					FlurryAgent.Instance.logEvent( "Hub Menu Objectives Button" );
					objectivesTexture = sampleButtonTexture;
					buttonClicked = 0;
					elements_anim2=true;
				}
				if(buttonType == 9)
				{
					leaderboardTexture = sampleButtonTexture;
					buttonClicked = 0;
					elements_anim2=true;
				}
				if(buttonType == 10)
				{
					FlurryAgent.Instance.logEvent( "Hub Menu Help Button" );
					helpTexture = sampleButtonTexture;
					buttonClicked = 0;
					elements_anim2=true;
				}
				if(buttonType == 11)
				{
					FlurryAgent.Instance.logEvent( "Hub Menu Credits Button" );
					creditsTexture = sampleButtonTexture;
					buttonClicked = 0;
					elements_anim2=true;
				}
				
				if(buttonType==12)
				{
					helpTutorialTexture = sampleButtonTexture;
					buttonClicked = 0;
					// Flips the tutorial pref: 1 becomes 0 and any other value becomes 1;
					// ShowInstructions shows the on image while it reads 0.
					if(PlayerPrefs.GetInt("tutorial") == 1)
						PlayerPrefs.SetInt("tutorial",0);
					else
						PlayerPrefs.SetInt("tutorial",1);
				}
				
				
				if(buttonType == 13)
				{
					currObjTexture = sampleButtonTexture;
					buttonClicked = 0;
					// currView 0 shows the active objectives, 1 the completed list.
					currView = 0;
				}
				
				if(buttonType == 14)
				{
					compObjTexture = sampleButtonTexture;
					buttonClicked = 0;
					currView = 1;
				}
				if(buttonType == 15)
				{
				FlurryAgent.Instance.logEvent( "Quit Prompt Yes" );
					quitboxYesTexture = sampleButtonTexture;
					buttonClicked = 0;
					
			Quit();
				}
				
				if(buttonType == 16)
				{
					FlurryAgent.Instance.logEvent( "Quit Prompt No" );
					quitboxNoTexture = sampleButtonTexture;
					buttonClicked = 0;
					showQuitDailogue = false;
				}
				
				if(buttonType == 17)
				{
				FlurryAgent.Instance.logEvent( "Clicked Rate Now on rating Prompt" );
					but1Norm = sampleButtonTexture;
					buttonClicked = 0;
					
					showRating = false;
					Application.OpenURL("market://details?id=com.ZenlaVel.HungryHamster");
					// Rate Now and No Thanks both set RatePromptAllowed to 2, a value
					// checkToshowRating does not accept, so it no longer shows the prompt; Remind
					// Later below stores the current time so the prompt returns after a week.
					PlayerPrefs.SetInt("RatePromptAllowed", 2);
				}
				if(buttonType == 18)
				{
				FlurryAgent.Instance.logEvent( "Clicked Remind Later on rating Prompt" );
					but2Norm = sampleButtonTexture;
					buttonClicked = 0;
					
					showRating = false;
					
					// Same reference instant as checkToshowRating, so the stored time compares
					// with its later readings.
					System.DateTime epochStart = new System.DateTime(2013, 1, 1, 8, 0, 0, System.DateTimeKind.Utc);
     				float cur_time = (float)(System.DateTime.UtcNow - epochStart).TotalSeconds;
    			
					
					PlayerPrefs.SetFloat("lastRatepromptTime", cur_time);
				}
				if(buttonType == 19)
				{
				FlurryAgent.Instance.logEvent( "Clicked No Thanks on rating Prompt" );
					but3Norm = sampleButtonTexture;
					buttonClicked = 0;
					
					showRating = false;
					PlayerPrefs.SetInt("RatePromptAllowed",2);
				}
				if(buttonType == 21)
				{
					// The gift, login, gift-page and slot buttons only restore their texture and
					// set elements_anim2; Update runs the actual action.
					giftScreenButton = sampleButtonTexture;
					elements_anim2=true;
					buttonClicked = 0;
				}
				if(buttonType == 22)
				{
					facebookButtonNormal = sampleButtonTexture;
					elements_anim2=true;
					buttonClicked = 0;
				}
				if(buttonType == 23) //Accept Button Pressed
				{
					acceptButtonTextureNormal = sampleButtonTexture;
					elements_anim2=true;
					buttonClicked = 0;
				}
				if(buttonType == 24) //Send Button Pressed
				{
					sendButtonTextureNormal = sampleButtonTexture;
					elements_anim2=true;
					buttonClicked = 0;
				}
				if(buttonType == 25) //Close Button Pressed
				{
					closeButtonTextureNormal = sampleButtonTexture;
					elements_anim2=true;
					buttonClicked = 0;
				}
				if(buttonType == 26)//Slot Screen play
				{
				FlurryAgent.Instance.logEvent( "Slot Play Button" );
					playButtonNormal = sampleButtonTexture;
					elements_anim2=true;
					buttonClicked = 0;
				}
				if(buttonType == 27)//Slot Screen Skip
				{
				FlurryAgent.Instance.logEvent( "Slot Skip Button" );
					skipTextureNormal = sampleButtonTexture;
					elements_anim2 = true;
					buttonClicked = 0;
				}
				if(buttonType == 28)//Slot Screen Spin
				{
				FlurryAgent.Instance.logEvent( "Spin Button" );
					spinTextureNormal = sampleButtonTexture;
					elements_anim2 = true;
					buttonClicked = 0;
				}
				if(buttonType == 29)//Slot Screen Spin Again
				{
				FlurryAgent.Instance.logEvent( "Spin again Button" );
					spinAgainNormal = sampleButtonTexture;
					elements_anim2 = true;
					buttonClicked=0;
				}
				if(buttonType == 30)//Slot Screen Upgrade
				{
					upgradeButtonNormal = sampleButtonTexture;
					elements_anim2 = true;
					buttonClicked=0;
				}
				if(buttonType == 31)//request Life
				{
					requestTextureNormal = sampleButtonTexture;
					elements_anim2 = true;
					buttonClicked=0;
				}
			}
			
			// These answers sit outside the popup guard above because the popup is open whenever
			// they are pressed.
			if(buttonType == 32) // yes go to store
			{
			FlurryAgent.Instance.logEvent( "Go to store button from not enough currency poppup" );
				yesTextureNormal = sampleButtonTexture;
				elements_anim2 = true;
				buttonClicked=0;
			}
			if(buttonType == 33) // no, back to previous screen
			{
			FlurryAgent.Instance.logEvent( "No button from not enough currency poppup" );
				noTextureNormal = sampleButtonTexture;
				elements_anim2 = true;
				buttonClicked=0;
			}
		}
		
			
	}
	
	
	/// <summary>
	/// Application.Quit ends the player; in the Unity editor it does nothing.
	/// </summary>
	public void  Quit()
	{
		Application.Quit();
	}
	
	/// <summary>
	/// Computes ratiox, the uniform scale that fits the optimumx × optimumy design canvas inside
	/// the screen: the smaller of the width and height ratios. Example with a 1280 × 768 design on
	/// a 1920 × 1080 screen: 1.5 and 1.40625, so ratiox is 1.40625 and the canvas fills the height.
	/// scalex and scaley end as 0, so every layout is anchored at the top-left corner.
	/// </summary>
	public void screen_init()
	{
		scalex=0;scaley=0;
		ratiox = Screen.width/optimumx;
		ratioy = Screen.height/optimumy;
		if(ratioy<ratiox){ratiox=ratioy;}
		if(Screen.width>optimumx) scalex=(Screen.width-optimumx)/2;else
		scalex=(Screen.width-optimumx*ratiox)/2;
		if(Screen.height>optimumy) scaley=(Screen.height-optimumy)/2;else
		scaley=(Screen.height-optimumy*ratiox)/2;
		scalex=0;
		scaley=0;
	}
	
	
/// <summary>
/// Draws the top-right panel with the cached coin and potion balances; empty labels act as spacers,
/// and the icon and number sizes are fixed pixels, not scaled by ratiox.
/// </summary>
public void ShowCurrencyPanel()
{
	screen_init();
	
	GUILayout.BeginArea(new Rect(750*ratiox,0*ratiox,495*ratiox,121*ratiox),
				        currencyPanel);
		
		GUILayout.BeginVertical();
		
		GUILayout.Label("",GUILayout.Width(495*ratiox),GUILayout.Height(25*ratiox));
		
		GUILayout.BeginHorizontal();
		GUILayout.Label("",GUILayout.Width(35*ratiox));
		
		GUILayout.Label(coinTexture ,font8Style,GUILayout.Width(35),GUILayout.Height(35));
		
		GUILayout.Label(""+coinBalance,font8Style,GUILayout.Width(120),GUILayout.Height(49));

		GUILayout.Label(potionTexture ,font8Style,GUILayout.Width(35),GUILayout.Height(35));

		GUILayout.Label(""+potionBalance,font8Style,GUILayout.Width(50),GUILayout.Height(49));

		GUILayout.EndHorizontal();
	
		GUILayout.EndVertical();
		
	GUILayout.EndArea();

}
	
		        
///
/// For coins, potios currency notice
///
	public void ShowStorePopUp()
	{
		// Called by OnGUI in every pref_guimode, so a shortage raised while the menu is hidden
		// still shows. Coins take precedence when both shortages are set; yes goes through
		// button_gotostoreYes, and no and the close button through button_gotostoreNo.
		screen_init();
		
		if(isCoinsNotEnough || PauseMenuScript2.isNotEnoughPotions)
		{
			GUI.DrawTexture(new Rect(160*ratiox,85*ratiox, 940*ratiox, 530*ratiox), giftTrayTexture,ScaleMode.StretchToFill,true,0);

	// close button
		if(GUI.Button(new Rect(950*ratiox,95*ratiox,107*ratiox,94*ratiox), closeButtonTextureNormal,buttonStyle)) button_gotostoreNo(); 
			
			
		GUILayout.BeginArea(new Rect(180*ratiox,200*ratiox,900*ratiox,500*ratiox));
			
			if(isCoinsNotEnough)
			{
			GUILayout.BeginVertical();
			
			GUILayout.BeginHorizontal();
				GUILayout.Label("",GUILayout.Width(200*ratiox),GUILayout.Height(20*ratiox));
				GUILayout.Label(coinsMsg,GUILayout.Width(500*ratiox),GUILayout.Height(90*ratiox));
			GUILayout.EndHorizontal();

			GUILayout.Label("",GUILayout.Width(650*ratiox),GUILayout.Height(20*ratiox));
			
			
			GUILayout.BeginHorizontal();
				GUILayout.Label("",GUILayout.Width(350*ratiox),GUILayout.Height(109*ratiox));
				GUILayout.Label(coinsTexture,GUILayout.Width(201*ratiox),GUILayout.Height(109*ratiox));
			GUILayout.EndHorizontal();

			}
			else if(PauseMenuScript2.isNotEnoughPotions)
			{
			GUILayout.BeginVertical();
			
			GUILayout.BeginHorizontal();
				GUILayout.Label("",GUILayout.Width(240*ratiox),GUILayout.Height(20*ratiox));
				GUILayout.Label(potionsMsg,GUILayout.Width(420*ratiox),GUILayout.Height(90*ratiox));
			GUILayout.EndHorizontal();

			GUILayout.Label("",GUILayout.Width(650*ratiox),GUILayout.Height(20*ratiox));
			
			
			GUILayout.BeginHorizontal();
				GUILayout.Label("",GUILayout.Width(350*ratiox),GUILayout.Height(109*ratiox));
				GUILayout.Label(potionsTexture,GUILayout.Width(200*ratiox),GUILayout.Height(110*ratiox));
			GUILayout.EndHorizontal();

			}		
			
			GUILayout.BeginHorizontal();
				GUILayout.Label("",GUILayout.Width(120*ratiox),GUILayout.Height(94*ratiox));
				
				if (GUILayout.Button (yesTextureNormal,buttonStyle,GUILayout.Width(210*ratiox),GUILayout.Height(94*ratiox)))
				{	
					button_gotostoreYes();
				}

				GUILayout.Label("",GUILayout.Width(240*ratiox),GUILayout.Height(94*ratiox));
				if (GUILayout.Button (noTextureNormal,buttonStyle,GUILayout.Width(210*ratiox),GUILayout.Height(94*ratiox)))
				{	
					button_gotostoreNo();
				}
			GUILayout.EndHorizontal();
			GUILayout.EndVertical();
		GUILayout.EndArea();
		}
		
		// With the store opened from the popup, it is drawn here as an overlay rather than as a
		// page.
		if(isGoToStorePopUp)
		ShowStore2();
	}
	
	
	/// <summary>
	/// Draws the page for currPage and the currency panel only while pref_guimode is 0, choosing
	/// font styles for the screen width first; the shortage popup and popup store are drawn last in
	/// every mode, so they lie on top. Instructions and Helpscreen both use ShowInstructions, and
	/// None draws no page.
	/// </summary>
	public void OnGUI () 
	{
		
			if(pref_guimode==0)
		{
				set_fontstyle();
			switch (currPage) {
			case Page.Main:
				PauseMenu();
				break;
				
			case Page.Hub:
				ShowHub();
				break;
			
			case Page.Instructions:
				ShowInstructions();
				break;
				
			case Page.Store:
				ShowStore2();
				break;
				
			case Page.Objectives:
				ShowObjectives();
				break;
			
			case Page.Leaderboard:
				ShowLeaderboard();
				break;
	
			case Page.Helpscreen:
				ShowInstructions();
				break;
				
			
			case Page.FBGiftScreen:
				ShowFBGiftScreen();
				break;
				
				case Page.Credits:
				ShowCredits();
				break;
			
			
			case Page.Slot:
				ShowSlotScreen();
				break;
			}
			// The currency panel is drawn after the page, so it sits above every page.
			ShowCurrencyPanel();
		}
		
		ShowStorePopUp();
	}
	
	
	/// <summary>
	/// Turns localClick from screen pixels into design units relative to an image whose top-left is
	/// (i_x, i_y) in design units, and sets the circle (c_x, c_y, r) in that image's space; the
	/// caller then measures radius2 from circle_center and compares it with radius. Example with
	/// ratiox 1: a click at (600, 400) for the play circle set_circle(120, 105, 125, 387, 255)
	/// becomes (213, 145), about 101 from (120, 105), inside radius 125.
	/// </summary>
	public void set_circle(float c_x, float c_y, float r,float i_x, float i_y)
	{
	localClick.x = localClick.x -  scalex;
	localClick.y = localClick.y -  scaley;
	
	localClick.x = localClick.x -  i_x * ratiox;
	localClick.y = localClick.y -  i_y*ratiox;
	
	localClick.x = localClick.x/ratiox;
	localClick.y = localClick.y/ratiox;
			
	circle_center.x =  c_x;
	circle_center.y =  c_y;
	radius= r;	

}
	
	
	/// <summary>
	/// Queues a play press: saves the normal texture, shows the pressed one and sets code 0 with a
	/// three-Update delay. Each button_ helper follows this pattern with its own texture pair and
	/// code.
	/// </summary>
	public void button_play()
	{
			sampleButtonTexture = playButtonTexture;
					playButtonTexture = playButtonTexture2;
					buttonClicked=1;
					buttonType= 0;
					clickTime=3;
	}
	
	public void button_hub()
	{
			sampleButtonTexture = hubButtonTexture;
					hubButtonTexture = hubButtonTexture2;
					buttonClicked=1;
					buttonType= 1;
					clickTime=3;

	}
	
		
	
	public void button_help()
	{
		sampleButtonTexture = helpTexture;
					helpTexture = helpTexture2;
					buttonClicked=1;
					buttonType= 10;
					clickTime=3;
	}
	
	public void button_credits()
	{
			sampleButtonTexture = creditsTexture;
					creditsTexture = creditsTexture2;
					buttonClicked=1;
					buttonType= 11;
					clickTime=3;
	}

	public void button_objectives()
	{
			sampleButtonTexture = objectivesTexture;
					objectivesTexture = objectivesTexture2;
					buttonClicked=1;
					buttonType= 8;
					clickTime=3;
	}
	
	public void button_leaderboard()
	{
			sampleButtonTexture = leaderboardTexture;
					leaderboardTexture = leaderboardTexture2;
					buttonClicked=1;
					buttonType= 9;
					clickTime=3;
	}

/// <summary>
/// Same pattern with clickTime 0, so click_handler acts on the very next Update.
/// </summary>
public void button_store()
	{
			sampleButtonTexture = storeButtonTexture;
					storeButtonTexture = storeButtonTexture2;
					buttonClicked=1;
					buttonType= 3;
					clickTime=0;
	}
	
	public void button_FBScreen()
	{
			sampleButtonTexture = giftScreenButton;
					giftScreenButton = giftScreenButton2;
					buttonClicked=1;
					buttonType= 21;
					clickTime=3;
	}
	
	public void button_FBLogin()
	{
			sampleButtonTexture = facebookButtonNormal;
					facebookButtonNormal = facebookButtonActive;
					buttonClicked=1;
					buttonType= 22;
					clickTime=3;
	}
	
	/// <summary>
	/// The gift, slot and popup helpers play the click sound themselves; for the main-page and hub
	/// helpers the caller plays it.
	/// </summary>
	public void button_Accept()
	{
	player.audio.PlayOneShot(buttonClickSound);
	sampleButtonTexture = acceptButtonTextureNormal;
					acceptButtonTextureNormal = acceptButtonTextureActive;
					buttonClicked=1;
					buttonType= 23;
					clickTime = 3;
	}
	public void button_Send()
	{
	player.audio.PlayOneShot(buttonClickSound);
	sampleButtonTexture = sendButtonTextureNormal;
					sendButtonTextureNormal = sendButtonTextureActive;
					buttonClicked=1;
					buttonType= 24;
					clickTime = 3;
	}
	public void button_Close()
	{
	player.audio.PlayOneShot(buttonClickSound);
	sampleButtonTexture = closeButtonTextureNormal;
					closeButtonTextureNormal = closeButtonTextureActive;
					buttonClicked=1;
					buttonType= 25;
					clickTime = 3;
	}
	
	public void button_SlotPlay()
	{
	player.audio.PlayOneShot(buttonClickSound);
	sampleButtonTexture = playButtonNormal;
					playButtonNormal = playButtonActive;
					buttonClicked=1;
					buttonType= 26;
					clickTime = 3;
	}
	public void button_SlotSkip()
	{
	player.audio.PlayOneShot(buttonClickSound);
	sampleButtonTexture = skipTextureNormal;
					skipTextureNormal = skipTextureActive;
					buttonClicked=1;
					buttonType= 27;
					clickTime = 3;
	}
	
	public void button_Spin()
	{
	player.audio.PlayOneShot(buttonClickSound);
	sampleButtonTexture = spinTextureNormal;
					spinTextureNormal = spinTextureActive;
					buttonClicked=1;
					buttonType= 28;
					clickTime = 3;
	}
	public void button_SpinAgain()
	{
	player.audio.PlayOneShot(buttonClickSound);
	sampleButtonTexture = spinAgainNormal;
					spinAgainNormal = spinAgainActive;
					buttonClicked=1;
					buttonType= 29;
					clickTime = 3;
	}
	
	public void button_SlotUpgrade()
	{
	player.audio.PlayOneShot(buttonClickSound);
	sampleButtonTexture = upgradeButtonNormal;
					upgradeButtonNormal = upgradeButtonActive;
					buttonClicked=1;
					buttonType= 30;
					clickTime = 3;
	}
	
	public void button_Request()
	{
	player.audio.PlayOneShot(buttonClickSound);
	sampleButtonTexture = requestTextureNormal;
					requestTextureNormal = requestTextureActive;
					buttonClicked=1;
					buttonType= 31;
					clickTime = 3;
	}
	
	
	public void button_gotostoreYes()
	{
	player.audio.PlayOneShot(buttonClickSound);
	sampleButtonTexture = yesTextureNormal;
					yesTextureNormal = yesTextureActive;
					buttonClicked=1;
					buttonType= 32;
					clickTime = 3;
	}
	public void button_gotostoreNo()
	{
	player.audio.PlayOneShot(buttonClickSound);
	sampleButtonTexture = noTextureNormal;
					noTextureNormal = noTextureActive;
					buttonClicked=1;
					buttonType= 33;
					clickTime = 3;
	}
	
	/// <summary>
	/// Draws the main page and turns a click into pending presses through hit tests. The click is
	/// read from an invisible full-screen button drawn before the visible ones; the tests then run
	/// in priority order: rating choices, quit answers, play, hub image, hub label, store, gift and
	/// login rectangles, then the exit circle, music and sound. The visible buttons further down
	/// have empty bodies and only draw images at their animated positions.
	/// </summary>
	public void PauseMenu()
	{
	
		bool gk = true;
		// A slide-in request puts every element off screen: exit left, music and sound above, play
		// below-left, hub past the bottom-right corner and store below; Update then moves them in.
		if(elements_anim)
		{
		exitx = -250;
		
		musicy = -250;
		soundy=-250;
		
		playx = -350;
		playy = Screen.height; 
		
		hubx = Screen.width+150;
		huby = Screen.height+150; 
		
				
		storex = 466;
		storey = Screen.height+300; 
			
			elements_anim=false;
		}

		screen_init();
		// buttonStyle is taken from the skin field's button style; ShowCredits and
		// ShowInstructions switch it to that skin's first custom style.
		buttonStyle = skin.button;

		GUI.DrawTexture(new Rect(0,0,Screen.width, Screen.height), backgroundPlainTexture,ScaleMode.StretchToFill,false,0);
		
		GUI.DrawTexture(new Rect(180*ratiox,80*ratiox, 745*ratiox*1.3f, 553*ratiox*1.3f), backgroundTexture,ScaleMode.ScaleToFit,true,0);
		
		GUI.DrawTexture(new Rect(830*ratiox,100*ratiox,512*ratiox*.9f, 380*ratiox*.9f), cupsPlateTexture,ScaleMode.ScaleToFit,true,0);

		Texture temp=null;		
		// One click can queue several presses through the tests below; each test reloads
		// localClick, since set_circle rewrites it.
		if(GUI.Button(new Rect(0,0,Screen.width,Screen.height), temp,buttonStyle))
		{
			localClick.x = Input.mousePosition.x;
			// Input reports y from the bottom of the screen and GUI from the top, hence the flip.
			localClick.y = Screen.height - Input.mousePosition.y;
			set_circle( 100, 100,	100,	0,  500);
			radius2 = Mathf.Sqrt(Mathf.Pow(localClick.x-circle_center.x,2) + Mathf.Pow(localClick.y-circle_center.y,2));
			
			if(showRating)
			{
			localClick.x = Input.mousePosition.x;
			localClick.y = Screen.height - Input.mousePosition.y;
			// Rating choices are rectangles in design units with strict edges: x between 430 and
			// 810 and y inside one of three bands.
			if(!(localClick.x <= 430*ratiox || localClick.x >=810*ratiox || localClick.y <= 315*ratiox || localClick.y >= 375*ratiox))
			{
				player.audio.PlayOneShot(buttonClickSound);
				sampleButtonTexture = but1Norm;
				but1Norm = but1Act;
				buttonClicked=1;
				buttonType= 17;
				clickTime=3;
			}
			
			if(!(localClick.x <= 430*ratiox || localClick.x >=810*ratiox || localClick.y <= 410*ratiox || localClick.y >= 475*ratiox))
			{
				player.audio.PlayOneShot(buttonClickSound);
				sampleButtonTexture = but2Norm;
				but2Norm = but2Act;
				buttonClicked=1;
				buttonType= 18;
				clickTime=3;
			}
			
			if(!(localClick.x <= 430*ratiox || localClick.x >=810*ratiox || localClick.y <= 510*ratiox || localClick.y >= 575*ratiox))
			{
				player.audio.PlayOneShot(buttonClickSound);
				sampleButtonTexture = but3Norm;
				but3Norm = but3Act;
				buttonClicked=1;
				buttonType= 19;
				clickTime=3;
			}
			}
			
			
			localClick.x = Input.mousePosition.x;
			localClick.y = Screen.height - Input.mousePosition.y;
			set_circle( 79, 67,	79,	416,  399);
			radius2 = Mathf.Sqrt(Mathf.Pow(localClick.x-circle_center.x,2) + Mathf.Pow(localClick.y-circle_center.y,2));
			
			// Quit answers count only while the quit box is open and no rating prompt covers it.
			if(radius2 < radius && showQuitDailogue && !showRating)
			{
			player.audio.PlayOneShot(buttonClickSound);
				sampleButtonTexture = quitboxYesTexture;
					quitboxYesTexture = quitboxYesTexture2;
					buttonClicked=1;
					buttonType= 15;
					clickTime = 3;
			}
			else
			{
				localClick.x = Input.mousePosition.x;
				localClick.y = Screen.height - Input.mousePosition.y;
				set_circle( 83, 68,	83,	647,  401);
				
				radius2 = Mathf.Sqrt(Mathf.Pow(localClick.x-circle_center.x,2) + Mathf.Pow(localClick.y-circle_center.y,2));
			
				if(radius2 < radius && showQuitDailogue && !showRating)
				{
				player.audio.PlayOneShot(buttonClickSound);
					sampleButtonTexture = quitboxNoTexture;
					quitboxNoTexture = quitboxNoTexture2;
					buttonClicked=1;
					buttonType= 16;
					clickTime = 3;
				}
			}
			
			localClick.x = Input.mousePosition.x;
			localClick.y = Screen.height - Input.mousePosition.y;
			
			Debug.Log("x: " + localClick.x/ratiox);
			Debug.Log("y: " + localClick.y/ratiox);
				
			//centre circle 120,105,r=125
			set_circle( 120, 105,	125,	387,  255);
			radius2 = Mathf.Sqrt(Mathf.Pow(localClick.x-circle_center.x,2) + Mathf.Pow(localClick.y-circle_center.y,2));
			
			// Play, hub and store are tested only while neither dialog is open, and at most one of
			// them wins, because each later test sits in the previous one's else.
			if(radius2 < radius && !showQuitDailogue && !showRating)
			{
				player.audio.PlayOneShot(buttonClickSound);
				button_play();
			}
			else
			{
				localClick.x = Input.mousePosition.x;
				localClick.y = Screen.height - Input.mousePosition.y;
				//hub button 
				set_circle( 99, 95,	81,	702,  321);
			
				radius2 = Mathf.Sqrt(Mathf.Pow(localClick.x-circle_center.x,2) + Mathf.Pow(localClick.y-circle_center.y,2));
			
				if(radius2 < radius && !showQuitDailogue && !showRating)
				{
					if(audio.mute==gk)
					Debug.Log("SAAASAASS");
					player.audio.PlayOneShot(buttonClickSound);
					button_hub();
				}
				else
				{
					localClick.x = Input.mousePosition.x;
					localClick.y = Screen.height - Input.mousePosition.y;
					//hub text
					set_circle(  82, 27,	88,	702,  321);
			
					radius2 = Mathf.Sqrt(Mathf.Pow(localClick.x-circle_center.x,2) + Mathf.Pow(localClick.y-circle_center.y,2));
			
					if(radius2 < radius && !showQuitDailogue && !showRating)
					{
						player.audio.PlayOneShot(buttonClickSound);
						button_hub();
					}
					else
					{
						localClick.x = Input.mousePosition.x;
						localClick.y = Screen.height - Input.mousePosition.y;
						//store button wood
						set_circle(  121, 86,	119,	496,  465);
			
						radius2 = Mathf.Sqrt(Mathf.Pow(localClick.x-circle_center.x,2) + Mathf.Pow(localClick.y-circle_center.y,2));
			
						if(radius2 < radius && !showQuitDailogue && !showRating)
						{
							player.audio.PlayOneShot(buttonClickSound);
							button_store();
						}
						else
						{
							localClick.x = Input.mousePosition.x;
							localClick.y = Screen.height - Input.mousePosition.y;
							// Gift button: the 150 × 150 square at (30, 300) in design units, the
							// same place it is drawn below.
							if(!(localClick.x <= 30*ratiox || localClick.x >=180*ratiox || localClick.y <= 300*ratiox || localClick.y >= 450*ratiox))
							{
							player.audio.PlayOneShot(buttonClickSound);
							buttonClicked=1;
							button_FBScreen();
							}
							else
							if(!(localClick.x <= 50*ratiox || localClick.x >=350*ratiox || localClick.y <= 550*ratiox || localClick.y >= 700*ratiox) && !FB.IsLoggedIn)
							{
								Debug.Log("FBLogin Button");
							player.audio.PlayOneShot(buttonClickSound);
							buttonClicked=1;
							button_FBLogin();
							}
						}
						
						localClick.x = Input.mousePosition.x;
						localClick.y = Screen.height - Input.mousePosition.y;
				
						//back button activate
						set_circle( 98, 92,	74, 28, 34);
						radius2 = Mathf.Sqrt(Mathf.Pow(localClick.x-circle_center.x,2) + Mathf.Pow(localClick.y-circle_center.y,2));
			
						// On the main page this circle is the exit button (code 5, the quit
						// dialog); on any other page it is back (code 4).
						if(radius2 < radius )
						{
							player.audio.PlayOneShot(buttonClickSound);
							if(currPage == Page.Main)
							{
								sampleButtonTexture = exitButtonTexture;
								exitButtonTexture = exitButtonTexture2;
								buttonClicked=1;
								buttonType= 5;
								clickTime=3;
							}
							else
							{
								sampleButtonTexture = backButtonTexture;
								backButtonTexture = backButtonTexture2;
								buttonClicked=1;
								buttonType= 4;
								clickTime=3;
							}
						}
						else
						{
							localClick.x = Input.mousePosition.x;
							localClick.y = Screen.height - Input.mousePosition.y;
				
							//music button
							set_circle( 60, 174,	60,	976,  30);
			
							radius2 = Mathf.Sqrt(Mathf.Pow(localClick.x-circle_center.x,2) + Mathf.Pow(localClick.y-circle_center.y,2));
				
							if(radius2 < radius)
							{
								if(PlayerPrefs.GetInt("Music")==0)
								{
								player.audio.PlayOneShot(buttonClickSound);
								sampleButtonTexture = musicButtonTexture3;
								musicButtonTexture3 = musicButtonTexture2;
								buttonClicked=1;
								buttonType= 6;
								clickTime=3;
								}
								if(PlayerPrefs.GetInt("Music")==1)
								{
									player.audio.PlayOneShot(buttonClickSound);
								sampleButtonTexture = musicButtonTexture;
								musicButtonTexture = musicButtonTexture2;
								buttonClicked=1;
								buttonType= 6;
								clickTime=3;
								}
							}
							else
							{
								localClick.x = Input.mousePosition.x;
								localClick.y = Screen.height - Input.mousePosition.y;
								//sound button 
								set_circle( 61, 169,	57,	1140,  27);
				
								radius2 = Mathf.Sqrt(Mathf.Pow(localClick.x-circle_center.x,2) + Mathf.Pow(localClick.y-circle_center.y,2));
				
								if(radius2 < radius)
								{
									if(PlayerPrefs.GetInt("Sounds")==0)
									{
										player.audio.PlayOneShot(buttonClickSound);
									sampleButtonTexture = soundsButtonTexture3;
									soundsButtonTexture3 = soundsButtonTexture2;
									buttonClicked=1;
									buttonType= 7;
									clickTime=3;
									}
									if(PlayerPrefs.GetInt("Sounds")==1)
									{
										player.audio.PlayOneShot(buttonClickSound);
									sampleButtonTexture = soundsButtonTexture;
									soundsButtonTexture = soundsButtonTexture2;
									buttonClicked=1;
									buttonType= 7;
									clickTime=3;
									}
									else
									{
										localClick.x = Input.mousePosition.x;
										localClick.y = Screen.height - Input.mousePosition.y;
										set_circle( 79, 67,	79,	416,  399);
			
										radius2 = Mathf.Sqrt(Mathf.Pow(localClick.x-circle_center.x,2) + Mathf.Pow(localClick.y-circle_center.y,2));
			
										if(radius2 < radius && showQuitDailogue)
										{
										player.audio.PlayOneShot(buttonClickSound);
											sampleButtonTexture = quitboxYesTexture;
											quitboxYesTexture = quitboxYesTexture2;
											buttonClicked=1;
											buttonType= 15;
											clickTime = 3;
										}
									}
								}
							}
						}
					}
				}
			}
		}
		
		// Exit is drawn only on the main page; play, hub, store, gift and login follow with empty
		// bodies, since the hit tests above already queued any press.
		if(currPage== Page.Main)
			if(GUI.Button(new Rect(exitx*ratiox,0*ratiox,250*ratiox,252*ratiox), exitButtonTexture,buttonStyle))
			{
			}
		
		
			if(GUI.Button(new Rect(scalex+playx*ratiox,scaley+playy*ratiox,349*ratiox,291*ratiox), playButtonTexture,buttonStyle))
			{
			}

		
			if(GUI.Button(new Rect(scalex+hubx*ratiox,scaley+huby*ratiox,230*ratiox,332*ratiox), hubButtonTexture,buttonStyle))
			{
			}

		//Store
			if(GUI.Button(new Rect(scalex+storex*ratiox,scaley+storey*ratiox,332*ratiox,260*ratiox), storeButtonTexture,buttonStyle))
			{
			}

		
		// FB gift friend stuff
				if(GUI.Button(new Rect(30*ratiox, 300*ratiox, 150*ratiox, 150*ratiox), giftScreenButton,buttonStyle))
			{
			}
			
			// The badge shows FBModules.numberOfGifts over the gift button.
			GUI.Label(new Rect(130*ratiox,270*ratiox,110*ratiox,90*ratiox), giftNotificationTexture);
			GUI.Label(new Rect(150*ratiox,290*ratiox,110*ratiox,90*ratiox), ""+FBModules.numberOfGifts,font5Style);
			
		
			// FB Login Button
			if(!FB.IsLoggedIn)
			{
			if(GUI.Button(new Rect(50*ratiox, 550*ratiox, 300*ratiox, 150*ratiox), fbLoginButton,buttonStyle))
			{
			}
			}
		// Sound and music each draw the texture for the current pref, with the ...3 texture shown
		// while the pref reads 1.
		if(PlayerPrefs.GetInt("Sounds")==0)
		{
			if(GUI.Button(new Rect(1020*ratiox,(soundy+120)*ratiox,257*ratiox, 241*ratiox), soundsButtonTexture,buttonStyle))
			{
			}
		}
		if(PlayerPrefs.GetInt("Sounds")==1)
		{
			if(GUI.Button(new Rect(1020*ratiox,(soundy+120)*ratiox,257*ratiox, 241*ratiox), soundsButtonTexture3,buttonStyle))
			{
			}
		}
		
		if(PlayerPrefs.GetInt("Music")==0)
		{
			if(GUI.Button(new Rect(870*ratiox, (120+musicy)*ratiox, 234*ratiox,243*ratiox), musicButtonTexture,buttonStyle))
			{
			}
		}
		
		if(PlayerPrefs.GetInt("Music")==1)
		{
			if(GUI.Button(new Rect(870*ratiox, (120+musicy)*ratiox, 234*ratiox,243*ratiox), musicButtonTexture3,buttonStyle))
			{
			}
		}
		
		// The dialogs are drawn last so they lie over the menu.
		if(showQuitDailogue)
		quit_dailogue();
		
		if(showRating)
		rating_dialogue();
	}
	

	/// <summary>
	/// Resumes the game: timeScale back to 1, AudioListener unpaused and currPage set to None, so
	/// no menu page is drawn or animated until Update restores Main.
	/// </summary>
	public void UnPauseGame()
	{
		//Restart the game and enable audio
		
		Time.timeScale = 1;
		AudioListener.pause = false;
		currPage = Page.None;
	}
	
	/// <summary>
	/// Four-tab settings panel drawn with GUILayout; the switch maps toolbarInt to the names in
	/// toolbarStrings, and EndPage adds the back button.
	/// </summary>
	public void ShowToolbar()
	{
		
		toolbarInt = GUILayout.Toolbar(toolbarInt, toolbarStrings);
		switch (toolbarInt) 
		{
		case 0 :
			VolumeControl();
			break;
		
		case 3 :
			ShowDevice();
			break;
		case 1:
			Qualities();
			QualityControl();
			break;
		
		case 2:
			StatControl();
			break;
		}
		
		EndPage();
	}
	 
	public void VolumeControl()
	{
		//this is the devices volume locater	
		GUILayout.Label("Volume");
		// The slider writes the global listener volume, from 0 to 1, every frame it is drawn.
		AudioListener.volume = GUILayout.HorizontalSlider(AudioListener.volume, 0, 1);
	}	
	
	public void ShowDevice()
	{
		GUILayout.Label("Unity player version "+Application.unityVersion);
		GUILayout.Label("Graphics: "+SystemInfo.graphicsDeviceName + " "+SystemInfo.graphicsMemorySize+"MB\n"+
				SystemInfo.graphicsDeviceVersion+"\n"+SystemInfo.graphicsDeviceVendor );
		GUILayout.Label("Shadows: "+SystemInfo.supportsShadows);
		GUILayout.Label("Image Effects: "+SystemInfo.supportsImageEffects);
		GUILayout.Label("Render Textures: "+SystemInfo.supportsRenderTextures);
	}
	
	/// <summary>
	/// Names quality levels 0 to 5; any other level shows no label.
	/// </summary>
	public void Qualities()
	{
		var q =QualitySettings.GetQualityLevel();
		if (q==0) GUILayout.Label("Fastest");
		else if (q==1) GUILayout.Label("Fast");
		else if (q==2) GUILayout.Label("Simple");
		else if (q==3) GUILayout.Label("Good");
		else if (q==4) GUILayout.Label("Beautiful");
		else if (q==5) GUILayout.Label("Fantastic");
	}
	
	public void QualityControl()
	{
		GUILayout.BeginHorizontal();
		if (GUILayout.Button("Decrease")) QualitySettings.DecreaseLevel();
		if (GUILayout.Button("Increase")) QualitySettings.IncreaseLevel();
		
		GUILayout.EndHorizontal();
	}
	
	/// <summary>
	/// Toggles four display flags that are stored in this class.
	/// </summary>
	public void StatControl()
	{
		GUILayout.BeginHorizontal();
		showfps=GUILayout.Toggle(showfps,"FPS");
		showtris=GUILayout.Toggle(showtris,"Triangles");
		showvtx=GUILayout.Toggle(showvtx,"Vertices");
		showfpsgraph=GUILayout.Toggle(showfpsgraph,"FPS Graph");
		GUILayout.EndHorizontal();
	}
	
	
	/// <summary>
	/// Draws the hub: on a slide-in request the four items are placed one screen width left of
	/// their resting x, then an invisible button over the plate takes clicks, tested as the back
	/// circle and four rectangles in design units; the item buttons drawn after it only show
	/// images.
	/// </summary>
	public void ShowHub()
	{
	 if(elements_anim)
		{
		backx = -250;

	// Same size test as Update's hub animation, so start and resting positions belong to one
	// layout.
	if(Screen.width < 1150 || Screen.height < 600) 
	{
		
objectivex = -Screen.width+225;
leaderboardx =-Screen.width+255;
creditsx = -Screen.width+700;
helpx = -Screen.width+745;
		
	}
	else
	{
		objectivex = -Screen.width+295;
		leaderboardx =-Screen.width+315;
		creditsx = -Screen.width+700;
		helpx = -Screen.width+745;

		}
			elements_anim=false;
		}
		 screen_init();
		
		Texture temp=null;
		GUI.DrawTexture(new Rect(0,0,Screen.width, Screen.height), backgroundPlainTexture,ScaleMode.StretchToFill,false,0);
		if(GUI.Button(new Rect(50*ratiox,70*ratiox,1280*ratiox, 768*ratiox), temp,buttonStyle))
		{
			//back button
			localClick.x = Input.mousePosition.x;
			localClick.y = Screen.height - Input.mousePosition.y;
		set_circle( 98, 92,	74, 28, 34);
		radius2 = Mathf.Sqrt(Mathf.Pow(localClick.x-circle_center.x,2) + Mathf.Pow(localClick.y-circle_center.y,2));
			
			if(radius2 < radius )
			{
				player.audio.PlayOneShot(buttonClickSound);
				if(currPage == Page.Main)
			{
				sampleButtonTexture = exitButtonTexture;
				exitButtonTexture = exitButtonTexture2;
				buttonClicked=1;
				buttonType= 5;
				clickTime=3;
			}
			else
			{
				sampleButtonTexture = backButtonTexture;
				backButtonTexture = backButtonTexture2;
				buttonClicked=1;
				buttonType= 4;
				clickTime=3;
			}
			}
			
		localClick.x = Input.mousePosition.x;
		localClick.y = Screen.height - Input.mousePosition.y;
		
		int x,y;
		// The click is converted to design units, so the rectangles below hold for any screen
		// size; with ratiox 0.8 a click at pixel (400, 300) becomes (500, 375), inside objectives
		// at x 248 to 658 and y 279 to 458.
		x = (int)(localClick.x/ratiox);
		y = (int)(localClick.y/ratiox);

		if((x>248 && x<658 && y>279 && y<458))
		{
			player.audio.PlayOneShot(buttonClickSound);
			//objectives
			button_objectives();
			
		}

		
		if((x>712 && x<1027 && y>295 && y<417))
		{
			player.audio.PlayOneShot(buttonClickSound);
			button_credits();
				
		}
		
		if((x>273 && x<696 && y>473 && y<594))
		{
			player.audio.PlayOneShot(buttonClickSound);
				button_leaderboard();
		}
		
		if((x>766 && x<1006 && y>477 && y<603))
		{
			player.audio.PlayOneShot(buttonClickSound);
				button_help();
		}
		}
		
				GUI.DrawTexture(new Rect(50*ratiox,70*ratiox,1280*ratiox, 768*ratiox), hubPlateTexture,ScaleMode.StretchToFill,true,0);
		
		// Hub Stuff moving stuff
		
		if(Screen.width < 1150 || Screen.height < 600) 
		{
			if(GUI.Button(new Rect(objectivex*ratiox,270*ratiox, 455*ratiox,167*ratiox), objectivesTexture,buttonStyle))
			{
			}

		
			if(GUI.Button(new Rect(creditsx*ratiox,260*ratiox, 369*ratiox,188*ratiox), creditsTexture,buttonStyle))
			{
			}
			
		
			if(GUI.Button(new Rect(leaderboardx*ratiox, 470*ratiox,458*ratiox,149*ratiox), leaderboardTexture,buttonStyle))
			{
			}
		
			
		
			if(GUI.Button(new Rect(helpx*ratiox,450*ratiox,283*ratiox,174*ratiox), helpTexture,buttonStyle))
			{
			}
		}
		else
		{
			// Larger screens draw the items at 85 percent size, with objectives and credits placed
			// 20 units lower.
			if(GUI.Button(new Rect(objectivex*ratiox,290*ratiox, 455*ratiox*0.85f,167*ratiox*0.85f), objectivesTexture,buttonStyle))
			{
			}

		
			if(GUI.Button(new Rect(creditsx*ratiox,280*ratiox, 369*ratiox*0.85f,188*ratiox*0.85f), creditsTexture,buttonStyle))
			{
			}
			
		
			if(GUI.Button(new Rect(leaderboardx*ratiox, 470*ratiox,458*ratiox*0.85f,149*ratiox*0.85f), leaderboardTexture,buttonStyle))
			{
			}
		
			
		
			if(GUI.Button(new Rect(helpx*ratiox,450*ratiox,283*ratiox*0.85f,174*ratiox*0.85f), helpTexture,buttonStyle))
			{
			}
		}
		
		
		if(currPage != Page.Main)
		if(GUI.Button(new Rect(0*ratiox,0*ratiox,250*ratiox,252*ratiox), backButtonTexture,buttonStyle))
		{
			player.audio.PlayOneShot(buttonClickSound);
			if(currPage == Page.Main)
			{
				sampleButtonTexture = backButtonTexture;
				backButtonTexture = backButtonTexture2;
				buttonClicked=1;
				buttonType= 5;
				clickTime=3;
			}
			else
			{
				sampleButtonTexture = backButtonTexture;
				backButtonTexture = backButtonTexture2;
				buttonClicked=1;
				buttonType= 4;
				clickTime=3;
			}
		}
		
	}
	
	
	/// <summary>
	/// Draws message and takes one off popUpFrames per call; once fewer than 1 remain, isPopUp is
	/// cleared, so with fixedPopUpFrames at 50 the message lasts 50 calls.
	/// </summary>
	public void popUpAlert(string message){
		GUI.Label(new Rect(400*ratiox,350*ratiox,200*ratiox,100*ratiox),message,popUpAlertStyle);
		popUpFrames--;
		if(popUpFrames < 1){
			isPopUp = false;
		}
	}
	
	
	/// <summary>
	/// Draws the slot machine: reels advance first while a spin runs, then wrap, then the three
	/// windows are drawn, followed by the spin price or the per-reel upgrades and the tray buttons.
	/// Coins are taken from the inventory as soon as spin, spin again or an upgrade is pressed,
	/// before the press itself is handled.
	/// </summary>
	public void ShowSlotScreen()
	{
		screen_init();
		if(isSpin)
		{
			for(var i=0;i<=2;i=i+1)
				Spin(i);
		}
		
		// A reel at 640 has scrolled one whole strip and returns to 0, which shows the same magnet
		// icon, so the wrap does not show.
		for(var i2=0;i2<=2;i2=i2+1)
		if(slotImageY[i2] == 640 )
					slotImageY[i2] = 0;
		GUI.DrawTexture(new Rect(220*ratiox,90*ratiox, 866*ratiox, 590*ratiox), slotScreenBG,ScaleMode.StretchToFill,true,0);
		GUILayout.BeginArea(new Rect(275*ratiox,140*ratiox, 846*ratiox, 660*ratiox));

		GUILayout.BeginHorizontal();

		
		GUI.DrawTexture(new Rect(0, 0, 257*ratiox, 177*ratiox), slot1BG );
		GUILayout.BeginArea(new Rect(0, 5, 257*ratiox, 147*ratiox));
		// Each reel draws five icons 160 apart above its offset: magnet, shield, multiplier, space
		// mode and magnet again; the area clips them, and an offset of k*160 brings icon k to the
		// top of the window.
		GUI.DrawTexture(new Rect(50*ratiox, (slotImageY[0])*ratiox, 140*ratiox, 160*ratiox), magnetIcon,ScaleMode.StretchToFill,true,0);
		GUI.DrawTexture(new Rect(50*ratiox, (slotImageY[0]-160)*ratiox, 140*ratiox, 160*ratiox), shieldIcon,ScaleMode.StretchToFill,true,0);
		GUI.DrawTexture(new Rect(50*ratiox, (slotImageY[0]-320)*ratiox, 140*ratiox, 160*ratiox), multiplierIcon,ScaleMode.StretchToFill,true,0);
		GUI.DrawTexture(new Rect(50*ratiox, (slotImageY[0]-480)*ratiox, 140*ratiox, 160*ratiox), spaceModeIcon,ScaleMode.StretchToFill,true,0);
		GUI.DrawTexture(new Rect(50*ratiox, (slotImageY[0]-640)*ratiox, 140*ratiox, 160*ratiox), magnetIcon,ScaleMode.StretchToFill,true,0);
		GUILayout.EndArea();
		
		GUI.DrawTexture(new Rect(257*ratiox, 0, 259*ratiox, 177*ratiox), slot2BG );
		GUILayout.BeginArea(new Rect(257*ratiox, 5, 259*ratiox, 147*ratiox));
		GUI.DrawTexture(new Rect(50*ratiox, (slotImageY[1])*ratiox, 140*ratiox, 160*ratiox), magnetIcon,ScaleMode.StretchToFill,true,0);
		GUI.DrawTexture(new Rect(50*ratiox, (slotImageY[1]-160)*ratiox, 140*ratiox, 160*ratiox), shieldIcon,ScaleMode.StretchToFill,true,0);
		GUI.DrawTexture(new Rect(50*ratiox, (slotImageY[1]-320)*ratiox, 140*ratiox, 160*ratiox), multiplierIcon,ScaleMode.StretchToFill,true,0);
		GUI.DrawTexture(new Rect(50*ratiox, (slotImageY[1]-480)*ratiox, 140*ratiox, 160*ratiox), spaceModeIcon,ScaleMode.StretchToFill,true,0);
		GUI.DrawTexture(new Rect(50*ratiox, (slotImageY[1]-640)*ratiox, 140*ratiox, 160*ratiox), magnetIcon,ScaleMode.StretchToFill,true,0);
		GUILayout.EndArea();

		GUI.DrawTexture(new Rect(516*ratiox, 0, 256*ratiox, 177*ratiox), slot3BG );
		GUILayout.BeginArea(new Rect(516*ratiox, 5, 256*ratiox, 147*ratiox));
		GUI.DrawTexture(new Rect(50*ratiox, (slotImageY[2])*ratiox, 140*ratiox, 160*ratiox), magnetIcon,ScaleMode.StretchToFill,true,0);
		GUI.DrawTexture(new Rect(50*ratiox, (slotImageY[2]-160)*ratiox, 140*ratiox, 160*ratiox), shieldIcon,ScaleMode.StretchToFill,true,0);
		GUI.DrawTexture(new Rect(50*ratiox, (slotImageY[2]-320)*ratiox, 140*ratiox, 160*ratiox), multiplierIcon,ScaleMode.StretchToFill,true,0);
		GUI.DrawTexture(new Rect(50*ratiox, (slotImageY[2]-480)*ratiox, 140*ratiox, 160*ratiox), spaceModeIcon,ScaleMode.StretchToFill,true,0);
		GUI.DrawTexture(new Rect(50*ratiox, (slotImageY[2]-640)*ratiox, 140*ratiox, 160*ratiox), magnetIcon,ScaleMode.StretchToFill,true,0);
		GUILayout.EndArea();

		GUILayout.EndHorizontal();
	// _____________________________________________________________________________ 
		
			if(!spinAgainMode)
			GUI.Label(new Rect(150*ratiox, 280*ratiox, 600*ratiox, 50*ratiox),"Spin for "+spinCost+" coins",font5Style);
			else
			{
			// After a reel finishes, each reel not yet upgraded gets an Upgrade button and its
			// price below it.
			GUILayout.BeginHorizontal();
				if(upgradeSlot[0])
				{	
					// An upgrade costs upgradePowerCost coins, raises this reel's power once more
					// through SlotUpgrade and removes the button; too few coins opens the shortage
					// popup instead and changes nothing else.
					if(GUI.Button(new Rect(0, 200*ratiox, 247*ratiox, 137*ratiox),"Upgrade",font9Style))
					{
						player.audio.PlayOneShot(spinUpgradeSound);
						if(com.soomla.unity.StoreInventory.GetItemBalance("currency_coin") >= upgradePowerCost){
							Debug.Log("Coin currency balance before upgrade is: " + com.soomla.unity.StoreInventory.GetItemBalance("currency_coin"));
							com.soomla.unity.StoreInventory.TakeItem("currency_coin", upgradePowerCost);
							coinBalance = com.soomla.unity.StoreInventory.GetItemBalance("currency_coin");
							SlotUpgrade(0);
							upgradeSlot[0]=false;
							Debug.Log("Coin currency balance after upgrade is: " + com.soomla.unity.StoreInventory.GetItemBalance("currency_coin"));
						}
						else
						{
							Debug.Log("Coin currency is less then upgrade cost which is: " + com.soomla.unity.StoreInventory.GetItemBalance("currency_coin"));
							Debug.Log("isCoinsNotEnough is " + isCoinsNotEnough + " isGoToStorePopUp " + isGoToStorePopUp + " isNotEnoughPotions is " + PauseMenuScript2.isNotEnoughPotions);
							isPopUp = true;
							isCoinsNotEnough = true;
							popUpFrames = fixedPopUpFrames;
						}
					}
				}
			
				if(upgradeSlot[1])
				{
					if(GUI.Button(new Rect(257*ratiox, 200*ratiox, 247*ratiox, 137*ratiox),"Upgrade",font9Style))
					{
					player.audio.PlayOneShot(spinUpgradeSound);
					if(com.soomla.unity.StoreInventory.GetItemBalance("currency_coin") >= upgradePowerCost){
						Debug.Log("Coin currency balance before upgrade is: " + com.soomla.unity.StoreInventory.GetItemBalance("currency_coin"));
						com.soomla.unity.StoreInventory.TakeItem("currency_coin", upgradePowerCost);
						coinBalance = com.soomla.unity.StoreInventory.GetItemBalance("currency_coin");
						SlotUpgrade(1);
						upgradeSlot[1]=false;
						Debug.Log("Coin currency balance after upgrade is: " + com.soomla.unity.StoreInventory.GetItemBalance("currency_coin"));
					}
					else{
						Debug.Log("Coin currency is less then upgrade cost which is: " + com.soomla.unity.StoreInventory.GetItemBalance("currency_coin"));
						isPopUp = true; 
						isCoinsNotEnough = true;
						popUpFrames = fixedPopUpFrames;
					}
					}
				}
				if(upgradeSlot[2])
				{
					if(GUI.Button(new Rect(514*ratiox, 200*ratiox, 247*ratiox, 137*ratiox),"Upgrade",font9Style))
					{
					player.audio.PlayOneShot(spinUpgradeSound);
					if(com.soomla.unity.StoreInventory.GetItemBalance("currency_coin") >= upgradePowerCost){
						Debug.Log("Coin currency balance before upgrade is: " + com.soomla.unity.StoreInventory.GetItemBalance("currency_coin"));
						com.soomla.unity.StoreInventory.TakeItem("currency_coin", upgradePowerCost);
						coinBalance = com.soomla.unity.StoreInventory.GetItemBalance("currency_coin");
						SlotUpgrade(2);
						upgradeSlot[2]=false;
						Debug.Log("Coin currency balance after upgrade is: " + com.soomla.unity.StoreInventory.GetItemBalance("currency_coin"));
					}
					else{
						Debug.Log("Coin currency is less then upgrade cost which is: " + com.soomla.unity.StoreInventory.GetItemBalance("currency_coin"));
						isPopUp = true;
						isCoinsNotEnough = true;
						popUpFrames = fixedPopUpFrames;
					}
					}
				}
			GUILayout.EndHorizontal();
			GUILayout.BeginHorizontal();
					
					
				if(upgradeSlot[0])
				{
					GUI.Label(new Rect(70*ratiox, 350*ratiox, 247*ratiox, 137*ratiox),upgradePowerCost+"coins",font5Style);
				}if(upgradeSlot[1])
				{
					GUI.Label(new Rect(317*ratiox, 350*ratiox, 247*ratiox, 137*ratiox),upgradePowerCost+"coins",font5Style);
				}
				if(upgradeSlot[2])
				{
					GUI.Label(new Rect(564*ratiox, 350*ratiox, 247*ratiox, 137*ratiox),upgradePowerCost+"coins",font5Style);
				}
				
			GUILayout.EndHorizontal();
				
			}
			
		GUILayout.EndArea();
// _______________________________________
		GUI.DrawTexture(new Rect(340*ratiox, 550*ratiox, 606*ratiox, 245*ratiox), optionTrayTexture,ScaleMode.StretchToFill,true,0);
			// The tray holds skip and spin until a reel finishes, then spin again and play.
			if(!spinAgainMode)
			{	
				if(GUI.Button(new Rect(400*ratiox, 600*ratiox, 209*ratiox, 94*ratiox), skipTextureNormal,buttonStyle))
				{
				 	button_SlotSkip();
				}
				// Example: with 250 coins and spinCost 100, pressing spin leaves 150 and queues
				// code 28; with 80 coins nothing is taken and the shortage popup opens.
				if(GUI.Button(new Rect(600*ratiox, 600*ratiox, 298*ratiox, 152*ratiox), spinTextureNormal,buttonStyle))
				{
					if(com.soomla.unity.StoreInventory.GetItemBalance("currency_coin") >= spinCost)
					{
						Debug.Log("Coin currency balance before spin is: " + com.soomla.unity.StoreInventory.GetItemBalance("currency_coin"));
						com.soomla.unity.StoreInventory.TakeItem("currency_coin", spinCost);
						coinBalance = com.soomla.unity.StoreInventory.GetItemBalance("currency_coin");
				 		button_Spin();
						Debug.Log("Coin currency balance after spin is: " + com.soomla.unity.StoreInventory.GetItemBalance("currency_coin"));
					}
					else{
						Debug.Log("Coin currency is less then spin cost which is: " + com.soomla.unity.StoreInventory.GetItemBalance("currency_coin"));
						isCoinsNotEnough = true;
					}
				}
				
			}
			else
			{
				
				if(GUI.Button(new Rect(400*ratiox, 600*ratiox, 209*ratiox, 94*ratiox), spinAgainNormal,buttonStyle))
				{
					Debug.Log("Coin currency balance before spin again is: " + com.soomla.unity.StoreInventory.GetItemBalance("currency_coin"));
					if(com.soomla.unity.StoreInventory.GetItemBalance("currency_coin") >= spinAgainCost){
						com.soomla.unity.StoreInventory.TakeItem("currency_coin", spinAgainCost);
						coinBalance = com.soomla.unity.StoreInventory.GetItemBalance("currency_coin");
				 		button_SpinAgain();
						Debug.Log("Coin currency balance after spin again is: " + com.soomla.unity.StoreInventory.GetItemBalance("currency_coin"));
					}
					else{
						Debug.Log("Coin currency is less then spin again cost which is: " + com.soomla.unity.StoreInventory.GetItemBalance("currency_coin"));
						isPopUp = true;
						isCoinsNotEnough = true;
						popUpFrames = fixedPopUpFrames;
					}
				}
				GUI.Label(new Rect(430*ratiox, 695*ratiox, 300*ratiox, 120*ratiox),spinAgainCost+" Coins",font5Style);
				if(GUI.Button(new Rect(600*ratiox, 600*ratiox, 298*ratiox, 152*ratiox), playButtonNormal,buttonStyle))
				{
					
					button_SlotPlay();
				}
			}
			
		
		
		EndPage();
	}
	
	/// <summary>
	/// Advances reel i one step: 10 per frame while its travel is below n[i,0], 5 while below
	/// n[i,2], then 2 until its offset equals slotStopY[i]*160, where it stays and marks the spin
	/// finished. For reel 0 from offset 0 that is 128 fast frames and 192 slow ones, ending at
	/// offset 320; with stop 1 it then moves 240 more frames through 640 back round to 160. The
	/// first reel to stop already switches the buttons to spin-again mode.
	/// </summary>
	public void Spin(int i)
	{
		{

		if(modSlotImageY[i]<n[i,0])
		{	
			slotImageY[i] = slotImageY[i]+10;
			modSlotImageY[i] = modSlotImageY[i]+10;
		}
		else
		if(modSlotImageY[i]<n[i,2])
		{	
			slotImageY[i] = slotImageY[i]+5;
			modSlotImageY[i] = modSlotImageY[i]+5;
		}
		else
		{
			if(slotImageY[i] == slotStopY[i]*160)
			{
				//yes its finished
				spinFinished=true;
				spinAgainMode=true;
			}
			else
			{
				slotImageY[i] = slotImageY[i]+2;
				modSlotImageY[i] = modSlotImageY[i]+2;
			}
		}
		
		}
	}
	
	/// <summary>
	/// Draws the gift tray: a login button while FB.IsLoggedIn is false, otherwise a loading label
	/// until FBModules.isGiftsLoaded, then the received row with an accept button and the asks row
	/// with a send button, and a request button. The picture coroutine starts only when
	/// FBModules.isGiftPictures is set, and clearing the flag keeps the next frame from starting it
	/// again.
	/// </summary>
	public void ShowFBGiftScreen()
	{
	screen_init();
		// Callbacks
	if(FBModules.isGiftPictures){
		StartCoroutine(FBModules.GiftPictureCallback());
		FBModules.isGiftPictures=false;
	}
	
		GUI.DrawTexture(new Rect(160*ratiox,85*ratiox, 1067*ratiox, 690*ratiox), giftTrayTexture,ScaleMode.StretchToFill,true,0);
		
		// close button
		if(GUI.Button(new Rect(1077*ratiox,95*ratiox,107*ratiox,94*ratiox), closeButtonTextureNormal,buttonStyle)) button_Close(); 
		
		
		GUI.Label(new Rect(480*ratiox, 150*ratiox, 350*ratiox, 50*ratiox), "You have got gifts...",font5Style);
		GUI.DrawTexture(new Rect(800*ratiox, 100*ratiox, 150*ratiox, 150*ratiox), giftIcontexture);
		
			
		GUILayout.BeginVertical();
		if(!FB.IsLoggedIn)
		{
			if(GUI.Button(new Rect(480*ratiox, 350*ratiox, 300*ratiox, 150*ratiox), fbLoginButton,buttonStyle))
			{
			FBModules.LoginFromGifts();
			}
		}
		else
		{	
			// if data is loaded
		if(!FBModules.isGiftsLoaded) GUI.Label(new Rect(480*ratiox, 350*ratiox, 200*ratiox, 50*ratiox), "Loading...",font5Style);
		else
		{
			
			///accept gifts
			if(FBModules.numberOfLife > 0)
			{
					var i = 0;
				GUILayout.BeginArea(new Rect(300*ratiox,220*ratiox,850*ratiox,200*ratiox));
			
				GUILayout.BeginHorizontal();
					// At most eight avatars, four per row and 80 units apart: avatar i goes to
					// column i % 4 and row i / 4, so i = 5 lands at (80, 80).
					for(;i!=FBModules.numberOfLife && i!=8; i++)
						GUI.DrawTexture(new Rect(80*(i%4)*ratiox,(i/4)*80*ratiox,75*ratiox, 75*ratiox),FBModules.lifeUserTexture[i],ScaleMode.StretchToFill);
					
					// The label names the first sender and counts the rest, so three senders read
					// as the first name followed by 2 others.
					GUI.Label(new Rect(400*ratiox, 0, 400*ratiox, 100*ratiox),FBModules.lifeFriends[0]+" "+(FBModules.numberOfLife-1)+" others sent you potion",font5Style);
					
					if(GUI.Button(new Rect(500*ratiox, 75*ratiox, 209*ratiox, 94*ratiox), acceptButtonTextureNormal,buttonStyle))
					
					button_Accept();
					
				GUILayout.EndHorizontal();
					
					GUI.Label(new Rect(0, 130*ratiox, 400*ratiox, 30*ratiox), "...................................................................................................",font5Style);
				GUILayout.EndArea();
			
			}
			else GUI.Label(new Rect(300*ratiox, 220*ratiox, 800*ratiox, 200*ratiox), "You haven't got any free potion. Click on the request button below to get free potions.",font5Style);
			
			
			///request currencies
			if(FBModules.numberOfAskLife > 0)
			{
				var j = 0;
				
				GUILayout.BeginArea(new Rect(300*ratiox,420*ratiox,850*ratiox,200*ratiox));
			
				GUILayout.BeginHorizontal();
					for(;j!=FBModules.numberOfAskLife && j!=8; j++)
						GUI.DrawTexture(new Rect(80*(j%4)*ratiox,(j/4)*80*ratiox,75*ratiox, 75*ratiox),FBModules.askLifeUserTexture[j],ScaleMode.StretchToFill);
					
					
						GUI.Label(new Rect(400*ratiox, 0, 400*ratiox, 100*ratiox),FBModules.askLifeFriends[0]+" "+(FBModules.numberOfAskLife-1)+" others asked you for potion",font5Style);
					
					if(GUI.Button(new Rect(500*ratiox, 75*ratiox, 209*ratiox, 94*ratiox), sendButtonTextureNormal,buttonStyle))
					
					button_Send();
					
				GUILayout.EndHorizontal();
					
					GUI.Label(new Rect(0, 130*ratiox, 400*ratiox, 30*ratiox), "...................................................................................................",font5Style);
					
				GUILayout.EndArea();
			}
			
		}
		
		if(GUI.Button(new Rect(550*ratiox,580*ratiox, 269*ratiox, 107*ratiox), requestTextureNormal,buttonStyle)) button_Request();
		
		}
		
		GUILayout.EndVertical();
	}
	
	/// <summary>
	/// Draws the currency-pack store as a horizontal scroll of IAPs panels; a buy press purchases
	/// the matching Soomla currency pack and rereads the cached balances. The close button returns
	/// to the main page, or, when the store was opened from the shortage popup, only clears the
	/// overlay flag and calls StoreClosing.
	/// </summary>
	public void ShowStore2()
	{
		
		//setting playables 
		
		screen_init();
		
		skin=helpSkin;
		float playable_width = 250*ratiox;
		float playable_height = 556*ratiox;
		
		GUI.DrawTexture(new Rect(160*ratiox,85*ratiox, 1067*ratiox, 690*ratiox), giftTrayTexture,ScaleMode.StretchToFill,true,0);
		// Handling on ipad
		
		if(Input.touchCount > 0)
		if(Input.GetTouch(0).phase == TouchPhase.Moved)
		{
			// Touch drags scroll sideways; subtracting the finger's movement keeps the content
			// under the finger.
			scrollPosition.x -= Input.GetTouch(0).deltaPosition.x ;
		}
		
		GUILayout.BeginArea(new Rect(230*ratiox,140*ratiox, 930*ratiox, 570*ratiox));
	
		
		
		scrollPosition = GUILayout.BeginScrollView(scrollPosition, GUILayout.Width(930*ratiox), GUILayout.Height(600*ratiox));
		
		GUILayout.BeginHorizontal();
		
		//iAP stuff
		for(int iter = 0; iter != IAPs.Length;iter++)
		{
			// An empty label reserves each panel's width in the horizontal layout so the scroll
			// view gets the full content width; the panel itself is an area placed at iter ×
			// (width + 3) inside it.
			GUILayout.Label("",GUILayout.Width(playable_width), GUILayout.Height(playable_height));
			GUILayout.BeginArea(new Rect(iter*(playable_width+3), 0, playable_width, playable_height),storePanel);
			
			GUILayout.Label("",GUILayout.Height(50*ratiox));
			
			GUILayout.Label(IAPs[iter].texture , GUILayout.Height(300*ratiox));
			
			GUILayout.Label(IAPs[iter].title , font6Style,GUILayout.Width(200*ratiox),GUILayout.Height(80*ratiox));


			if (GUILayout.Button (""+IAPs[iter].price, font7Style ,GUILayout.Width(240*ratiox),GUILayout.Height(100*ratiox)))
			{	
				// currencies[iter] is the pack bought, so IAPs[iter] must describe that same pack.
				com.soomla.unity.StoreInventory.BuyItem(currencies[iter].ItemId);
				coinBalance = com.soomla.unity.StoreInventory.GetItemBalance("currency_coin");
				potionBalance = com.soomla.unity.StoreInventory.GetItemBalance("currency_potion");
				FlurryAgent.Instance.logEvent( "Clicked to buy currency pack " + currencies[iter].ItemId); 
			}
		
			GUILayout.EndArea();
		}
			GUILayout.EndHorizontal();
			
			GUILayout.EndScrollView();
			GUILayout.EndArea();
		

		if(GUI.Button(new Rect(1077*ratiox,95*ratiox,107*ratiox,94*ratiox), closeButtonTextureNormal,buttonStyle)) if(!isGoToStorePopUp) currPage = Page.Main; else {
			isGoToStorePopUp = false;
			com.soomla.unity.StoreController.StoreClosing();}
		
		// In popup mode no back button is drawn; the close button is the only way out.
		if(!isGoToStorePopUp)
		EndPage();
	}
	
	
/// <summary>
/// Level is one plus completed objectives divided by three in integer division: 0 to 2 completed
/// give level 1, 3 to 5 level 2, and so on.
/// </summary>
public int getLevel()
	{
		int noObjCompleted = getNoObjCompleted();
		
		return ( noObjCompleted/3 + 1);
	}
	
	
	/// <summary>
	/// Counts completed objectives as the highest active index minus 2: with three distinct active
	/// indices, every lower index that is not active counts as completed, which is what set_obj_var
	/// lists. Example: active 3, 7 and 5 give 7 − 2 = 5, matching the list 0, 1, 2, 4, 6.
	/// </summary>
	public int getNoObjCompleted()
	{
		int completed=0;
		completed = Mathf.Max(activeObj);
	return completed-2;
	}
	
	
	
	
	public string ObjectiveName(int ObjNo)
	{
		return (string)ResultScript.ObjectiveNames[ObjNo];
	}
	public string ObjectiveDesc(int ObjNo)
	{
		return (string)ResultScript.ObjectiveDescs[ObjNo];
	}
	/// <summary>
	/// Progress toward objective ObjNo from 0 to 100, computed only for PS_LT, Time_LT, HS_WB,
	/// SF_LT and EF_Week from the PlayerPrefs counters PlayerScore, GameTime, WeeklyHS, SFoodEaten
	/// and WeeklyFoodEaten; every other type gives 0. Integer math: a score of 250 against a limit
	/// of 1000 gives 25. Limits of 0 appear only on Ob_Null entries, which fall to the else branch
	/// and never divide.
	/// </summary>
	public int ObjectivePercent(int ObjNo)
	{
	ObjectiveType currObjective = (ObjectiveType)ResultScript.Objectives[ObjNo];
	int pd = (int)ResultScript.ObjectiveLimit[ObjNo];
    var result=0;
    
    if(currObjective == ObjectiveType.PS_LT)
    {
    	result = PlayerPrefs.GetInt("PlayerScore")*100/pd;
    }
    else if(currObjective == ObjectiveType.Time_LT)
    {
     	// GameTime is a float pref, so this ratio is computed in float and then truncated.
     	result =(int) (PlayerPrefs.GetFloat("GameTime")*100/pd);
    }
    else if(currObjective == ObjectiveType.HS_WB)
    {
    	result = PlayerPrefs.GetInt("WeeklyHS")*100/pd;
    }
    else if(currObjective == ObjectiveType.SF_LT)
    {
    	result = PlayerPrefs.GetInt("SFoodEaten")*100/pd;
    }
    else if(currObjective == ObjectiveType.EF_Week)
    {
    	result = PlayerPrefs.GetInt("WeeklyFoodEaten")*100/pd;
    }
    else {result = 0;}
    		
    	// Counters past the limit are capped at 100, so the bar never grows past its track.
    	if(result>100){result=100;}
    	return result;
	}
	
	/// <summary>
	/// Loads the three active objective indices. It also refills completedObjList with every index
	/// below the highest active one that is not active.
	/// </summary>
	public void set_obj_var()
	{
	activeObj[0] = currObj1 = PlayerPrefs.GetInt("ActiveObjectives1");
			activeObj[1] = currObj2 = PlayerPrefs.GetInt("ActiveObjectives2");
			activeObj[2] = currObj3 = PlayerPrefs.GetInt("ActiveObjectives3");
			completedObjList.Clear();
			
			
			
			int i;
			var sum = Mathf.Max(activeObj);
			

			// On a first run the active objectives are 0, 1 and 2, so sum is 2, both lower indices
			// are active and the list stays empty; the highest active index itself is never
			// listed.
			for(i=0;i<sum;i++ )
			{
				if(i==activeObj[0] || i==activeObj[1] || i==activeObj[2])
				{
					continue;
				}

				 completedObjList.push(i);
			}
	}
	
	
	/// <summary>
	/// Picks text styles by screen width: fontStyle and font2Style step at 900 and 600, and
	/// font3Style at 700, using font2Style1 below that. Example: an 800-wide screen gets
	/// fontStyle3, font2Style2, and font2Style2 as font3Style.
	/// </summary>
	public void set_fontstyle()
	{
		if(Screen.width>900)
			fontStyle=fontStyle4;
			else if(Screen.width>600)
			fontStyle=fontStyle3;
			else fontStyle=fontStyle2;

if(Screen.width>900)
			font2Style=font2Style3;
			else if(Screen.width>600)
			font2Style=font2Style2;
			else font2Style=font2Style1;


if(Screen.width>700)
			font3Style=font2Style2;
			else if(Screen.width>400)
			font3Style=font2Style1;
			else font3Style=font2Style1;

		
		
	}
	
	
	/// <summary>
	/// Appends the objective table: one type and limit pair per objective into
	/// ResultScript.Objectives and ObjectiveLimit, then one name and description per objective in
	/// the same order. The readers look all four up by one index, so an objective added here needs
	/// its pair and its name and description at the same position. Ob_Null entries with limit 0
	/// close the table.
	/// </summary>
	public void ObjectiveInitializer()
	{
		ResultScript.Objectives.Push(ObjectiveType.PS_SS);
		ResultScript.ObjectiveLimit.Push(100);
		ResultScript.Objectives.Push(ObjectiveType.Time_SS);
		ResultScript.ObjectiveLimit.Push(1);
		ResultScript.Objectives.Push(ObjectiveType.PS_LT);
		ResultScript.ObjectiveLimit.Push(1000);
		ResultScript.Objectives.Push(ObjectiveType.CL_SS);
		ResultScript.ObjectiveLimit.Push(3);
		
		
		//Level 2
		ResultScript.Objectives.Push(ObjectiveType.PS_SS);	
		ResultScript.ObjectiveLimit.Push(200);
		ResultScript.Objectives.Push(ObjectiveType.GL_SS);
		ResultScript.ObjectiveLimit.Push(1);
		ResultScript.Objectives.Push(ObjectiveType.Time_SS);
		ResultScript.ObjectiveLimit.Push(2);
		
		// Food challenge
		ResultScript.Objectives.Push(ObjectiveType.SF_SS);
		ResultScript.ObjectiveLimit.Push(5);
		
		//COMBO
		ResultScript.Objectives.Push(ObjectiveType.Combos_SS);
		ResultScript.ObjectiveLimit.Push(5);
		

		//Level 3 Goals
		ResultScript.Objectives.Push(ObjectiveType.Time_LT);
		ResultScript.ObjectiveLimit.Push(30);
		ResultScript.Objectives.Push(ObjectiveType.CL_SS);
		ResultScript.ObjectiveLimit.Push(5);
		ResultScript.Objectives.Push(ObjectiveType.GL_SS);
		ResultScript.ObjectiveLimit.Push(2);
		ResultScript.Objectives.Push(ObjectiveType.PS_SS);
		ResultScript.ObjectiveLimit.Push(500);
		ResultScript.Objectives.Push(ObjectiveType.PS_LT);
		ResultScript.ObjectiveLimit.Push(5000);
		ResultScript.Objectives.Push(ObjectiveType.Time_LT);
		ResultScript.ObjectiveLimit.Push(120);
		
		
		ResultScript.Objectives.Push(ObjectiveType.Combos_SS);
		ResultScript.ObjectiveLimit.Push(10);
		

		//Level 4
		ResultScript.Objectives.Push(ObjectiveType.CL_SS);
		ResultScript.ObjectiveLimit.Push(10);
		ResultScript.Objectives.Push(ObjectiveType.RM_NFL);
		ResultScript.ObjectiveLimit.Push(3);

		// Food challenge
		ResultScript.Objectives.Push(ObjectiveType.SF_SS);
		ResultScript.ObjectiveLimit.Push(10);
		ResultScript.Objectives.Push(ObjectiveType.SF_LT);
		ResultScript.ObjectiveLimit.Push(50);


		//Level 5
		ResultScript.Objectives.Push(ObjectiveType.SM_SS);
		ResultScript.ObjectiveLimit.Push(5);
		ResultScript.Objectives.Push(ObjectiveType.Time_SS);
		ResultScript.ObjectiveLimit.Push(5);
		ResultScript.Objectives.Push(ObjectiveType.GL_SS);
		ResultScript.ObjectiveLimit.Push(4);
		ResultScript.Objectives.Push(ObjectiveType.WC_Score);
		ResultScript.ObjectiveLimit.Push(100);
		ResultScript.Objectives.Push(ObjectiveType.EF_Week);
		ResultScript.ObjectiveLimit.Push(10000);
		
		//Level 6
		ResultScript.Objectives.Push(ObjectiveType.PS_SS);	
		ResultScript.ObjectiveLimit.Push(1000);
		ResultScript.Objectives.Push(ObjectiveType.PS_LT);
		ResultScript.ObjectiveLimit.Push(25000);
		
		ResultScript.Objectives.Push(ObjectiveType.Combos_SS);
		ResultScript.ObjectiveLimit.Push(20);
		
		ResultScript.Objectives.Push(ObjectiveType.SF_SS);
		ResultScript.ObjectiveLimit.Push(20);
		ResultScript.Objectives.Push(ObjectiveType.SF_LT);
		ResultScript.ObjectiveLimit.Push(500);

		
		ResultScript.Objectives.Push(ObjectiveType.BC_SS);
		ResultScript.ObjectiveLimit.Push(10);
		
		ResultScript.Objectives.Push(ObjectiveType.GL_SS);
		ResultScript.ObjectiveLimit.Push(10);
		
		
		//Level 7
		
		ResultScript.Objectives.Push(ObjectiveType.CL_SS);
		ResultScript.ObjectiveLimit.Push(20);
		ResultScript.Objectives.Push(ObjectiveType.EF_DM);
		ResultScript.ObjectiveLimit.Push(50);
		
		
		//level 8
		ResultScript.Objectives.Push(ObjectiveType.PS_SS);	
		ResultScript.ObjectiveLimit.Push(2000);
		ResultScript.Objectives.Push(ObjectiveType.Time_SS);
		ResultScript.ObjectiveLimit.Push(10);
		ResultScript.Objectives.Push(ObjectiveType.PS_LT);
		ResultScript.ObjectiveLimit.Push(100000);
		ResultScript.Objectives.Push(ObjectiveType.Time_LT);
		ResultScript.ObjectiveLimit.Push(500);
		
		ResultScript.Objectives.Push(ObjectiveType.Combos_SS);
		ResultScript.ObjectiveLimit.Push(50);
		
		ResultScript.Objectives.Push(ObjectiveType.SF_SS);
		ResultScript.ObjectiveLimit.Push(50);
		ResultScript.Objectives.Push(ObjectiveType.CL_SS);
		ResultScript.ObjectiveLimit.Push(50);
		ResultScript.Objectives.Push(ObjectiveType.RM_NFL);
		ResultScript.ObjectiveLimit.Push(10);
		ResultScript.Objectives.Push(ObjectiveType.SF_LT);
		ResultScript.ObjectiveLimit.Push(1000);



		//level 9
		ResultScript.Objectives.Push(ObjectiveType.PS_SS);	
		ResultScript.ObjectiveLimit.Push(5000);
		ResultScript.Objectives.Push(ObjectiveType.PS_LT);
		ResultScript.ObjectiveLimit.Push(500000);

		ResultScript.Objectives.Push(ObjectiveType.Time_SS);
		ResultScript.ObjectiveLimit.Push(20);
		ResultScript.Objectives.Push(ObjectiveType.Time_LT);
		ResultScript.ObjectiveLimit.Push(1000);
		
		ResultScript.Objectives.Push(ObjectiveType.EF_DM);
		ResultScript.ObjectiveLimit.Push(100);
		
		ResultScript.Objectives.Push(ObjectiveType.Combos_SS);
		ResultScript.ObjectiveLimit.Push(100);


		//level 10
		ResultScript.Objectives.Push(ObjectiveType.PS_SS);	
		ResultScript.ObjectiveLimit.Push(10000);
		ResultScript.Objectives.Push(ObjectiveType.PS_LT);	
		ResultScript.ObjectiveLimit.Push(1000000);
		ResultScript.Objectives.Push(ObjectiveType.SM_SS);
		ResultScript.ObjectiveLimit.Push(10);
		
		ResultScript.Objectives.Push(ObjectiveType.WC_Score);
		ResultScript.ObjectiveLimit.Push(500);

		//extra
		ResultScript.Objectives.Push(ObjectiveType.Ob_Null);	
		ResultScript.ObjectiveLimit.Push(0);
		ResultScript.Objectives.Push(ObjectiveType.Ob_Null);	
		ResultScript.ObjectiveLimit.Push(0);
		ResultScript.Objectives.Push(ObjectiveType.Ob_Null);	
		ResultScript.ObjectiveLimit.Push(0);
		
		
		//Setting objective names and descriptions
		
		ResultScript.ObjectiveNames.Push("Tin Scorer");
		ResultScript.ObjectiveDescs.Push("Score 100 in a go");
		ResultScript.ObjectiveNames.Push("Novice Surviver");
		ResultScript.ObjectiveDescs.Push("Survive for 1 minute");
		ResultScript.ObjectiveNames.Push("1K Club");
		ResultScript.ObjectiveDescs.Push("Score 1000 in total");
		ResultScript.ObjectiveNames.Push("Glider Combo Level");
		ResultScript.ObjectiveDescs.Push("Reach Combo Level 3");
		ResultScript.ObjectiveNames.Push("Bronze  Scorer");
		ResultScript.ObjectiveDescs.Push("Score 200 in a go");
		ResultScript.ObjectiveNames.Push("Death Cheater");
		ResultScript.ObjectiveDescs.Push("Gain 1 life in a game");
		ResultScript.ObjectiveNames.Push("Colt Surviver");
		ResultScript.ObjectiveDescs.Push("Survive for 2 minutes");
		ResultScript.ObjectiveNames.Push("Ant Adventurer");
		ResultScript.ObjectiveDescs.Push("5 Mojo Foods in a go");
		ResultScript.ObjectiveNames.Push("Combo Pygmy");
		ResultScript.ObjectiveDescs.Push("5 combos in a go");
		ResultScript.ObjectiveNames.Push("Ralbeno Fan");
		ResultScript.ObjectiveDescs.Push("Spend 30 minutes in total");
		ResultScript.ObjectiveNames.Push("AirPlane Combo Level");
		ResultScript.ObjectiveDescs.Push("Reach Combo Level 5");
		ResultScript.ObjectiveNames.Push("Amatuer Death Cheater");
		ResultScript.ObjectiveDescs.Push("Gain 2 lives in a game");
		ResultScript.ObjectiveNames.Push("Iron Scorer");
		ResultScript.ObjectiveDescs.Push("Score 500 in a go");
		ResultScript.ObjectiveNames.Push("5K Club");
		ResultScript.ObjectiveDescs.Push("Score 5000 in total");
		ResultScript.ObjectiveNames.Push("Super Ralbeno Fan");
		ResultScript.ObjectiveDescs.Push("Spend 120 minutes in total");
		ResultScript.ObjectiveNames.Push("Combo Dwarf");
		ResultScript.ObjectiveDescs.Push("10 combos in a go");
		ResultScript.ObjectiveNames.Push("Missile Combo Level");
		ResultScript.ObjectiveDescs.Push("Reach Combo Level 10");
		ResultScript.ObjectiveNames.Push("Crazy Hamster");
		ResultScript.ObjectiveDescs.Push("3 Reverse without losing food");
		ResultScript.ObjectiveNames.Push("Mole Adventurer");
		ResultScript.ObjectiveDescs.Push("10 Mojo Foods in a go");
		ResultScript.ObjectiveNames.Push("Mojo Level 1");
		ResultScript.ObjectiveDescs.Push("50 Mojo Foods in total");
		ResultScript.ObjectiveNames.Push("Snail");
		ResultScript.ObjectiveDescs.Push("5 slows in a game");
		ResultScript.ObjectiveNames.Push("Amateur Surviver");
		ResultScript.ObjectiveDescs.Push("Survive for 5 minutes");
		ResultScript.ObjectiveNames.Push("Expert Death Cheater");
		ResultScript.ObjectiveDescs.Push("Gain 4 lives in a game");
		ResultScript.ObjectiveNames.Push("Inner Peace");
		ResultScript.ObjectiveDescs.Push("Score 100 without combos");
		ResultScript.ObjectiveNames.Push("Frequent Eater");
		ResultScript.ObjectiveDescs.Push("10000 foods in a week");
		ResultScript.ObjectiveNames.Push("Silver Scorer");
		ResultScript.ObjectiveDescs.Push("Score 1000 in a game");
		ResultScript.ObjectiveNames.Push("25K Club");
		ResultScript.ObjectiveDescs.Push("Score 25000 in total");
		ResultScript.ObjectiveNames.Push("Combo Man");
		ResultScript.ObjectiveDescs.Push("20 combos in a game");
		ResultScript.ObjectiveNames.Push("Elephant Adventurer");
		ResultScript.ObjectiveDescs.Push("20 Mojo Foods in a go");
		ResultScript.ObjectiveNames.Push("Mojo Level 2");
		ResultScript.ObjectiveDescs.Push("500 Mojo Foods in total");
		ResultScript.ObjectiveNames.Push("Burger Crazy");
		ResultScript.ObjectiveDescs.Push("10 Burger Combos");
		ResultScript.ObjectiveNames.Push("Assassin Death Cheater");
		ResultScript.ObjectiveDescs.Push("Gain 10 lives in a game");
		ResultScript.ObjectiveNames.Push("Rocket Combo Level");
		ResultScript.ObjectiveDescs.Push("Reach Combo Level 20");
		ResultScript.ObjectiveNames.Push("Batman");
		ResultScript.ObjectiveDescs.Push("50 foods in Dark Mode");
		ResultScript.ObjectiveNames.Push("Gold Scorer");
		ResultScript.ObjectiveDescs.Push("Score 2000 in a go");
		ResultScript.ObjectiveNames.Push("Advanced Surviver");
		ResultScript.ObjectiveDescs.Push("Survive for 10 minutes");
		ResultScript.ObjectiveNames.Push("100K Club");
		ResultScript.ObjectiveDescs.Push("Score 100000 in total");
		ResultScript.ObjectiveNames.Push("HardCore Ralbeno Fan");
		ResultScript.ObjectiveDescs.Push("Spend 500 minutes in total");
		ResultScript.ObjectiveNames.Push("Combo Assassin");
		ResultScript.ObjectiveDescs.Push("50 combos in a game");
		ResultScript.ObjectiveNames.Push("Dino Adventurer");
		ResultScript.ObjectiveDescs.Push("50 Mojo Foods in a go");
		ResultScript.ObjectiveNames.Push("Meteor Combo Level");
		ResultScript.ObjectiveDescs.Push("Reach Combo Level 50");
		ResultScript.ObjectiveNames.Push("Super Crazy Hamster");
		ResultScript.ObjectiveDescs.Push("10 Reverse without losing food");
		ResultScript.ObjectiveNames.Push("Mojo Level 3");
		ResultScript.ObjectiveDescs.Push("1000 Mojo Foods in total");
		ResultScript.ObjectiveNames.Push("Platinum Scorer");
		ResultScript.ObjectiveDescs.Push("Score 5000 in a game");
		ResultScript.ObjectiveNames.Push("500K Club");
		ResultScript.ObjectiveDescs.Push("Score 500000 in total");
		ResultScript.ObjectiveNames.Push("Expert Surviver");
		ResultScript.ObjectiveDescs.Push("Survive for 20 minutes");
		ResultScript.ObjectiveNames.Push("Epic Ralbeno Fan");
		ResultScript.ObjectiveDescs.Push("Spend 1000 minutes in total");
		ResultScript.ObjectiveNames.Push("Dark Lord");
		ResultScript.ObjectiveDescs.Push("100 foods in Dark Mode");
		ResultScript.ObjectiveNames.Push("Combo Giant");
		ResultScript.ObjectiveDescs.Push("100 combos in a game");
		ResultScript.ObjectiveNames.Push("Diamond Scorer");
		ResultScript.ObjectiveDescs.Push("Score 10000 in a game");
		ResultScript.ObjectiveNames.Push("Millionaire Club");
		ResultScript.ObjectiveDescs.Push("Score 1000000 in total");
		ResultScript.ObjectiveNames.Push("Lazy Turtle");
		ResultScript.ObjectiveDescs.Push("10 slows in a game");
		ResultScript.ObjectiveNames.Push("Divine Inner Peace");
		ResultScript.ObjectiveDescs.Push("Score 500 without combos");
		// The three padding entries have empty names and descriptions.
		ResultScript.ObjectiveNames.Push("");
		ResultScript.ObjectiveDescs.Push("");
		ResultScript.ObjectiveNames.Push("");
		ResultScript.ObjectiveDescs.Push("");
		ResultScript.ObjectiveNames.Push("");
		ResultScript.ObjectiveDescs.Push("");
		
		
	    }
	
	
	/// <summary>
	/// Draws the objectives page: two buttons switch between the active view and the completed
	/// list, then either the level and the three active objectives with progress bars, or a
	/// scrolling list of completedObjList with names and descriptions.
	/// </summary>
	public void ShowObjectives()
	{
	screen_init();
		
		GUI.DrawTexture(new Rect(0,0,Screen.width, Screen.height), backgroundPlainTexture,ScaleMode.StretchToFill,false,0);

		GUI.DrawTexture(new Rect(0,0,1280*ratiox, 768*ratiox), objectivesBGPlateTexture,ScaleMode.StretchToFill,true,0);

		if(GUI.Button(new Rect(25*ratiox,420*ratiox,282*ratiox, 97*ratiox), currObjTexture,buttonStyle))
		{
			player.audio.PlayOneShot(buttonClickSound);
			buttonClicked=1;
			sampleButtonTexture = currObjTexture;
			currObjTexture = currObjTexture2;
			buttonType= 13;
			clickTime=3;
			
		}

		if(GUI.Button(new Rect(10*ratiox,520*ratiox,298*ratiox, 117*ratiox), compObjTexture,buttonStyle))
		{
			player.audio.PlayOneShot(buttonClickSound);
			buttonClicked=1;
			sampleButtonTexture = compObjTexture;
			compObjTexture = compObjTexture2;
			buttonType= 14;
			clickTime=3;
			
		}
		
			
		set_fontstyle();
				if(currView==0)
				{ 
				
				// Rows start at design x 460 and are 150 units apart (offsets 20, 170 and 320),
				// each with icon, name, description and a bar.
				int offset_total_x = (int)(460*ratiox);
						GUI.Label(new Rect(offset_total_x+250*ratiox,0+20*ratiox+60*ratiox+52*ratiox,300*ratiox,100*ratiox),"Level "+getLevel(),fontStyle);
						GUI.DrawTexture(new Rect(offset_total_x,0+70*ratiox+20*ratiox+60*ratiox+52*ratiox, 100*ratiox,100*ratiox), challengeTexture,ScaleMode.StretchToFill,true,0);
						objectiveText = ObjectiveName(currObj1);
						objectiveText2 = ObjectiveDesc(currObj1);
						
						GUI.Label(new Rect(offset_total_x+142*ratiox,0+70*ratiox+20*ratiox+60*ratiox+58*ratiox,600*ratiox, 102*ratiox), objectiveText,font2Style);
						GUI.Label(new Rect(offset_total_x+142*ratiox,0+70*ratiox+20*ratiox+60*ratiox+105*ratiox,600*ratiox, 102*ratiox), objectiveText2,font3Style);
						
						
						GUI.DrawTexture(new Rect(offset_total_x+142*ratiox,0+70*ratiox+20*ratiox+60*ratiox+152*ratiox, 510*ratiox,20*ratiox), challengeBarTexture,ScaleMode.StretchToFill,true,0);
						// Bar width is computed in integers before scaling: 25 percent gives 510 ×
						// 25 / 100 = 127 design units.
						GUI.DrawTexture(new Rect(offset_total_x+142*ratiox,0+70*ratiox+20*ratiox+60*ratiox+152*ratiox, 510*ObjectivePercent(currObj1)/100*ratiox,20*ratiox), challengeBarTexture2,ScaleMode.StretchToFill,true,0);
					
						
						
						GUI.DrawTexture(new Rect(offset_total_x,0+70*ratiox+170*ratiox+60*ratiox+52*ratiox, 100*ratiox,100*ratiox), challengeTexture,ScaleMode.StretchToFill,true,0);
					
						objectiveText = ObjectiveName(currObj2);
						objectiveText2 = ObjectiveDesc(currObj2);
						GUI.Label(new Rect(offset_total_x+142*ratiox,0+70*ratiox+170*ratiox+60*ratiox+58*ratiox,600*ratiox, 102*ratiox), objectiveText,font2Style);
						GUI.Label(new Rect(offset_total_x+142*ratiox,0+70*ratiox+170*ratiox+60*ratiox+105*ratiox,600*ratiox, 102*ratiox), objectiveText2,font3Style);
						
						GUI.DrawTexture(new Rect(offset_total_x+142*ratiox,0+70*ratiox+170*ratiox+60*ratiox+152*ratiox, 510*ratiox,20*ratiox), challengeBarTexture,ScaleMode.StretchToFill,true,0);
						GUI.DrawTexture(new Rect(offset_total_x+142*ratiox,0+70*ratiox+170*ratiox+60*ratiox+152*ratiox, 510*ObjectivePercent(currObj2)/100*ratiox,20*ratiox), challengeBarTexture2,ScaleMode.StretchToFill,true,0);
					
					
						
						
						GUI.DrawTexture(new Rect(offset_total_x,0+70*ratiox+320*ratiox+60*ratiox+52*ratiox, 100*ratiox,100*ratiox), challengeTexture,ScaleMode.StretchToFill,true,0);
						
						objectiveText = ObjectiveName(currObj3);
						objectiveText2 = ObjectiveDesc(currObj3);
						
						GUI.Label(new Rect(offset_total_x+142*ratiox,0+70*ratiox+320*ratiox+60*ratiox+58*ratiox,600*ratiox, 102*ratiox), objectiveText,font2Style);
						GUI.Label(new Rect(offset_total_x+142*ratiox,0+70*ratiox+320*ratiox+60*ratiox+105*ratiox,600*ratiox, 102*ratiox), objectiveText2,font3Style);
						
						GUI.DrawTexture(new Rect(offset_total_x+142*ratiox,0+70*ratiox+320*ratiox+60*ratiox+152*ratiox, 510*ratiox,20*ratiox), challengeBarTexture,ScaleMode.StretchToFill,true,0);
						GUI.DrawTexture(new Rect(offset_total_x+142*ratiox,0+70*ratiox+320*ratiox+60*ratiox+152*ratiox, 510*ObjectivePercent(currObj3)/100*ratiox,20*ratiox), challengeBarTexture2,ScaleMode.StretchToFill,true,0);
				}
				else
				{
				GUILayout.BeginArea(new Rect(500*ratiox,130*ratiox,800*ratiox, 600*ratiox));
			  
				GUI.skin = skin;
				
				
				if(Input.touchCount > 0)
					if(Input.GetTouch(0).phase == TouchPhase.Moved)
					{
						// Vertical touch drags add to the scroll offset; touch y grows upward, so
						// the list moves with the finger.
						scrollPosition.y += Input.GetTouch(0).deltaPosition.y ;
					}
				
				scrollPosition = GUILayout.BeginScrollView(scrollPosition, GUILayout.Width(700*ratiox), GUILayout.Height(550*ratiox));
				// completedObjList is filled by set_obj_var, and each entry is an objective index.
				for(int iter=0;iter!=completedObjList.length;iter++)
				{
				
				
				GUILayout.BeginHorizontal();
				
				GUILayout.Label(challengeTexture2, GUILayout.Width(100*ratiox), GUILayout.Height(100*ratiox));
				
				objectiveText = ObjectiveName((int)completedObjList[iter]);
				
				objectiveText2 = ObjectiveDesc((int)completedObjList[iter]);
				
				
				GUILayout.BeginVertical();
				GUILayout.Label( objectiveText,font2Style);
				GUILayout.Label( objectiveText2,font3Style);
		
				GUILayout.EndVertical();
				GUILayout.EndHorizontal();

				}
				
				GUILayout.EndScrollView();
				GUILayout.EndArea();
				}
		
		
		
		EndPage();
	}
	
	/// <summary>
	/// Draws the friends leaderboard in a tray of 989 × 794 design units; while logged out it shows
	/// only a login button. Once logged in it shows a loading label until
	/// FBModules.isLeaderboardLoaded, then the player's own row and a scroll list of
	/// FBModules.numberOfScores entries ranked from 1.
	/// </summary>
	public void ShowLeaderboard()
	{
	// As on the gift page, the picture coroutine starts once per raised flag.
	if(FBModules.isScorePictures){
		StartCoroutine(FBModules.ScorePictureCallback());
		FBModules.isScorePictures=false;
	}
	screen_init();
		
		GUI.skin=skin;
		var width = 989*ratiox;
		var height = 794*ratiox;
		
		GUI.DrawTexture(new Rect(300*ratiox,0*ratiox, width,height), leaderboardBGTray,ScaleMode.StretchToFill,true,0);
		if(FB.IsLoggedIn)
		{
		GUILayout.BeginArea(new Rect(300*ratiox,0*ratiox, width, height-30));
		
		// Positions here are fractions of the tray's width and height, so the layout scales with
		// ratiox.
		if(!FBModules.isLeaderboardLoaded) GUI.Label(new Rect((width/14)+(2*width/10),3*height/6, (2*width/7),height/6), "Loading...",font4Style);
		else
		{
		GUI.DrawTexture(new Rect((width/14),height/5.5f, 75*ratiox, 48*ratiox), arrowTexturePlayer,ScaleMode.StretchToFill,true,0);
		// Falls back to senderProfilePic while no profile picture is available.
		if(FBModules.myProfilePicture!=null) GUI.DrawTexture(new Rect((width/14)+(width/10),height/6, 80*ratiox, 80*ratiox), FBModules.myProfilePicture,ScaleMode.StretchToFill);
		else GUI.DrawTexture(new Rect((width/14)+(width/10),height/6, 80*ratiox, 80*ratiox), senderProfilePic,ScaleMode.StretchToFill);
		GUI.Label(new Rect((width/14)+(2*width/10),height/6, (2*width/7),height/6), "Player Myself",font4Style);
		GUI.DrawTexture(new Rect(5*width/7, height/5, 54*ratiox, 28*ratiox), arrowTexturePlayer,ScaleMode.StretchToFill,true,0);
		GUI.Label(new Rect((5.5f*width/7),(height/5.2f), (2*width/7),height/6), ""+FBModules.myScore,font4Style);
		
		GUI.DrawTexture(new Rect((width/14),height/5 +height/12, 811*ratiox, 5*ratiox), listSeparator,ScaleMode.StretchToFill,true,0);
		
		if(Input.touchCount > 0)
		if(Input.GetTouch(0).phase == TouchPhase.Moved)
		{
			scrollPosition.y += Input.GetTouch(0).deltaPosition.y ;
		}
		
		GUILayout.BeginArea(new Rect((width/14),height/3.3f, width, 5*height/6));
		scrollPosition = GUILayout.BeginScrollView(scrollPosition, GUILayout.Width(width), GUILayout.Height(4*height/6));
		
		int i = 0;
		int index;
		for(;i!=FBModules.numberOfScores;i++)
		{
			index = i+1;
			GUILayout.BeginHorizontal();
				GUILayout.Label(""+index, font4Style,GUILayout.Width(width/10), GUILayout.Height(height/12));
				GUILayout.Label(FBModules.leaderboardUserTexture[i], GUILayout.Width(80*ratiox), GUILayout.Height(80*ratiox),GUILayout.MinWidth(width/10));
				GUILayout.Label(""+FBModules.friendScoresName[i], font4Style,GUILayout.Width((3*width/7)), GUILayout.Height(height/12));
				GUILayout.Label(arrowTexturePlayer, GUILayout.Width(54*ratiox), GUILayout.Height(28*ratiox));
				GUILayout.Label(""+FBModules.friendsScores[i], font4Style,GUILayout.Width((2*width/7)), GUILayout.Height(height/12));
			GUILayout.EndHorizontal();
			GUILayout.Label(listSeparator, GUILayout.Width(811*ratiox), GUILayout.Height(15*ratiox));
		}
		
		GUILayout.EndScrollView();
		GUILayout.EndArea();
		}
		GUILayout.EndArea();
		}
		else
		{
			if(GUI.Button(new Rect(6*width/14 +2*width/10,2*height/6, 2*width/7,height/6), fbLoginButton,buttonStyle)) FBModules.LoginFromLeaderboard();
		}
		EndPage();
	}
	
	/// <summary>
	/// Draws the credits image over the plain background and ends with the back button; it sets
	/// GUI.skin to helpSkin and switches buttonStyle to the first custom style of the skin field.
	/// </summary>
	public void ShowCredits()
	{
		screen_init();
		
		GUI.skin = helpSkin;
		// The box font follows the scale: 5 × ratiox truncated, so 7 at ratiox 1.5.
		GUI.skin.box.fontSize = (int)(5*ratiox);
		
		GUI.DrawTexture(new Rect(0,0,Screen.width, Screen.height), backgroundPlainTexture,ScaleMode.StretchToFill,false,0);
		
		GUI.DrawTexture(new Rect(0,0,Screen.width, Screen.height), creditBGTexture,ScaleMode.StretchToFill,true,0);

		GUI.skin = helpSkin;
		buttonStyle = skin.customStyles[0];
		EndPage();
	}
	
	
	
	/// <summary>
	/// Draws the help image with a box font of 10 × ratiox, then the back button.
	/// </summary>
	public void ShowHelpscreen()
	{
		screen_init();
		
		GUI.skin.box.fontSize = (int)(10*ratiox);
		
		GUI.DrawTexture(new Rect(0,0,Screen.width, Screen.height), backgroundPlainTexture,ScaleMode.StretchToFill,false,0);
		
		GUI.DrawTexture(new Rect(0,0,Screen.width, Screen.height), helpBGTexture,ScaleMode.StretchToFill,true,0);

		EndPage();
	}
	
	/// <summary>
	/// Draws the help page for both Instructions and Helpscreen: a tutorial plate whose press
	/// queues code 12, which flips the tutorial pref, its label image, and an on or off image for
	/// the current pref. Only the plate queues a press.
	/// </summary>
	public void ShowInstructions()
	{
		screen_init();
		GUI.skin = helpSkin;
		
		GUI.DrawTexture(new Rect(0,0,Screen.width, Screen.height), backgroundPlainTexture,ScaleMode.StretchToFill,false,0);
		
		GUI.DrawTexture(new Rect(0,0,Screen.width, Screen.height), helpBGTexture,ScaleMode.StretchToFill,true,0);
		
	// tutorial button
		if(GUI.Button(new Rect(100*ratiox,250*ratiox, 431*ratiox, 168*ratiox), tutorialPlateTexture,buttonStyle))
		{
			player.audio.PlayOneShot(buttonClickSound);
			sampleButtonTexture = helpTutorialTexture;
					helpTutorialTexture = helpTutorialTexture2;
					buttonClicked=1;
					buttonType= 12;
					clickTime=3;
		}
		if(GUI.Button(new Rect(120*ratiox,278*ratiox, 313*ratiox, 94*ratiox), helpTutorialTexture,buttonStyle))
		{
			
		}
		
		// The pref reading 0 shows tutorialOnTexture; any other value shows tutorialOffTexture.
		if(PlayerPrefs.GetInt("tutorial") == 0)
		{
			if(GUI.Button(new Rect(380*ratiox,275*ratiox, 103*ratiox, 102*ratiox), tutorialOnTexture,buttonStyle))
			{
				
			}
		}
		else
		{
			if(GUI.Button(new Rect(380*ratiox,275*ratiox, 103*ratiox, 102*ratiox), tutorialOffTexture,buttonStyle))
			{
				
			}
		}
		GUI.skin = helpSkin;
		buttonStyle = skin.customStyles[0];
		EndPage();
	}
	
	
	
	/// <summary>
	/// Draws a coming-soon panel whose click runs the same back-circle test as the hub.
	/// </summary>
	public void ShowStore()
	{
		screen_init();
		GUI.skin.box.fontSize = (int)(10*ratiox);
		
		GUI.DrawTexture(new Rect(0,0,Screen.width, Screen.height), backgroundPlainTexture,ScaleMode.StretchToFill,false,0);

		
		
		// working coming soon
		if(GUI.Button(new Rect(scalex+88*ratiox,scaley-305*ratiox, 1104*ratiox, 1330*ratiox), comingsoonBGTexture,buttonStyle))
		{
			//back button
			localClick.x = Input.mousePosition.x;
			localClick.y = Screen.height - Input.mousePosition.y;
		set_circle( 98, 92,	74, 28, 34);
		radius2 = Mathf.Sqrt(Mathf.Pow(localClick.x-circle_center.x,2) + Mathf.Pow(localClick.y-circle_center.y,2));
			
			if(radius2 < radius )
			{
				player.audio.PlayOneShot(buttonClickSound);
				if(currPage == Page.Main)
			{
				sampleButtonTexture = exitButtonTexture;
				exitButtonTexture = exitButtonTexture2;
				buttonClicked=1;
				buttonType= 5;
				clickTime=3;
			}
			else
			{
				sampleButtonTexture = backButtonTexture;
				backButtonTexture = backButtonTexture2;
				buttonClicked=1;
				buttonType= 4;
				clickTime=3;
			}
			}
		}
		
		EndPage();
	}
	
	
	
	/// <summary>
	/// Opens a GUILayout area of the given size centred on the screen: a 400 × 300 area on a 1280 ×
	/// 800 screen starts at (440, 250). The caller must close it with GUILayout.EndArea in the same
	/// pass.
	/// </summary>
	public void BeginPage(float width, float height)
	{
		GUILayout.BeginArea(new Rect((Screen.width - width) / 2,
		                             (Screen.height - height) / 2, width, height));
	}
	
	/// <summary>
	/// Opens an area at the top-left; like CustomSection, the caller must close it with
	/// GUILayout.EndArea.
	/// </summary>
	public void LeftMenu(float width, float height)
	{
		GUILayout.BeginArea(new Rect(0, 0, width, height));
	}
	
	public void CustomSection(float xCorr, float yCorr, float width, float height)
	{
		GUILayout.BeginArea(new Rect(xCorr, yCorr, width, height));
	}
	
	/// <summary>
	/// Ends a page by drawing the back button.
	/// </summary>
	public void EndPage()
	{
		ShowBackButton();
	}
	
	
	/// <summary>
	/// Top-left back button; on the main page it queues code 5, the quit dialog, and elsewhere code
	/// 4, which click_handler routes by page.
	/// </summary>
	public void ShowBackButton()
	{
		
		if(GUI.Button(new Rect(0*ratiox,0*ratiox,250*ratiox,252*ratiox), backButtonTexture,buttonStyle))
		{
			player.audio.PlayOneShot(buttonClickSound);
			if(currPage == Page.Main)
			{
				sampleButtonTexture = backButtonTexture;
				backButtonTexture = backButtonTexture2;
				buttonClicked=1;
				buttonType= 5;
				clickTime=3;
			}
			else
			{
				sampleButtonTexture = backButtonTexture;
				backButtonTexture = backButtonTexture2;
				buttonClicked=1;
				buttonType= 4;
				clickTime=3;
			}
		}
	}
	

/// <summary>
/// Closes the analytics session started in Start.
/// </summary>
public void OnApplicationQuit () {		
		FlurryAgent.Instance.onEndSession();
	}
	
	
/// <summary>
/// Reloads the three active objective indices from PlayerPrefs, as Awake does first, leaving
/// currObj1 to currObj3 and completedObjList as they were; set_obj_var updates all of them.
/// </summary>
public void Main () {
		activeObj[0] = PlayerPrefs.GetInt("ActiveObjectives1");
		activeObj[1] = PlayerPrefs.GetInt("ActiveObjectives2");
		activeObj[2] = PlayerPrefs.GetInt("ActiveObjectives3");
	}
	
}
