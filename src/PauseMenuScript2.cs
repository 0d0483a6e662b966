using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class PauseMenuScript2 : MonoBehaviour
{
    public GUISkin skin;
    
    /// <summary>
    /// Z coordinate given to every GL.Vertex3 call when the FPS graph is drawn.
    /// </summary>
    private float gldepth = -0.5f;

    /// <summary>
    /// Seconds of Time.time during which IsBeginning is true, so Pause will not unpause the game
    /// before that.
    /// </summary>
    private float startTime = 0.1f;

    public Material mat;

    private int tris;

    private int verts;

    /// <summary>
    /// Time.timeScale captured by PauseGame and by the save-me trigger just before they set it to
    /// zero.
    /// </summary>
    public static float savedTimeScale;

    private object pauseFilter;

    /// <summary>
    /// LateUpdate refreshes fps only while this flag or showfpsgraph is set.
    /// </summary>
    private bool showfps;

    private bool showtris;

    private bool showvtx;

    private bool showfpsgraph;

    public Color lowFPSColor = Color.red;

    public Color highFPSColor = Color.green;

    public int lowFPS = 30;

    public int highFPS = 50;

    public GameObject start;

    public string url = "unity.html";

    public Color statColor = Color.yellow;

    public string[] credits = new string[]
    {
        string.Empty,
        "A ZenlaVel Production",
        "Programming by ZenlaVel Team",
        "Copyright (c) 2012 ZenlaVel, Ltd"
    };

    public Texture[] crediticons;

    public string[] instructions = new string[]
    {
        string.Empty,
        "INSTRUCTIONS:",
        "Move  : use finger to move object"
    };

    /// <summary>
    /// Page currently open; OnGUI draws the pause panel only when this is Main, and None means no
    /// menu is open.
    /// </summary>
    public static Page_new currentPage_new;

    /// <summary>
    /// One FPS sample per pixel column: OnPostRender uses the index as x and the value as y, and
    /// ScrollFPS shifts it one slot left per render.
    /// </summary>
    private int[] fpsarray;

    private float fps;

    public AudioClip buttonClickSound;

    public AudioClip pauseTableSound;

    public AudioClip foodThrowSound;

    public currGuiMode currMode;

    /// <summary>
    /// Step counter for the panel sounds: 1 after the table sound, 2 after the throw sound, then 3
    /// and back to 0 as the buttons reach their rest row.
    /// </summary>
    public static int soundPlayed;

    public Transform gameOverPrefab;

    public GameObject musicHandler;

    /// <summary>
    /// Looks up the scene's audio sources by name and applies the stored settings: Sounds == 1
    /// mutes player, background and sound-handler audio, Music == 1 mutes the main camera, and any
    /// other value unmutes them.
    /// </summary>
    public void Awake()
    {
        background = GameObject.Find("Background");
        player = GameObject.Find("Player");
        mainCamera = GameObject.Find("Main Camera");
        soundsHandler = GameObject.Find("SoundHandler");

        if (PlayerPrefs.GetInt("Sounds") == 1)
        {
            player.audio.mute = true;
            background.audio.mute = true;
            soundsHandler.audio.mute = true;
        }
        else
        {
            player.audio.mute = false;
            background.audio.mute = false;
            soundsHandler.audio.mute = false;
        }
        
        if (PlayerPrefs.GetInt("Music") == 1)
            mainCamera.audio.mute = true;
        else
            mainCamera.audio.mute = false;

        showSaveMe = false;
    }

    /// <summary>
    /// Static reset for a fresh run: clears the countdown, the save-me offer, the sound step and
    /// the pause flag, closes the page and sets time back to normal speed. Update calls it when
    /// PauseMenuScript.pref_refreshscripts is 2.
    /// </summary>
    public static void todo_start()
    {
        showNumbers = 0;
        showSaveMe = false;
        background = GameObject.Find("Background");
        soundPlayed = 0;
        
        pause = false;
        currentPage_new = Page_new.None;

        Time.timeScale = 1f;
    }

    /// <summary>
    /// Resets per-level flags and opens the level paused on the Main page. isGameOverPrefab allows
    /// one game-over object for this level, and lifeCost 1 is the potion price of the first
    /// save-me. Until pref_guimode is set to 1 elsewhere, Update keeps calling PauseGame every
    /// frame.
    /// </summary>
    public void Start()
    {
        isNotEnoughPotions = false;
        isRestart = false;
        FlurryAgent.Instance.logEvent("Entered Level1 Scene");
        
        isGameOverPrefab = true;
        
        PauseMenuScript.pref_guimode = 0;
        PauseGame();
        currMode = currGuiMode.menu;
        lifeCost = 1;
        isPopUp = false;
        popUpFrames = 0;
    }

    /// <summary>
    /// Draws fpsarray in pixel coordinates once per material pass. GL.LINES joins vertices in
    /// pairs, so entries 0–1, 2–3 and so on each form one segment. It then scrolls the samples for
    /// the next frame.
    /// </summary>
    public void OnPostRender()
    {
        if (showfpsgraph && mat != null)
        {
            GL.PushMatrix();
            GL.LoadPixelMatrix();
            for (var i = 0; i < mat.passCount; ++i)
            {
                mat.SetPass(i);
                GL.Begin(GL.LINES);
                for (var j = 0; j < fpsarray.Length; j++)
                    GL.Vertex3(j, fpsarray[j], gldepth);
                GL.End();
            }
            GL.PopMatrix();
            ScrollFPS();
        }
   
    }

    /// <summary>
    /// Shifts every sample one slot left and writes the current fps into the last slot. At 1000 fps
    /// or more the write is skipped, so the last slot keeps its old value. For example, [10,20,30]
    /// with fps 40 gives [20,30,40], but with fps 1500 it gives [20,30,30].
    /// </summary>
    public void ScrollFPS()
    {
        for (var i = 1; i < fpsarray.Length; ++i)
            fpsarray[i - 1] = fpsarray[i];
        if (fps < 1000)
            fpsarray[fpsarray.Length - 1] = (int) fps;
    }

    public static bool IsDashboard()
    {
        return Application.platform == RuntimePlatform.OSXDashboardPlayer;
    }

    public static bool IsBrowser()
    {
        var flag = Application.platform == RuntimePlatform.WindowsWebPlayer;
        if (!flag)
            flag = Application.platform == RuntimePlatform.OSXWebPlayer;
        return flag;
    }

    /// <summary>
    /// Updating fps costs nothing unless one of the two FPS displays is switched on.
    /// </summary>
    public void LateUpdate()
    {  
        
        if (showfps || showfpsgraph)
            FPSUpdate();
    }

    /// <summary>
    /// Toggle used by the Escape key and the pause button. With no page open it pauses and opens
    /// Main. On Main it unpauses, except during the first startTime seconds. From any other page it
    /// returns to Main.
    /// </summary>
    public void Pause()
    {
        var currentPage = currentPage_new;
        if (currentPage == Page_new.None)
            PauseGame();
        else if (currentPage == Page_new.Main)
        {
            if (!IsBeginning())
                UnPauseGame();
        }
        else
            currentPage_new = Page_new.Main;
    }

    /// <summary>
    /// oneTexture through goTexture are the images of the countdown that OnGUI steps through after
    /// a resume.
    /// </summary>
    public Texture oneTexture;

    public Texture twoTexture;

    public Texture threeTexture;

    public Texture goTexture;
    
    public static bool isRestart;

    public GameObject player;
    
    public static GameObject background;
    
    public GameObject mainCamera;
    
    public GUIStyle buttonStyle;

    public Texture plateTexture;

    public Texture musicButtonTexture;

    public Texture musicButtonTexture2;

    public Texture musicButtonTexture3;

    public Texture soundsButtonTexture;

    public Texture soundsButtonTexture2;

    public Texture soundsButtonTexture3;

    public Texture resumeButtonTexture;

    public Texture resumeButtonTexture2;

    public Texture retryButtonTexture;

    public Texture retryButtonTexture2;

    public Texture quitButtonTexture;

    public Texture quitButtonTexture2;

    public Texture sampleButtonTexture;

    /// <summary>
    /// Click point first in GUI pixels, then set_circle turns it into unscaled units relative to
    /// the button being tested.
    /// </summary>
    public Vector2 localClick;

    /// <summary>
    /// Center and radius of the circular hit area, in the same button-local units as localClick.
    /// </summary>
    public Vector2 circle_center;

    public float radius;

    /// <summary>
    /// Distance from localClick to circle_center; a click counts when this is below radius.
    /// </summary>
    public float radius2;

    /// <summary>
    /// Uniform scale factor set by screen_init, the smaller of the width and height ratios to the
    /// design size. It is static, so other code reads the same value.
    /// </summary>
    public static float ratiox;

    public float ratioy;

    /// <summary>
    /// scalex and scaley are letterbox offsets in pixels that centre the design area on the screen.
    /// </summary>
    public float scalex;

    public float scaley;

    /// <summary>
    /// Design resolution that screen_init divides the screen size by.
    /// </summary>
    public float optimumx;

    public float optimumy;

    /// <summary>
    /// 1 while a press is waiting for click_handler; each branch there sets it back to 0.
    /// </summary>
    public int buttonClicked;

    /// <summary>
    /// Pending action for click_handler: 0 retry, 1 resume, 2 quit, 3 pause, 4 music toggle, 5
    /// sounds toggle.
    /// </summary>
    public int buttonType;

    /// <summary>
    /// Update frames left before the pending action runs, so the pressed texture stays on screen
    /// briefly.
    /// </summary>
    public int clickTime;

    /// <summary>
    /// y1, y2 and y3 are the design-unit heights of the retry, resume and quit buttons, and x1 is
    /// the plate's horizontal offset; 188 and 0 are their rest positions.
    /// </summary>
    public int y1;

    public int y2;

    public int y3;

    public int x1;

    public static bool pause;

    public GUISkin pauseSkin;

    public Texture pauseButtonTexture;

    public Texture pauseButtonTexture2;

    public static bool showSaveMe;

    /// <summary>
    /// Save-me timer: starts at 100 and drops by one per Update frame while the dialogue is shown.
    /// The game ends when it reaches 0.
    /// </summary>
    public static int showSaveMeTime;

    public Texture saveMeTextTexture;

    public Texture saveMeBGTexture;

    public Texture saveMeBarTexture;

    /// <summary>
    /// Keeps OnGUI from creating more than one game-over object per level; Start sets it back to
    /// true.
    /// </summary>
    public static bool isGameOverPrefab;
    
    /// <summary>
    /// Set by OnGUI whenever the save-me dialogue is drawn and cleared by Update. OnGUI can run
    /// several times per frame, so this flag keeps the timer to one tick per Update.
    /// </summary>
    public bool my_special;

    public static int potionUsed;    
    
    /// <summary>
    /// Potions charged for the next save-me; it starts at 1 and grows by 2 after each purchase,
    /// giving 1, 3, 5.
    /// </summary>
    public static int lifeCost;
    
    public static bool isNotEnoughPotions;
    
    public int popUpFrames;
    
    public bool isPopUp;

    public GUIStyle popUpAlertStyle;  
    
    /// <summary>
    /// Frame count for the pop-up alert; popUpAlert counts popUpFrames down and clears isPopUp
    /// below 1.
    /// </summary>
    public int fixedPopUpFrames = 50; 
    
    /// <summary>
    /// Countdown state: 0 off, 1 start, 2 shows three, 3 two, 4 one, 5 go, and 6 finishes and
    /// unpauses.
    /// </summary>
    public static int showNumbers;
    
    /// <summary>
    /// Size of the countdown image in percent. It starts at 200, and Update lowers it by 5 per
    /// frame down to 100, so each number shows for 20 frames.
    /// </summary>
    public int currentScaling;

    public void Update()
    {
        bool again = true;
        // Runs the shared reset once, then moves the counter past 2 so it isn't repeated.
        if (PauseMenuScript.pref_refreshscripts == 2)
        {
            todo_start();
            PauseMenuScript.pref_refreshscripts++;
        }
        if (PauseMenuScript.pref_guimode == 1)
        {
            // The retry path in click_handler sets this preference before reloading the level, and
            // it is consumed here to unpause the new level once.
            if (PlayerPrefs.GetInt("removepause") == 1)
            {
                PlayerPrefs.SetInt("removepause", 0);
                UnPauseGame();
            }

            // The objects are looked up again every frame, which picks up new instances after
            // Application.LoadLevel replaces the scene.
            background = GameObject.Find("Background");
            player = GameObject.Find("Player");
            mainCamera = GameObject.Find("Main Camera");
            musicHandler = GameObject.Find("MusicHandler");
            soundsHandler = GameObject.Find("SoundHandler");
            
            musicHandler.audio.mute = true;
            
            if (PlayerPrefs.GetInt("Sounds") == 1)
            {
                player.audio.mute = true;
                background.audio.mute = true;
                soundsHandler.audio.mute = true;
            }
            else
            {
                player.audio.mute = false;
                background.audio.mute = false;
                soundsHandler.audio.mute = false;
            }
            
            if (PlayerPrefs.GetInt("Music") == 1)
                mainCamera.audio.mute = true;
            else
                mainCamera.audio.mute = false;

            if (!pause)
            {
                y1 = 188;
                y2 = 188;
                y3 = 188;
            }

            // A Home or Menu key press skips the rest of this frame, including click_handler.
            if(Input.GetKeyDown(KeyCode.Home) || Input.GetKeyDown(KeyCode.Menu))
                return;
            
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                player.audio.PlayOneShot(buttonClickSound);
                Pause();
            }
            else
            {
                // Opens the save-me offer once three or more food items are left outside the
                // tutorial. It freezes time and audio and starts the 100-tick timer.
                if (PlayerScript.foodleft >= 3 && !showSaveMe && !ThrowFoodScript.tutorial)
                {
                    showSaveMe = true;
                    pause = true;
                    showSaveMeTime = 100;
                    savedTimeScale = Time.timeScale;
                    Time.timeScale = 0;
                    AudioListener.pause = true;
                }
                // While paused with no save-me, the panel slides in. Otherwise it is parked
                // off-screen at x1 1280 and y 820/1020/1220, ready to slide in next time.
                if (pause == again && !showSaveMe)
                {
                    if (x1 == Screen.width && soundPlayed == 0)
                    {
                        player.audio.PlayOneShot(pauseTableSound);
                        soundPlayed = 1;
                    }
                    else
                    {
                        if (x1 == 0 && y1 == Screen.height && soundPlayed == 1)
                        {
                            player.audio.PlayOneShot(foodThrowSound);
                            soundPlayed = 2;
                        }
                        if (x1 == 0 && y1 == 188 && soundPlayed == 2)
                            soundPlayed = 3;
                        if (x1 == 0 && y2 == 188 && soundPlayed == 3)
                            soundPlayed = 0;
                    }
                    
                    // The plate slides first, 100 units per frame: x1 goes 1280, 1180, … 80, then
                    // clamps to 0 after 13 frames. After that each button rises 100 per frame and
                    // clamps at 188. y1 arrives after 7 frames, y2 after 9 and y3 after 11, so
                    // they land one after another.
                    if (x1 == 0)
                    {
                        if (y1 != 188)
                            y1 -= 100;
                        if (y2 != 188)
                            y2 -= 100;
                        if (y3 != 188)
                            y3 -= 100;
                        
                        if (y1 < 188)
                            y1 = 188;
                        if (y2 < 188)
                            y2 = 188;
                        if (y3 < 188)
                            y3 = 188;
                    }
                    else
                    {
                        x1 -= 100;
                        if (x1 < 0)
                            x1 = 0;          
                    }
                }
                else
                {
                    y1 = 820;
                    y2 = 1020;
                    y3 = 1220;
                    x1 = 1280;
                }
                
                // Runs click_handler up to its first yield in this same frame, so the clickTime
                // countdown advances once per Update.
                StartCoroutine_Auto(click_handler());
                
                
                if (my_special)
                {
                    if(!PauseMenuScript.isGoToStorePopUp && !isNotEnoughPotions)
                        showSaveMeTime--;
                    
                    my_special = false;
                }
                    
                
                // Shrinks the countdown image by 5 percent a frame; OnGUI moves on to the next
                // number when it reaches exactly 100.
                if (showNumbers > 0 && currentScaling > 100)
                    currentScaling -= 5;
            }
            
   
        }
        else
            PauseGame();
    }

    /// <summary>
    /// Counts clickTime down each call and acts on the third call after a press, when it reaches 0.
    /// Every branch first puts back the normal texture that the button_* method saved in
    /// sampleButtonTexture.
    /// </summary>
    public System.Collections.IEnumerator click_handler()
    {
        if (buttonClicked == 1 && clickTime != 0)
            clickTime--;
        if (buttonClicked == 1 && clickTime == 0)
        {
            if (buttonType == 0)
            {
                retryButtonTexture = sampleButtonTexture;
                buttonClicked = 0;
                pause = false;
                showSaveMe = false;
                PlayerScript.Reset();
                Application.LoadLevel("Level1");
                // The preferences are set only after the end of the frame in which the reload was
                // requested.
                yield return new WaitForEndOfFrame();
                PauseMenuScript.pref_startgame = 1;
                PauseMenuScript.pref_refreshscripts = 7;
                PauseMenuScript.pref_gotoscene = 1;
                PlayerPrefs.SetInt("removepause", 1);
            }

            if (buttonType == 1)
            {
                resumeButtonTexture = sampleButtonTexture;
                buttonClicked = 0;
                // Resume doesn't unpause here; it starts the countdown, and OnGUI unpauses when
                // the countdown ends.
                showNumbers = 1;
            }

            if (buttonType == 2)
            {
                quitButtonTexture = sampleButtonTexture;
                buttonClicked = 0;
                PauseMenuScript.pref_refreshscripts = 7;
                PauseMenuScript.pref_gotoscene = 1;
                PauseMenuScript.pref_guimode = 0;
                // Reloads with pref_guimode 0, so the new scene's Update keeps the game paused.
                Application.LoadLevel("Level1");
            }

            if (buttonType == 3)
            {
                pauseButtonTexture = sampleButtonTexture;
                buttonClicked = 0;
                Pause();
            }

            // Flips the stored Music setting and mutes or unmutes the main camera to match.
            if (buttonType == 4)
                if (PlayerPrefs.GetInt("Music") == 0)
                {
                    musicButtonTexture3 = sampleButtonTexture;
                    buttonClicked = 0;
                    mainCamera.audio.mute = true;
                    PlayerPrefs.SetInt("Music", 1);
                }
                else
                {
                    musicButtonTexture = sampleButtonTexture;
                    buttonClicked = 0;
                    mainCamera.audio.mute = false;
                    PlayerPrefs.SetInt("Music", 0);
                }

            // Flips the stored Sounds setting and mutes or unmutes the player, background and
            // sound-handler audio together.
            if (buttonType == 5)
                if (PlayerPrefs.GetInt("Sounds") == 0)
                {
                    soundsButtonTexture3 = sampleButtonTexture;
                    buttonClicked = 0;
                    player.audio.mute = true;
                    background.audio.mute = true;
                    soundsHandler.audio.mute = true;
                    PlayerPrefs.SetInt("Sounds", 1);
                }
                else
                {
                    soundsButtonTexture = sampleButtonTexture;
                    buttonClicked = 0;
                    player.audio.mute = false;
                    background.audio.mute = false;
                    soundsHandler.audio.mute = false;
                    PlayerPrefs.SetInt("Sounds", 0);
                }
        }
    }

    /// <summary>
    /// Frames per second as 1 / smoothDeltaTime; for example, 0.02 s gives 50. It is left unchanged
    /// while time is stopped or the delta is zero.
    /// </summary>
    public void FPSUpdate()
    {
        var delta = Time.smoothDeltaTime;
        if (!IsGamePaused() && delta != 0)
            fps = 1/delta;
    }

    /// <summary>
    /// Opens a GUILayout area of the given size centred on the screen; for example, 400×300 on a
    /// 1280×720 screen starts at (440, 210). Each call must be followed by EndPage.
    /// </summary>
    public void BeginPage(float width, float height)
    {
        GUI.skin = pauseSkin;
        GUILayout.BeginArea(
            new Rect((Screen.width - width)/2,
                (Screen.height - height)/2,
                width,
                height),
            GUI.skin.box);
    }

    public void EndPage()
    {
        GUILayout.EndArea();
        if (currentPage_new != Page_new.Main)
        {
        }
    }

    public bool IsBeginning()
    {
        return Time.time < startTime;
    }

    /// <summary>
    /// Turns localClick from screen pixels into button-local design units: it subtracts the
    /// letterbox offset and the button's scaled top-left corner (i_x, i_y), then divides by ratiox.
    /// With ratiox 0.5, no offset, click x 200 and i_x 317, this gives (200 − 158.5) / 0.5 = 83. It
    /// changes localClick in place, so localClick must hold fresh pixel coordinates before each
    /// call.
    /// </summary>
    public void set_circle(float c_x, float c_y, float r, float i_x, float i_y)
    {
        localClick.x -= scalex;
        localClick.y -= scaley;
        localClick.x -= i_x*ratiox;
        localClick.y -= i_y*ratiox;
        localClick.x /= ratiox;
        localClick.y /= ratiox;
        circle_center.x = c_x;
        circle_center.y = c_y;
        radius = r;
    }

    /// <summary>
    /// Fits the design area to the screen: ratiox is the smaller of the two axis ratios. If the
    /// screen is larger than the design in both axes, ratiox becomes 1 and the panel is drawn
    /// unscaled and centred. With a 1280×800 design on a 960×800 screen, ratiox = 0.75, scalex = 0
    /// and scaley = (800 − 600) / 2 = 100.
    /// </summary>
    public void screen_init()
    {
        scalex = 0;
        scaley = 0;
        ratiox = Screen.width/optimumx;
        ratioy = Screen.height/optimumy;
        if (ratioy < ratiox)
            ratiox = ratioy;
        if (Screen.width > optimumx)
            scalex = (Screen.width - optimumx)/2;
        else
            scalex = (Screen.width - optimumx*ratiox)/2;
        if (Screen.height > optimumy)
            scaley = (Screen.height - optimumy)/2;
        else
            scaley = (Screen.height - optimumy*ratiox)/2;
        if (Screen.width > optimumx && Screen.height > optimumy)
            ratiox = 1;
    }

    /// <summary>
    /// Records a pending retry: saves the normal texture, shows the pressed one and gives
    /// click_handler three frames before it acts. The other button_* methods follow the same
    /// pattern with their own type.
    /// </summary>
    public void button_restart()
    {
        sampleButtonTexture = retryButtonTexture;
        retryButtonTexture = retryButtonTexture2;
        buttonClicked = 1;
        buttonType = 0;
        clickTime = 3;
    }

    public void button_quit()
    {
        sampleButtonTexture = quitButtonTexture;
        quitButtonTexture = quitButtonTexture2;
        buttonClicked = 1;
        buttonType = 2;
        clickTime = 3;
    }

    public void button_resume()
    {
        sampleButtonTexture = resumeButtonTexture;
        resumeButtonTexture = resumeButtonTexture2;
        buttonClicked = 1;
        buttonType = 1;
        clickTime = 3;
    }

    public void button_pause()
    {
        sampleButtonTexture = pauseButtonTexture;
        pauseButtonTexture = pauseButtonTexture2;
        buttonClicked = 1;
        buttonType = 3;
        clickTime = 3;
    }

    /// <summary>
    /// OnGUI draws only when pref_guimode is 1, and it recomputes the scale on every call so
    /// rectangles follow screen size changes.
    /// </summary>
    public void OnGUI()
    {
        if (PauseMenuScript.pref_guimode == 1)
        {
            screen_init();
            if (pauseSkin != null)
                GUI.skin = pauseSkin;
            buttonStyle = pauseSkin.button;
            // The pause button sits at the bottom-left corner and is partly off-screen to the
            // left.
            if (GUI.Button(new Rect((-40)*ratiox, Screen.height - 237*ratiox, 277*ratiox, 277*ratiox), pauseButtonTexture, buttonStyle))
            {
                player.audio.PlayOneShot(buttonClickSound);
                button_pause();
            }
            if (IsGamePaused())
            {
                GUI.color = statColor;
                if (currentPage_new == Page_new.Main && !showSaveMe)
                    PauseMenu();
            }
            // Once the save-me timer runs out, the game ends: time resumes, one game-over object
            // is created, a combo of 3 or more is added to the score, the high-score flag is set
            // if the stored best is beaten, and every Food-tagged object is destroyed.
            if (showSaveMe)
            {
                if (showSaveMeTime <= 0)
                {
                    UnPauseGame();
                    if (isGameOverPrefab)
                    {
                        Transform newgameOverPrefab = null;
                        newgameOverPrefab =
                            (Transform) Instantiate(gameOverPrefab, new Vector3(0, 0, 0), Quaternion.identity);
                        isGameOverPrefab = false;
                    }
                    PlayerScript.endGame = true;

                    if (PlayerScript.endGame)
                    {
                        if (PlayerScript.comboVolley >= 3) 
                            PlayerScript.playerScore = PlayerScript.playerScore + PlayerScript.comboVolley;
                        if (PlayerScript.playerScore > PlayerPrefs.GetInt("highscore"))
                            PlayerScript.HSBroken = 1;
                        
                        FoodScript.GameOver();
                        GameObject[] food = GameObject.FindGameObjectsWithTag("Food");
                        for (int i = 0, length = food.Length; i < length; i++)
                            Destroy((food[i]));
                    }
                    else
                    {
                        PlayerScript.foodleft = 0;
                        showSaveMe = false;
                        pause = false;
                    }
                }
                else
                {
                    saveMeDailogue();
                    my_special = true;
                }
            }

            // Countdown state machine. Each image is drawn with its top-left corner at the screen
            // centre and a side of 100 × ratiox × currentScaling / 100, so at ratiox 1 it shrinks
            // from 200 to 100 pixels. State 1 closes the menu, and state 6 resets everything and
            // unpauses.
            if (showNumbers > 0)
            {
                if (showNumbers == 1)
                {
                    currentPage_new = Page_new.None;
                    currentScaling = 200;
                    showNumbers = 2;
                }
                else if (showNumbers == 2)
                {
                    GUI.DrawTexture(new Rect(Screen.width / 2, Screen.height / 2, 100 * ratiox * currentScaling / 100, 100 * ratiox * currentScaling / 100), threeTexture, ScaleMode.ScaleToFit, true, 0);
                    if (currentScaling == 100)
                    {
                        showNumbers = 3;
                        currentScaling = 200;
                    }
                }
                else if (showNumbers == 3)
                {
                    GUI.DrawTexture(new Rect(Screen.width / 2, Screen.height / 2, 100 * ratiox * currentScaling / 100, 100 * ratiox * currentScaling / 100), twoTexture, ScaleMode.ScaleToFit, true, 0);
                    if (currentScaling == 100)
                    {
                        showNumbers = 4;
                        currentScaling = 200;
                    }
                }                
                else if (showNumbers == 4)
                {
                    GUI.DrawTexture(new Rect(Screen.width / 2, Screen.height / 2, 100 * ratiox * currentScaling / 100, 100 * ratiox * currentScaling / 100), oneTexture, ScaleMode.ScaleToFit, true, 0);
                    if (currentScaling == 100)
                    {
                        showNumbers = 5;
                        currentScaling = 200;
                    }
                }
                else if (showNumbers == 5)
                {
                    
                    GUI.DrawTexture(new Rect(Screen.width / 2, Screen.height / 2, 100 * ratiox * currentScaling / 100, 100 * ratiox * currentScaling / 100), goTexture, ScaleMode.ScaleToFit, true, 0);
                    if (currentScaling == 100)
                        showNumbers = 6;
                }
                else
                {
                    showNumbers = 0;
                    currentScaling = 200;
                    UnPauseGame();
                }
            }
                
        }
    }
    
    /// <summary>
    /// Draws the message and takes one frame off popUpFrames per call, hiding the alert once the
    /// count drops below 1.
    /// </summary>
    public void popUpAlert(string message)
    {
        GUI.Label(new Rect(400*ratiox, 350*ratiox, 200*ratiox, 100*ratiox), message, popUpAlertStyle);
        popUpFrames--;
        if (popUpFrames < 1)
            isPopUp = false;
    }

    /// <summary>
    /// Hidden, with its timer frozen in Update, while a store pop-up is open or the player is short
    /// of potions. Tapping the banner checks the balance against lifeCost. If it is enough, it
    /// pays, raises the cost by 2, clears the food and resumes. Otherwise it sets
    /// isNotEnoughPotions.
    /// </summary>
    public void saveMeDailogue()
    {
        if (!PauseMenuScript.isGoToStorePopUp && !isNotEnoughPotions)
        {
            if (GUI.Button(new Rect(340*ratiox, 250*ratiox, 613*ratiox, 174*ratiox), saveMeBGTexture, buttonStyle))
            {
                if (com.soomla.unity.StoreInventory.GetItemBalance("currency_potion") >= lifeCost)
                {
                    player.audio.PlayOneShot(buttonClickSound);
                    showSaveMe = false;
                    pause = false;
                    PlayerScript.foodleft = 0;
                    com.soomla.unity.StoreInventory.TakeItem("currency_potion", lifeCost);
                    lifeCost += 2;
                    PauseMenuScript.potionBalance = com.soomla.unity.StoreInventory.GetItemBalance("currency_potion");
                    UnPauseGame();
            
                    GameObject[] food = GameObject.FindGameObjectsWithTag("Food");
                    for (int i = 0, length = food.Length; i < length; i++)
                        Destroy((food[i]));
                }
                else
                {
                    Debug.Log("Not enough potions");
                    isNotEnoughPotions = true;
                }
            }
        
            // The progress bar fills as the timer falls: at 100 it has zero width, and at 50 it is
            // half of 613 × ratiox.
            GUI.DrawTexture(new Rect(340*ratiox, 250*ratiox, 613*ratiox*(100 - showSaveMeTime)/100, 174*ratiox), saveMeBarTexture, ScaleMode.StretchToFill, true, 0);
            GUI.DrawTexture(new Rect(375*ratiox, 270*ratiox, 538*ratiox, 124*ratiox), saveMeTextTexture, ScaleMode.StretchToFill, true, 0);
        
            GUI.Label(new Rect(755*ratiox, 295*ratiox, 200*ratiox, 160*ratiox), ""+lifeCost, ThrowFoodScript.font3Style);

            GUI.Label(new Rect(440*ratiox, 350*ratiox, 400*ratiox, 160*ratiox), "---only " + com.soomla.unity.StoreInventory.GetItemBalance("currency_potion") + " left---", ThrowFoodScript.font2Style);
        }
    }

    /// <summary>
    /// The plate is one large button, and a click on it is sorted into retry, resume or quit by
    /// testing three circles in design units. GUI y runs downward while Input.mousePosition y runs
    /// upward, so y is flipped before each test.
    /// </summary>
    public void PauseMenu()
    {
        screen_init();
        buttonStyle = pauseSkin.button;
        GUI.skin.button.fontSize = GUI.skin.box.fontSize = GUI.skin.textField.fontSize = 40;
        if (GUI.Button(new Rect(scalex + x1*ratiox, scaley + 180*ratiox, 1280*ratiox, 394*ratiox),
            plateTexture, buttonStyle))
        {
            screen_init();
            localClick.x = Input.mousePosition.x;
            localClick.y = Screen.height - Input.mousePosition.y;
            set_circle(90, 88, 89, 317, 273);
            radius2 = Mathf.Sqrt(Mathf.Pow(localClick.x - circle_center.x, 2) + Mathf.Pow(localClick.y - circle_center.y, 2));
            if (radius2 < radius)
            {
                button_restart();
                player.audio.PlayOneShot(buttonClickSound);
            }
            else
            {
                localClick.x = Input.mousePosition.x;
                localClick.y = Screen.height - Input.mousePosition.y;
                set_circle(89, 84, 87, 558, 277);
                radius2 = Mathf.Sqrt(Mathf.Pow(localClick.x - circle_center.x,
                                                2) +
                                        Mathf.Pow(localClick.y - circle_center.y, 2));
                if (radius2 < radius)
                {
                    button_resume();
                    player.audio.PlayOneShot(buttonClickSound);
                }
                else
                {
                    localClick.x = Input.mousePosition.x;
                    localClick.y = Screen.height - Input.mousePosition.y;
                    set_circle(94, 78, 88, 792, 282);
                    radius2 = Mathf.Sqrt(Mathf.Pow(localClick.x - circle_center.x,
                                                    2) +
                                            Mathf.Pow(localClick.y - circle_center.y, 2));
                    if (radius2 < radius)
                    {
                        button_quit();
                        player.audio.PlayOneShot(buttonClickSound);
                    }
                }
            }
        }
        
        // The music button is drawn with one of two textures depending on the stored setting. A
        // click counts only inside its circle and then records a type-4 press.
        if (PlayerPrefs.GetInt("Music") == 0)
            if (GUI.Button(new Rect(scalex + 350*ratiox, scaley + 50*ratiox, 243*ratiox, 243*ratiox), musicButtonTexture, buttonStyle))
            {
                localClick.x = Input.mousePosition.x;
                localClick.y = Screen.height - Input.mousePosition.y;
                set_circle(65, 60, 62, 457, 67);
                radius2 = Mathf.Sqrt(Mathf.Pow(localClick.x - circle_center.x, 2) + Mathf.Pow(localClick.y - circle_center.y, 2));
                if (radius2 < radius)
                {
                    player.audio.PlayOneShot(buttonClickSound);
                    sampleButtonTexture = musicButtonTexture3;
                    musicButtonTexture3 = musicButtonTexture2;
                    buttonClicked = 1;
                    buttonType = 4;
                    clickTime = 3;
                }
            }


        if (PlayerPrefs.GetInt("Music") == 1)
            if (GUI.Button(new Rect(scalex + 350*ratiox, scaley + 50*ratiox, 243*ratiox, 243*ratiox), musicButtonTexture3, buttonStyle))
            {
                localClick.x = Input.mousePosition.x;
                localClick.y = Screen.height - Input.mousePosition.y;
                set_circle(65, 60, 62, 457, 67);
                radius2 = Mathf.Sqrt(Mathf.Pow(localClick.x - circle_center.x, 2) + Mathf.Pow(localClick.y - circle_center.y, 2));
                if (radius2 < radius)
                {
                    player.audio.PlayOneShot(buttonClickSound);
                    sampleButtonTexture = musicButtonTexture;
                    musicButtonTexture = musicButtonTexture2;
                    buttonClicked = 1;
                    buttonType = 4;
                    clickTime = 3;
                }
            }

        // The sounds button works the same way as the music one and records a type-5 press.
        if (PlayerPrefs.GetInt("Sounds") == 0)
            if (GUI.Button(new Rect(scalex + 550*ratiox, scaley + 50*ratiox, 257*ratiox, 241*ratiox), soundsButtonTexture, buttonStyle))
            {
                localClick.x = Input.mousePosition.x;
                localClick.y = Screen.height - Input.mousePosition.y;
                set_circle(59, 51, 59, 672, 67);
                radius2 = Mathf.Sqrt(Mathf.Pow(localClick.x - circle_center.x, 2) + Mathf.Pow(localClick.y - circle_center.y, 2));
                if (radius2 < radius)
                {
                    player.audio.PlayOneShot(buttonClickSound);
                    sampleButtonTexture = soundsButtonTexture3;
                    soundsButtonTexture3 = soundsButtonTexture2;
                    buttonClicked = 1;
                    buttonType = 5;
                    clickTime = 3;
                }
            }

        if (PlayerPrefs.GetInt("Sounds") == 1)
            if (GUI.Button(new Rect(scalex + 550*ratiox, scaley + 50*ratiox, 257*ratiox, 241*ratiox), soundsButtonTexture3, buttonStyle))
            {
                localClick.x = Input.mousePosition.x;
                localClick.y = Screen.height - Input.mousePosition.y;
                set_circle(59, 51, 59, 672, 67);
                radius2 = Mathf.Sqrt(Mathf.Pow(localClick.x - circle_center.x, 2) + Mathf.Pow(localClick.y - circle_center.y, 2));
                if (radius2 < radius)
                {
                    player.audio.PlayOneShot(buttonClickSound);
                    sampleButtonTexture = soundsButtonTexture;
                    soundsButtonTexture = soundsButtonTexture2;
                    buttonClicked = 1;
                    buttonType = 5;
                    clickTime = 3;
                }
            }


        // The retry, resume and quit buttons ride on y1–y3, so they rise with the slide-in
        // animation and can also be pressed directly.
        if (GUI.Button(new Rect(scalex + 472*ratiox, scaley + y2*ratiox, 349*ratiox, 349*ratiox), resumeButtonTexture, buttonStyle))
            button_resume();
        if (GUI.Button(new Rect(scalex + 232*ratiox, scaley + y1*ratiox, 349*ratiox, 349*ratiox), retryButtonTexture,
            buttonStyle))
            button_restart();
        if (GUI.Button(new Rect(scalex + 712*ratiox, scaley + y3*ratiox, 349*ratiox, 349*ratiox), quitButtonTexture,
            buttonStyle))
            button_quit();
    }

    /// <summary>
    /// Adds up triangle and vertex counts over the meshes of every GameObject in the scene; the
    /// triangle count is the index count divided by 3.
    /// </summary>
    public void GetObjectStats()
    {
        verts = 0;
        tris = 0;
        var gameObjects = (GameObject[]) FindObjectsOfType(typeof (GameObject));
        
        foreach (var gameObject in gameObjects)
            GetObjectStats(gameObject);
    }

    public void GetObjectStats(GameObject @object)
    {
        Component[] components = @object.GetComponentsInChildren(typeof (MeshFilter));
        
        foreach (MeshFilter meshFilter in components)
        {
            tris += (meshFilter.sharedMesh.triangles).Length/3;
            verts += meshFilter.sharedMesh.vertexCount;
        }
    }

    /// <summary>
    /// Pauses by setting the time scale to zero, which is the condition IsGamePaused checks, and
    /// opens the Main page.
    /// </summary>
    public void PauseGame()
    {
        pause = true;
        savedTimeScale = Time.timeScale;
        Time.timeScale = 0;
        currentPage_new = Page_new.Main;
    }

    /// <summary>
    /// Clears the pause flag, runs time at normal speed, resumes audio and closes the menu page.
    /// </summary>
    public void UnPauseGame()
    {
        pause = false;
        Time.timeScale = savedTimeScale;
        Time.timeScale = 1;
        AudioListener.pause = false;
        currentPage_new = Page_new.None;
    }

    public bool IsGamePaused()
    {
        return Time.timeScale == 0;
    }
    
    /// <summary>
    /// A pause value of true ends the Flurry session and false starts it again.
    /// </summary>
    public void OnApplicationPause(bool pause)
    {
        // When no agent instance exists, the event is only logged.
        if (FlurryAgent.Instance == null)
            UnityEngine.Debug.Log("dude no flurry agent found");
        else if (!pause)
            FlurryAgent.Instance.onStartSession("YOUR_FLURRY_API_KEY");
        else
            FlurryAgent.Instance.onEndSession();
            
    }
    
    /// <summary>
    /// Logs the quit event before ending the analytics session.
    /// </summary>
    public void OnApplicationQuit()
    {
        FlurryAgent.Instance.logEvent("Level Game Quit");
        FlurryAgent.Instance.onEndSession();
    }

    /// <summary>
    /// Audio source object for sound effects, looked up by name and muted together with the player
    /// and background.
    /// </summary>
    public static GameObject soundsHandler;

    public PlayerScript PS;
}
