/*
 * Runs the results screen shown after a game. On entry it folds the run's bonus counters from
 * PlayerScript into the score, updates stored and posted high scores, adds the run's statistics to
 * PlayerPrefs totals and replaces completed objectives among the three active ones. OnGUI then
 * plays a sequence keyed to timer, which Update advances: a bonus panel slides down, its amounts
 * count into the displayed score, it slides back up, then objective bars fill and the level bar
 * updates. Objective data sits in four static parallel arrays indexed by objective number, and
 * activeObj names the three on show.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityScript.Lang;

[System.Serializable]
public class ResultScript : UnityEngine.MonoBehaviour
{
    public UnityEngine.AudioClip buttonClickSound = null;
    public UnityEngine.GUIStyle fontStyle1 = null;
    public UnityEngine.GUIStyle fontStyle2 = null;
    public UnityEngine.GUIStyle fontStyle3 = null;
    public UnityEngine.GUIStyle fontStyle4 = null;
    public UnityEngine.GUIStyle fontStyle = null;
    public UnityEngine.GUIStyle font2Style1 = null;
    public UnityEngine.GUIStyle font2Style2 = null;
    public UnityEngine.GUIStyle font2Style3 = null;
    public UnityEngine.GUIStyle font2Style4 = null;
    public UnityEngine.GUIStyle font2Style = null;
    public UnityEngine.GUIStyle font3Style = null;
    /// <summary>
    /// current_level and current_objDone describe progress before this run's objectives are
    /// processed, and final_level and final_objDone describe it after; draw_level moves the
    /// displayed current values to the final ones. objDone is the completed count modulo 3, so it
    /// runs from 0 to 2 within a level.
    /// </summary>
    public int current_level = -1;
    public int current_objDone = -1;
    public int final_level = -1;
    public int final_objDone = -1;
    /// <summary>
    /// Indexes into the objective arrays for the three challenges on show. It is static, so
    /// getLevel and getNoObjCompleted can read it without an instance; it is loaded from the
    /// ActiveObjectives1..3 PlayerPrefs keys and written back to them.
    /// </summary>
    public static int[] activeObj = new int[3];
    /// <summary>
    /// Set by ObjectiveProcessing when final_level exceeds current_level; draw_level then fills the
    /// level bar before it shows the new level.
    /// </summary>
    public bool levelFinished = false;
    public UnityEngine.Texture challengesBGTexture = null;
    /// <summary>
    /// Per-slot display state for the three challenges: current_challengeN is the index drawn,
    /// current_percentageN the bar fill being animated and final_percentageN its target.
    /// challengeN_done marks a completed slot, and new_challengeN is the index that replaces it
    /// after the slide-out animation.
    /// </summary>
    public int current_challenge1 = -1;
    public int current_challenge2 = -1;
    public int current_challenge3 = -1;
    public float current_percentage1 = -1;
    public float current_percentage2 = -1;
    public float current_percentage3 = -1;
    public float final_percentage1 = -1;
    public float final_percentage2 = -1;
    public float final_percentage3 = -1;
    public bool challenge1_done = false;
    public bool challenge2_done = false;
    public bool challenge3_done = false;
    public int new_challenge1 = -1;
    public int new_challenge2 = -1;
    public int new_challenge3 = -1;
    public UnityEngine.Texture challengeTexture = null;
    public UnityEngine.Texture challengeTexture2 = null;
    public UnityEngine.Texture samplechallengeTexture = null;
    public UnityEngine.Texture challengeBarTexture = null;
    public UnityEngine.Texture challengeBarTexture2 = null;
    public UnityEngine.Texture newHighScoreTexture = null;
    public UnityEngine.Texture sliderupTexture = null;
    public string objectiveText = "sample objective";
    public string objectiveText2 = "sample objective description";
    public int sample_percentage = 0;
    /// <summary>
    /// show_bonusN marks which bonus rows draw_bonus draws; at timer 3 each one is set for a
    /// nonzero bonusNscore.
    /// </summary>
    public bool show_bonus1 = false;
    public bool show_bonus2 = false;
    public bool show_bonus3 = false;
    public bool show_bonus4 = false;
    public bool show_bonus5 = false;
    public bool show_bonus6 = false;
    /// <summary>
    /// start_animation1..3 fill the bar of slot 1..3, and start_animation21..23 then slide a
    /// completed card off to the left before its replacement appears. draw_challenges runs them as
    /// a chain: slot 1 before 2 before 3.
    /// </summary>
    public bool start_animation1 = false;
    public bool start_animation2 = false;
    public bool start_animation3 = false;
    public bool start_animation21 = false;
    public bool start_animation22 = false;
    public bool start_animation23 = false;
    /// <summary>
    /// Height in design units that the bonus panel drops by. OnGUI builds it at timer 3 from the
    /// number of visible bonus rows.
    /// </summary>
    public int slider_length = 0;
    public bool bonus_animationstart = false;
    public int bonus_animationtime = -1;
    /// <summary>
    /// Parallel static lists: entry n of Objectives, ObjectiveLimit, ObjectiveNames and
    /// ObjectiveDescs all describe objective n. ObjectiveInitializer appends to them, so they have
    /// to be empty beforehand, which refresh ensures.
    /// </summary>
    public static UnityScript.Lang.Array Objectives = new UnityScript.Lang.Array();
    public static UnityScript.Lang.Array ObjectiveLimit = new UnityScript.Lang.Array();
    public static UnityScript.Lang.Array ObjectiveNames = new UnityScript.Lang.Array();
    public static UnityScript.Lang.Array ObjectiveDescs = new UnityScript.Lang.Array();
    /// <summary>
    /// Frame counter for the result sequence. Update increments it only while pref_guimode is 2,
    /// and OnGUI keys its steps to particular values of it.
    /// </summary>
    public int timer = 0;
    public bool refresh_done = false;
    public UnityEngine.Texture bonusCakeTexture = null;
    public UnityEngine.Texture bonusBurgerTexture = null;
    public UnityEngine.Texture bonusCupcakeTexture = null;
    public UnityEngine.Texture bonusDonutTextture = null;
    public UnityEngine.Texture bonusDrinkTexture = null;
    public UnityEngine.Texture bonusIcecreamTexture = null;
    public UnityEngine.Texture bonusPizzaTexture = null;
    public UnityEngine.Texture bonusSub1Texture = null;
    public UnityEngine.Texture bonusSub2Texture = null;
    public UnityEngine.Texture coinsEarnedTexture = null;
    public UnityEngine.GUIStyle bonusTextStyle = null;
    public UnityEngine.GUIStyle bonusTotalStyle = null;
    public UnityEngine.Texture scorePlateTexture = null;
    public UnityEngine.Texture exitButtonTexture = null;
    public UnityEngine.Texture exitButtonTexture2 = null;
    public UnityEngine.Texture retryButtonTexture = null;
    public UnityEngine.Texture retryButtonTexture2 = null;
    public UnityEngine.Texture facebookBGTexture = null;
    public UnityEngine.Texture facebookButtonTexture = null;
    public UnityEngine.Texture facebookButtonTexture2 = null;
    public UnityEngine.Texture twitterButtonTexture = null;
    public UnityEngine.Texture twitterButtonTexture2 = null;
    public UnityEngine.Texture scoreBGTexture = null;
    public UnityEngine.Texture scoreBGTexture2 = null;
    public UnityEngine.Texture sampleButtonTexture = null;
    public UnityEngine.GUISkin scoreSkin = null;
    public UnityEngine.GUIStyle buttonStyle = null;
    public UnityEngine.GUIStyle bestScoreStyle = null;
    /// <summary>
    /// localClick holds a click in screen pixels until set_circle turns it into design units
    /// relative to a button's origin. circle_center and radius describe the round hit area, and
    /// radius2 is the click's distance from its centre.
    /// </summary>
    public UnityEngine.Vector2 localClick;
    public UnityEngine.Vector2 circle_center;
    public float radius = 0F;
    public float radius2 = 0F;
    /// <summary>
    /// ratiox is the uniform scale from design units to pixels: screen_init sets it to the smaller
    /// of the width and height ratios, and ratioy is only used to choose it. optimumx and optimumy
    /// give the design resolution and are divided into the screen size, so they must be nonzero
    /// before screen_init runs.
    /// </summary>
    public float ratiox = 0F;
    public float ratioy = 0F;
    public float scalex = 0F;
    public float scaley = 0F;
    public float optimumx = 0F;
    public float optimumy = 0F;
    public UnityScript.Lang.Array a = new UnityScript.Lang.Array();
    public int finalLevelBonus = 0;
    /// <summary>
    /// Amounts of the six bonuses added in BonusProcess: same food, critical food, special mode, no
    /// food left, level and coins. add_bonus_score drains them into prevscore, so while the panel
    /// animates they show what is still to be counted.
    /// </summary>
    public int bonus1score = 0;
    public int bonus2score = 0;
    public int bonus3score = 0;
    public int bonus4score = 0;
    public int bonus5score = 0;
    public int bonus6score = 0;
    /// <summary>
    /// Score before bonuses, captured by BonusProcess and shown on the score plate. add_bonus_score
    /// raises it until it equals PlayerScript.playerScore.
    /// </summary>
    public int prevscore = 0;
    /// <summary>
    /// Shared loop counter. isObjectiveSame uses this field rather than a local, so calling it
    /// overwrites i.
    /// </summary>
    public int i = 0;
    public int step = 0;
    public int incr = 0;
    /// <summary>
    /// bonusAnimDone is set when the bonus panel has gone back up, or at timer 30 when there were
    /// no bonuses; bonusAnimDoneTime records the timer at that moment, and the challenge animations
    /// wait 40 frames after it. scoreAddDone and scoreAddDoneTime mark when prevscore caught up
    /// with the final score.
    /// </summary>
    public bool bonusAnimDone = false;
    public int bonusAnimDoneTime = -1;
    public bool scoreAddDone = false;
    public int scoreAddDoneTime = -1;
    public UnityEngine.Texture currencyPanel = null;
    public UnityEngine.Texture coinTexture = null;
    public UnityEngine.Texture potionTexture = null;
    public UnityEngine.GUIStyle font8Style = null;
    /// <summary>
    /// Slider state for the bonus panel: slider_y is its top in design units, and -800 means hidden
    /// above the screen. coming_down and going_up select which way OnGUI moves it.
    /// </summary>
    public bool coming_down = false;
    public int slider_x = 200;
    public int slider_y = -(800);
    public bool going_up = false;
    /// <summary>
    /// Timer value at which the challenge animations last finished, or -1 before any; draw_level
    /// counts its level animation from it.
    /// </summary>
    public int animationdone = - 1;
    /// <summary>
    /// Left edges in pixels of the three challenge cards and the level row. The card edges move
    /// left during the slide-out animations and are then reset to the centred position.
    /// </summary>
    public int my_xpos1 = 0;
    public int my_xpos2 = 0;
    public int my_xpos3 = 0;
    public int my_xpos4 = 0;
    /// <summary>
    /// level_anim1 applies the objective count to the level bar once. level_anim2 then carries a
    /// level-up through an empty bar to the new level.
    /// </summary>
    public bool level_anim1 = false;
    public bool level_anim2 = false;
    /// <summary>
    /// Chooses text styles by screen width in pixels. fontStyle is picked from three sizes, with
    /// breaks at 600 and 900. font2Style is font2Style2 above 900 and font2Style1 otherwise, and
    /// font3Style is font2Style3 above 700 and font2Style2 otherwise. OnGUI calls this on every
    /// pass, so a width change takes effect on the next draw.
    /// </summary>
    public virtual void set_fontstyle ()
    {
        if(UnityEngine.Screen.width > 900)
        {
            fontStyle = fontStyle4;
        }
        else
        {
            if(UnityEngine.Screen.width > 600)
            {
                fontStyle = fontStyle3;
            }
            else
            {
                fontStyle = fontStyle2;
            }
        }

        if(UnityEngine.Screen.width > 900)
        {
            font2Style = font2Style2;
        }
        else
        {
            if(UnityEngine.Screen.width > 600)
            {
                font2Style = font2Style1;
            }
            else
            {
                font2Style = font2Style1;
            }
        }

        if(UnityEngine.Screen.width > 700)
        {
            font3Style = font2Style3;
        }
        else
        {
            if(UnityEngine.Screen.width > 400)
            {
                font3Style = font2Style2;
            }
            else
            {
                font3Style = font2Style2;
            }
        }
    }

    /// <summary>
    /// Re-enters the results screen in place. It resets every animation, slider and challenge field
    /// to its initial value and replaces the static objective arrays with empty ones. It then
    /// repeats the entry work of Start: bonus processing, objective setup and processing, and
    /// score-bracket logging. Update calls it once, guarded by refresh_done, when the screen first
    /// becomes active.
    /// </summary>
    public virtual void refresh ()
    {
        animationdone = - 1;
        level_anim1 = false;
        level_anim2 = false;
        coming_down = false;
        slider_x = 200;
        slider_y = -(800);
        going_up = false;
        bonusAnimDone = false;
        bonusAnimDoneTime = -1;
        scoreAddDone = false;
        scoreAddDoneTime = -1;
        // ObjectiveInitializer appends, so the lists are emptied first to keep a single copy of
        // the objective table in each.
        Objectives = new UnityScript.Lang.Array();
        ObjectiveLimit = new UnityScript.Lang.Array();
        ObjectiveNames = new UnityScript.Lang.Array();
        ObjectiveDescs = new UnityScript.Lang.Array();
        this.a = new UnityScript.Lang.Array();
        current_level = -1;
        current_objDone = -1;
        final_level = -1;
        final_objDone = -1;
        levelFinished = false;
        current_challenge1 = -1;
        current_challenge2 = -1;
        current_challenge3 = -1;
        current_percentage1 = -1;
        current_percentage2 = -1;
        current_percentage3 = -1;
        final_percentage1 = -1;
        final_percentage2 = -1;
        final_percentage3 = -1;
        challenge1_done = false;
        challenge2_done = false;
        challenge3_done = false;
        new_challenge1 = -1;
        new_challenge2 = -1;
        new_challenge3 = -1;
        objectiveText = "sample objective";
        objectiveText2 = "sample objective description";
        sample_percentage = 0;
        show_bonus1 = false;
        show_bonus2 = false;
        show_bonus3 = false;
        show_bonus4 = false;
        show_bonus5 = false;
        show_bonus6 = false;
        start_animation1 = false;
        start_animation2 = false;
        start_animation3 = false;
        start_animation21 = false;
        start_animation22 = false;
        start_animation23 = false;
        slider_length = 0;
        bonus_animationstart = false;
        bonus_animationtime = -1;
        timer = 0;
        // A fresh array replaces the static one before the three slots are reloaded from
        // PlayerPrefs below.
        ResultScript.activeObj = new int[3];
        UnityEngine.Application.targetFrameRate = 30;
        FlurryAgent.Instance.logEvent("Entered Result Scene");
        screen_init ();
        my_xpos1 = (int)((UnityEngine.Screen.width - 774 * ratiox) / 2 + 50 * ratiox);
        my_xpos2 = (int)((UnityEngine.Screen.width - 774 * ratiox) / 2 + 50 * ratiox);
        my_xpos3 = (int)((UnityEngine.Screen.width - 774 * ratiox) / 2 + 50 * ratiox);
        my_xpos4 = (int)((UnityEngine.Screen.width - 774 * ratiox) / 2 + 50 * ratiox);
        timer = 0;
        ResultScript.activeObj[0] = UnityEngine.PlayerPrefs.GetInt("ActiveObjectives1");
        ResultScript.activeObj[1] = UnityEngine.PlayerPrefs.GetInt("ActiveObjectives2");
        ResultScript.activeObj[2] = UnityEngine.PlayerPrefs.GetInt("ActiveObjectives3");
        // Order matters here. BonusProcess must run before achievementScore is copied, so that
        // single-run score objectives test the score with bonuses. ObjectiveInitializer must fill
        // the arrays before ObjectiveProcessing indexes them.
        BonusProcess ();
        PlayerScript.achievementScore = PlayerScript.playerScore;
        ObjectiveInitializer ();
        ObjectiveProcessing ();
        // Logs one analytics event for the highest threshold that the final score strictly
        // exceeds; for example 750 logs the 500 bracket. Scores from 1 to 10 log the lowest event,
        // and a score of 0 or below logs nothing.
        if(PlayerScript.playerScore > 30000)
        {
            FlurryAgent.Instance.logEvent("Score > 30000");
        }
        else
        {
            if(PlayerScript.playerScore > 20000)
            {
                FlurryAgent.Instance.logEvent("Score > 20000");
            }
            else
            {
                if(PlayerScript.playerScore > 10000)
                {
                    FlurryAgent.Instance.logEvent("Score > 10000");
                }
                else
                {
                    if(PlayerScript.playerScore > 5000)
                    {
                        FlurryAgent.Instance.logEvent("Score > 5000");
                    }
                    else
                    {
                        if(PlayerScript.playerScore > 2000)
                        {
                            FlurryAgent.Instance.logEvent("Score > 2000");
                        }
                        else
                        {
                            if(PlayerScript.playerScore > 1000)
                            {
                                FlurryAgent.Instance.logEvent("Score > 1000");
                            }
                            else
                            {
                                if(PlayerScript.playerScore > 500)
                                {
                                    FlurryAgent.Instance.logEvent("Score > 500");
                                }
                                else
                                {
                                    if(PlayerScript.playerScore > 200)
                                    {
                                        FlurryAgent.Instance.logEvent("Score > 200");
                                    }
                                    else
                                    {
                                        if(PlayerScript.playerScore > 100)
                                        {
                                            FlurryAgent.Instance.logEvent("Score > 100");
                                        }
                                        else
                                        {
                                            if(PlayerScript.playerScore > 50)
                                            {
                                                FlurryAgent.Instance.logEvent("Score > 50");
                                            }
                                            else
                                            {
                                                if(PlayerScript.playerScore > 10)
                                                {
                                                    FlurryAgent.Instance.logEvent("Score > 10");
                                                }
                                                else
                                                {
                                                    if(PlayerScript.playerScore > 0)
                                                    {
                                                        FlurryAgent.Instance.logEvent("Score < 10");
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Logs a quit event and ends the FlurryAgent session when the application closes from this
    /// scene.
    /// </summary>
    public virtual void OnApplicationQuit ()
    {
        FlurryAgent.Instance.logEvent("Result Scene Game Quit");
        FlurryAgent.Instance.onEndSession ();
    }

    public virtual void set_values ()
    {
    }

    /// <summary>
    /// Unity calls Reset in the editor when the component is added or reset; here it only zeroes
    /// timer.
    /// </summary>
    public virtual void Reset ()
    {
        timer = 0;
    }

    /// <summary>
    /// Entry work for the scene. It sets 30 fps, computes the layout scale and card positions,
    /// loads the three active objectives and applies the bonuses. It then copies the boosted score
    /// to achievementScore, builds the objective table and processes the run. Unity calls it once,
    /// and Update calls it again when pref_refreshscripts is 1. Unlike refresh, it does not empty
    /// the static objective arrays first.
    /// </summary>
    public virtual void Start ()
    {
        // The 30 fps target sets the pace of every timer-based step; for instance, a 40-frame wait
        // lasts about 1.3 seconds.
        UnityEngine.Application.targetFrameRate = 30;
        FlurryAgent.Instance.logEvent("Entered Result Scene");
        screen_init ();
        // Centres the 774-unit challenge panel and indents 50 units. With a 1024-pixel-wide screen
        // and ratiox 0.8, (1024 - 619.2) / 2 + 40 = 242.4, stored as 242.
        my_xpos1 = (int)((UnityEngine.Screen.width - 774 * ratiox) / 2 + 50 * ratiox);
        my_xpos2 = (int)((UnityEngine.Screen.width - 774 * ratiox) / 2 + 50 * ratiox);
        my_xpos3 = (int)((UnityEngine.Screen.width - 774 * ratiox) / 2 + 50 * ratiox);
        my_xpos4 = (int)((UnityEngine.Screen.width - 774 * ratiox) / 2 + 50 * ratiox);
        timer = 0;
        // PlayerPrefs.GetInt returns 0 for a missing key, so a player with no saved objectives
        // reads index 0 in every slot.
        ResultScript.activeObj[0] = UnityEngine.PlayerPrefs.GetInt("ActiveObjectives1");
        ResultScript.activeObj[1] = UnityEngine.PlayerPrefs.GetInt("ActiveObjectives2");
        ResultScript.activeObj[2] = UnityEngine.PlayerPrefs.GetInt("ActiveObjectives3");
        BonusProcess ();
        PlayerScript.achievementScore = PlayerScript.playerScore;
        ObjectiveInitializer ();
        ObjectiveProcessing ();
        UnityEngine.Debug.Log("active objectives are: " + ResultScript.activeObj[0] + ", " + ResultScript.activeObj[1] + ", " + ResultScript.activeObj[2]);
        if(PlayerScript.playerScore > 30000)
        {
            FlurryAgent.Instance.logEvent("Score > 30000");
        }
        else
        {
            if(PlayerScript.playerScore > 20000)
            {
                FlurryAgent.Instance.logEvent("Score > 20000");
            }
            else
            {
                if(PlayerScript.playerScore > 10000)
                {
                    FlurryAgent.Instance.logEvent("Score > 10000");
                }
                else
                {
                    if(PlayerScript.playerScore > 5000)
                    {
                        FlurryAgent.Instance.logEvent("Score > 5000");
                    }
                    else
                    {
                        if(PlayerScript.playerScore > 2000)
                        {
                            FlurryAgent.Instance.logEvent("Score > 2000");
                        }
                        else
                        {
                            if(PlayerScript.playerScore > 1000)
                            {
                                FlurryAgent.Instance.logEvent("Score > 1000");
                            }
                            else
                            {
                                if(PlayerScript.playerScore > 500)
                                {
                                    FlurryAgent.Instance.logEvent("Score > 500");
                                }
                                else
                                {
                                    if(PlayerScript.playerScore > 200)
                                    {
                                        FlurryAgent.Instance.logEvent("Score > 200");
                                    }
                                    else
                                    {
                                        if(PlayerScript.playerScore > 100)
                                        {
                                            FlurryAgent.Instance.logEvent("Score > 100");
                                        }
                                        else
                                        {
                                            if(PlayerScript.playerScore > 50)
                                            {
                                                FlurryAgent.Instance.logEvent("Score > 50");
                                            }
                                            else
                                            {
                                                if(PlayerScript.playerScore > 10)
                                                {
                                                    FlurryAgent.Instance.logEvent("Score > 10");
                                                }
                                                else
                                                {
                                                    if(PlayerScript.playerScore > 0)
                                                    {
                                                        FlurryAgent.Instance.logEvent("Score < 10");
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Handles per-frame state. It mutes audio from the Sounds preference and re-runs Start once on
    /// request. While pref_guimode is 2, it also runs refresh once, advances timer and handles the
    /// Home and Escape keys.
    /// </summary>
    public virtual void Update ()
    {
        // A Sounds value of 1 means muted; any other value, including a missing key read as 0,
        // leaves sound on.
        if(UnityEngine.PlayerPrefs.GetInt("Sounds") == 1)
        {
            audio.mute = true;
        }
        else
        {
            audio.mute = false;
        }

        // button_exit sets pref_refreshscripts to 1. Incrementing it to 2 after Start makes the
        // re-run happen only once.
        if(PauseMenuScript.pref_refreshscripts == 1)
        {
            Start ();
            PauseMenuScript.pref_refreshscripts++;
        }

        if(PauseMenuScript.pref_guimode == 2)
        {
            if(!refresh_done)
            {
                refresh ();
                refresh_done = true;
            }

            // timer advances only while the screen is active, so the OnGUI sequence starts
            // counting from the frame the screen becomes visible.
            timer++;
            // Home returns before the Escape check, so pressing both in one frame leaves the scene
            // unchanged.
            if(UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Home))
            {
                return;
            }

            // Escape acts like the exit button without its texture swap: it plays the click sound,
            // sets pref_gotoscene to 1 and loads Level1.
            if(UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Escape))
            {
                audio.PlayOneShot(buttonClickSound);
                PauseMenuScript.pref_gotoscene = 1;
                UnityEngine.Application.LoadLevel("Level1");
            }
        }
    }

    /// <summary>
    /// Converts localClick from screen pixels to design units relative to a button whose origin is
    /// (i_x, i_y) in design units. It subtracts the screen offsets and the scaled origin, then
    /// divides by ratiox, and stores the circle centre and radius in the same units. It rewrites
    /// localClick in place, so the caller must reload it from the mouse before each use. Example:
    /// with ratiox 0.5, click (60, 170) and origin (65, 312), the result is (60 - 32.5, 170 - 156)
    /// / 0.5 = (55, 28).
    /// </summary>
    public virtual void set_circle (float c_x, float c_y, float r, float i_x, float i_y)
    {
        localClick.x = localClick.x - scalex;
        localClick.y = localClick.y - scaley;
        localClick.x = localClick.x - i_x * ratiox;
        // The y origin is scaled by ratiox as well, because all layout uses the one uniform scale.
        localClick.y = localClick.y - i_y * ratiox;
        localClick.x = localClick.x / ratiox;
        localClick.y = localClick.y / ratiox;
        circle_center.x = c_x;
        circle_center.y = c_y;
        radius = r;
    }

    /// <summary>
    /// Computes ratiox as the smaller of screen width / optimumx and height / optimumy, so the
    /// design fits in both directions. For example, 1024x768 against a 1280x800 design gives 0.8
    /// and 0.96, so ratiox is 0.8. The branches then work out centring offsets, but the last two
    /// lines set scalex and scaley back to zero. Every position built from them is therefore offset
    /// only by its ratiox terms. OnGUI and ShowCurrencyPanel call this on each pass.
    /// </summary>
    public virtual void screen_init ()
    {
        scalex = 0;
        scaley = 0;
        ratiox = UnityEngine.Screen.width / optimumx;
        ratioy = UnityEngine.Screen.height / optimumy;
        if(ratioy < ratiox)
        {
            ratiox = ratioy;
        }

        if(UnityEngine.Screen.width > optimumx)
        {
            scalex = (UnityEngine.Screen.width - optimumx) / 2;
        }
        else
        {
            scalex = (UnityEngine.Screen.width - optimumx * ratiox) / 2;
        }

        if(UnityEngine.Screen.height > optimumy)
        {
            scaley = (UnityEngine.Screen.height - optimumy) / 2;
        }
        else
        {
            scaley = (UnityEngine.Screen.height - optimumy * ratiox) / 2;
        }

        scalex = 0;
        scaley = 0;
    }

    /// <summary>
    /// Coroutine behind the retry button. It plays the click, swaps in the pressed texture, starts
    /// loading Level1 and waits to the end of the frame. It then restores the texture and sets the
    /// PauseMenuScript start-game, refresh and go-to-scene flags, plus the removepause preference.
    /// </summary>
    public virtual IEnumerator button_retry ()
    {
        audio.PlayOneShot(buttonClickSound);
        // sampleButtonTexture briefly holds the normal texture so it can be put back after one
        // frame; the other button coroutines reuse the same field.
        sampleButtonTexture = retryButtonTexture;
        retryButtonTexture = retryButtonTexture2;
        UnityEngine.Application.LoadLevel("Level1");
        yield return new UnityEngine.WaitForEndOfFrame ();
        retryButtonTexture = sampleButtonTexture;
        PauseMenuScript.pref_startgame = 1;
        PauseMenuScript.pref_refreshscripts = 7;
        PauseMenuScript.pref_gotoscene = 1;
        UnityEngine.PlayerPrefs.SetInt("removepause", 1);
    }

    /// <summary>
    /// Coroutine behind the back button. It shows the pressed texture for one frame and restores
    /// it. It then sets pref_refreshscripts to 1, which makes Update re-run Start once, and
    /// pref_gotoscene to 1 before loading Level1.
    /// </summary>
    public virtual IEnumerator button_exit ()
    {
        audio.PlayOneShot(buttonClickSound);
        sampleButtonTexture = exitButtonTexture;
        exitButtonTexture = exitButtonTexture2;
        yield return new UnityEngine.WaitForEndOfFrame ();
        exitButtonTexture = sampleButtonTexture;
        PauseMenuScript.pref_refreshscripts = 1;
        PauseMenuScript.pref_gotoscene = 1;
        UnityEngine.Application.LoadLevel("Level1");
    }

    /// <summary>
    /// Coroutine behind the Facebook button. It logs the press, plays the click and flashes the
    /// pressed texture for a frame. Only if FB reports a login does it start
    /// FBModules.TakeScreenshot with the final score; when logged out, the press does nothing
    /// further.
    /// </summary>
    public virtual IEnumerator button_fb ()
    {
        FlurryAgent.Instance.logEvent("Result Screen Facebook Button");
        audio.PlayOneShot(buttonClickSound);
        sampleButtonTexture = facebookButtonTexture;
        facebookButtonTexture = facebookButtonTexture2;
        yield return new UnityEngine.WaitForEndOfFrame ();
        facebookButtonTexture = sampleButtonTexture;
        if(FB.IsLoggedIn)
        {
            StartCoroutine(FBModules.TakeScreenshot(PlayerScript.playerScore));
        }
    }

    /// <summary>
    /// Coroutine behind the Twitter button. It logs the press, plays the click and flashes the
    /// pressed texture for a frame, then opens a fixed web page with Application.OpenURL.
    /// </summary>
    public virtual IEnumerator button_twitter ()
    {
        FlurryAgent.Instance.logEvent("Result Screen Twitter Button");
        audio.PlayOneShot(buttonClickSound);
        sampleButtonTexture = twitterButtonTexture;
        twitterButtonTexture = twitterButtonTexture2;
        yield return new UnityEngine.WaitForEndOfFrame ();
        twitterButtonTexture = sampleButtonTexture;
        UnityEngine.Application.OpenURL("http://twitter.com/examplegames");
    }

    /// <summary>
    /// Folds the run's bonus counters into PlayerScript.playerScore and records each added amount
    /// in bonus1score..bonus6score. Their sum therefore equals the rise over prevscore, which
    /// add_bonus_score relies on to finish. The PlayerScript counters are overwritten with their
    /// scored values, so a second call on the same result would score them again. It then
    /// reconciles the high score between PlayerPrefs, the fetched Facebook score and
    /// ParseScript.ScoreUpdate.
    /// </summary>
    public virtual void BonusProcess ()
    {
        // prevscore keeps the score before any bonus; it is the value the score plate starts
        // counting from.
        prevscore = PlayerScript.playerScore;
        // Coins collected are added to the score one for one and shown as the Coins Earned row.
        bonus6score = PlayerScript.coins;
        if(bonus6score != 0)
        {
            PlayerScript.playerScore = PlayerScript.playerScore + bonus6score;
        }

        // A nonzero same-food count n scores 5n + 10, so 4 becomes 30; zero scores nothing.
        if(PlayerScript.bonusSameFood != 0)
        {
            PlayerScript.bonusSameFood = PlayerScript.bonusSameFood * 5 + 10;
        }

        PlayerScript.playerScore = PlayerScript.playerScore + PlayerScript.bonusSameFood;
        bonus1score = PlayerScript.bonusSameFood;
        if(PlayerScript.bonusSameFood == 0)
        {
            bonus1score = 0;
        }

        // Critical food scores five per hit, but only from three hits up: 6 becomes 30, while 2 is
        // cleared to 0, so bonus2score and its row stay empty.
        if(PlayerScript.bonusCriticalFood >= 3)
        {
            PlayerScript.bonusCriticalFood = PlayerScript.bonusCriticalFood * 5;
            PlayerScript.playerScore = PlayerScript.playerScore + PlayerScript.bonusCriticalFood;
        }
        else
        {
            PlayerScript.bonusCriticalFood = 0;
        }

        bonus2score = PlayerScript.bonusCriticalFood;
        // Special mode follows the same rule: three or more scores five each, and fewer scores
        // nothing.
        if(PlayerScript.bonusSpecialMode >= 3)
        {
            PlayerScript.bonusSpecialMode = PlayerScript.bonusSpecialMode * 5;
            PlayerScript.playerScore = PlayerScript.playerScore + PlayerScript.bonusSpecialMode;
        }
        else
        {
            PlayerScript.bonusSpecialMode = 0;
        }

        bonus3score = PlayerScript.bonusSpecialMode;
        // More than 50 scores 20 for each whole 50, by integer division: 120 gives 120 / 50 * 20 =
        // 40, and exactly 50 gives nothing.
        if(PlayerScript.bonusNoFoodLeft > 50)
        {
            PlayerScript.bonusNoFoodLeft = PlayerScript.bonusNoFoodLeft / 50 * 20;
            PlayerScript.playerScore = PlayerScript.playerScore + PlayerScript.bonusNoFoodLeft;
        }
        else
        {
            PlayerScript.bonusNoFoodLeft = 0;
        }

        bonus4score = PlayerScript.bonusNoFoodLeft;
        // Integer division makes getLevel() / 18 zero below level 18, so the level bonus is
        // nonzero only from level 18 up. There it adds a whole multiple of the current score;
        // level 18 doubles it. This is declared as a local, so the field finalLevelBonus is not
        // changed.
        int finalLevelBonus = getLevel() / 18 * PlayerScript.playerScore;
        PlayerScript.playerScore = PlayerScript.playerScore + finalLevelBonus;
        bonus5score = finalLevelBonus;
        // When the Facebook score has been fetched and this run beats it, the value posted is the
        // larger of this run and the stored high score, so it is never below the stored high
        // score.
        if(FBModules.isFBScoreUpdated)
        {
            if(PlayerScript.playerScore > FBModules.fbScore)
            {
                if(PlayerScript.playerScore > UnityEngine.PlayerPrefs.GetInt("highscore"))
                {
                    FBModules.PostScoreOnFB(PlayerScript.playerScore);
                    ParseScript.ScoreUpdate(PlayerScript.playerScore);
                }
                else
                {
                    FBModules.PostScoreOnFB(UnityEngine.PlayerPrefs.GetInt("highscore"));
                    ParseScript.ScoreUpdate(UnityEngine.PlayerPrefs.GetInt("highscore"));
                }
            }
        }

        // A strictly higher score raises the local high score and is also sent through
        // ParseScript.ScoreUpdate.
        if(PlayerScript.playerScore > UnityEngine.PlayerPrefs.GetInt("highscore"))
        {
            UnityEngine.PlayerPrefs.SetInt("highscore", PlayerScript.playerScore);
            ParseScript.ScoreUpdate(PlayerScript.playerScore);
        }

        // If the fetched Facebook score is above the local high score, the local value is raised
        // to match it and sent through ParseScript.ScoreUpdate.
        if(FBModules.isFBScoreUpdated)
        {
            if(UnityEngine.PlayerPrefs.GetInt("highscore") < FBModules.fbScore)
            {
                UnityEngine.PlayerPrefs.SetInt("highscore", FBModules.fbScore);
                ParseScript.ScoreUpdate(FBModules.fbScore);
            }
        }

        // For a logged-in player whose Parse Profile preference is still below 1 (a missing key
        // reads as 0), user data is requested.
        if(FB.IsLoggedIn && UnityEngine.PlayerPrefs.GetInt("Parse Profile") < 1)
        {
            FBModules.GetUserData ();
        }
    }

    /// <summary>
    /// Appends the objective table to the four static arrays: 53 objectives, then three Ob_Null
    /// entries with limit 0. Each objective is a type and a limit, paired with a name and a
    /// description at the same index. Table order is also unlock order, because ObjectiveGenerator
    /// always replaces a completed objective with the index after the highest active one. Time-type
    /// limits are in minutes, and the checks multiply them by 60.
    /// </summary>
    public virtual void ObjectiveInitializer ()
    {
        // Types ending in _SS are tested against this run's PlayerScript figures, and types ending
        // in _LT against PlayerPrefs totals. Only the PlayerPrefs-backed types report a progress
        // percentage.
        Objectives.Push(ObjectiveType.PS_SS);
        ObjectiveLimit.Push(100);
        Objectives.Push(ObjectiveType.Time_SS);
        ObjectiveLimit.Push(1);
        Objectives.Push(ObjectiveType.PS_LT);
        ObjectiveLimit.Push(1000);
        Objectives.Push(ObjectiveType.CL_SS);
        ObjectiveLimit.Push(3);
        Objectives.Push(ObjectiveType.PS_SS);
        ObjectiveLimit.Push(200);
        Objectives.Push(ObjectiveType.GL_SS);
        ObjectiveLimit.Push(1);
        Objectives.Push(ObjectiveType.Time_SS);
        ObjectiveLimit.Push(2);
        Objectives.Push(ObjectiveType.SF_SS);
        ObjectiveLimit.Push(5);
        Objectives.Push(ObjectiveType.Combos_SS);
        ObjectiveLimit.Push(5);
        Objectives.Push(ObjectiveType.Time_LT);
        ObjectiveLimit.Push(30);
        Objectives.Push(ObjectiveType.CL_SS);
        ObjectiveLimit.Push(5);
        Objectives.Push(ObjectiveType.GL_SS);
        ObjectiveLimit.Push(2);
        Objectives.Push(ObjectiveType.PS_SS);
        ObjectiveLimit.Push(500);
        Objectives.Push(ObjectiveType.PS_LT);
        ObjectiveLimit.Push(5000);
        Objectives.Push(ObjectiveType.Time_LT);
        ObjectiveLimit.Push(120);
        Objectives.Push(ObjectiveType.Combos_SS);
        ObjectiveLimit.Push(10);
        Objectives.Push(ObjectiveType.CL_SS);
        ObjectiveLimit.Push(10);
        Objectives.Push(ObjectiveType.RM_NFL);
        ObjectiveLimit.Push(3);
        Objectives.Push(ObjectiveType.SF_SS);
        ObjectiveLimit.Push(10);
        Objectives.Push(ObjectiveType.SF_LT);
        ObjectiveLimit.Push(50);
        Objectives.Push(ObjectiveType.SM_SS);
        ObjectiveLimit.Push(5);
        Objectives.Push(ObjectiveType.Time_SS);
        ObjectiveLimit.Push(5);
        Objectives.Push(ObjectiveType.GL_SS);
        ObjectiveLimit.Push(4);
        Objectives.Push(ObjectiveType.WC_Score);
        ObjectiveLimit.Push(100);
        Objectives.Push(ObjectiveType.EF_Week);
        ObjectiveLimit.Push(10000);
        Objectives.Push(ObjectiveType.PS_SS);
        ObjectiveLimit.Push(1000);
        Objectives.Push(ObjectiveType.PS_LT);
        ObjectiveLimit.Push(25000);
        Objectives.Push(ObjectiveType.Combos_SS);
        ObjectiveLimit.Push(20);
        Objectives.Push(ObjectiveType.SF_SS);
        ObjectiveLimit.Push(20);
        Objectives.Push(ObjectiveType.SF_LT);
        ObjectiveLimit.Push(500);
        Objectives.Push(ObjectiveType.BC_SS);
        ObjectiveLimit.Push(10);
        Objectives.Push(ObjectiveType.GL_SS);
        ObjectiveLimit.Push(10);
        Objectives.Push(ObjectiveType.CL_SS);
        ObjectiveLimit.Push(20);
        Objectives.Push(ObjectiveType.EF_DM);
        ObjectiveLimit.Push(50);
        Objectives.Push(ObjectiveType.PS_SS);
        ObjectiveLimit.Push(2000);
        Objectives.Push(ObjectiveType.Time_SS);
        ObjectiveLimit.Push(10);
        Objectives.Push(ObjectiveType.PS_LT);
        ObjectiveLimit.Push(100000);
        Objectives.Push(ObjectiveType.Time_LT);
        ObjectiveLimit.Push(500);
        Objectives.Push(ObjectiveType.Combos_SS);
        ObjectiveLimit.Push(50);
        Objectives.Push(ObjectiveType.SF_SS);
        ObjectiveLimit.Push(50);
        Objectives.Push(ObjectiveType.CL_SS);
        ObjectiveLimit.Push(50);
        Objectives.Push(ObjectiveType.RM_NFL);
        ObjectiveLimit.Push(10);
        Objectives.Push(ObjectiveType.SF_LT);
        ObjectiveLimit.Push(1000);
        Objectives.Push(ObjectiveType.PS_SS);
        ObjectiveLimit.Push(5000);
        Objectives.Push(ObjectiveType.PS_LT);
        ObjectiveLimit.Push(500000);
        Objectives.Push(ObjectiveType.Time_SS);
        ObjectiveLimit.Push(20);
        Objectives.Push(ObjectiveType.Time_LT);
        ObjectiveLimit.Push(1000);
        Objectives.Push(ObjectiveType.EF_DM);
        ObjectiveLimit.Push(100);
        Objectives.Push(ObjectiveType.Combos_SS);
        ObjectiveLimit.Push(100);
        Objectives.Push(ObjectiveType.PS_SS);
        ObjectiveLimit.Push(10000);
        Objectives.Push(ObjectiveType.PS_LT);
        ObjectiveLimit.Push(1000000);
        Objectives.Push(ObjectiveType.SM_SS);
        ObjectiveLimit.Push(10);
        Objectives.Push(ObjectiveType.WC_Score);
        ObjectiveLimit.Push(500);
        // Ob_Null padding entries: isObjectiveComplete never reports these complete, so once a
        // slot reaches one it stays there.
        Objectives.Push(ObjectiveType.Ob_Null);
        ObjectiveLimit.Push(0);
        Objectives.Push(ObjectiveType.Ob_Null);
        ObjectiveLimit.Push(0);
        Objectives.Push(ObjectiveType.Ob_Null);
        ObjectiveLimit.Push(0);
        // Names and descriptions must stay in the same order as the pushes above, because
        // ObjectiveName and ObjectiveDesc read them by the same index.
        ObjectiveNames.Push("Tin Scorer");
        ObjectiveDescs.Push("Score 100 in a go");
        ObjectiveNames.Push("Novice Surviver");
        ObjectiveDescs.Push("Survive for 1 minute");
        ObjectiveNames.Push("1K Club");
        ObjectiveDescs.Push("Score 1000 in total");
        ObjectiveNames.Push("Glider Combo Level");
        ObjectiveDescs.Push("Reach Combo Level 3");
        ObjectiveNames.Push("Bronze  Scorer");
        ObjectiveDescs.Push("Score 200 in a go");
        ObjectiveNames.Push("Death Cheater");
        ObjectiveDescs.Push("Gain 1 life in a game");
        ObjectiveNames.Push("Colt Surviver");
        ObjectiveDescs.Push("Survive for 2 minutes");
        ObjectiveNames.Push("Ant Adventurer");
        ObjectiveDescs.Push("5 Mojo Foods in a go");
        ObjectiveNames.Push("Combo Pygmy");
        ObjectiveDescs.Push("5 combos in a go");
        ObjectiveNames.Push("Khaulal Fan");
        ObjectiveDescs.Push("Spend 30 minutes in total");
        ObjectiveNames.Push("AirPlane Combo Level");
        ObjectiveDescs.Push("Reach Combo Level 5");
        ObjectiveNames.Push("Amatuer Death Cheater");
        ObjectiveDescs.Push("Gain 2 lives in a game");
        ObjectiveNames.Push("Iron Scorer");
        ObjectiveDescs.Push("Score 500 in a go");
        ObjectiveNames.Push("5K Club");
        ObjectiveDescs.Push("Score 5000 in total");
        ObjectiveNames.Push("Super Khaulal Fan");
        ObjectiveDescs.Push("Spend 120 minutes in total");
        ObjectiveNames.Push("Combo Dwarf");
        ObjectiveDescs.Push("10 combos in a go");
        ObjectiveNames.Push("Missile Combo Level");
        ObjectiveDescs.Push("Reach Combo Level 10");
        ObjectiveNames.Push("Crazy Hamster");
        ObjectiveDescs.Push("3 Reverse without losing food");
        ObjectiveNames.Push("Mole Adventurer");
        ObjectiveDescs.Push("10 Mojo Foods in a go");
        ObjectiveNames.Push("Mojo Level 1");
        ObjectiveDescs.Push("50 Mojo Foods in total");
        ObjectiveNames.Push("Snail");
        ObjectiveDescs.Push("5 slows in a game");
        ObjectiveNames.Push("Amateur Surviver");
        ObjectiveDescs.Push("Survive for 5 minutes");
        ObjectiveNames.Push("Expert Death Cheater");
        ObjectiveDescs.Push("Gain 4 lives in a game");
        ObjectiveNames.Push("Inner Peace");
        ObjectiveDescs.Push("Score 100 without combos");
        ObjectiveNames.Push("Frequent Eater");
        ObjectiveDescs.Push("10000 foods in a week");
        ObjectiveNames.Push("Silver Scorer");
        ObjectiveDescs.Push("Score 1000 in a game");
        ObjectiveNames.Push("25K Club");
        ObjectiveDescs.Push("Score 25000 in total");
        ObjectiveNames.Push("Combo Man");
        ObjectiveDescs.Push("20 combos in a game");
        ObjectiveNames.Push("Elephant Adventurer");
        ObjectiveDescs.Push("20 Mojo Foods in a go");
        ObjectiveNames.Push("Mojo Level 2");
        ObjectiveDescs.Push("500 Mojo Foods in total");
        ObjectiveNames.Push("Burger Crazy");
        ObjectiveDescs.Push("10 Burger Combos");
        ObjectiveNames.Push("Assassin Death Cheater");
        ObjectiveDescs.Push("Gain 10 lives in a game");
        ObjectiveNames.Push("Rocket Combo Level");
        ObjectiveDescs.Push("Reach Combo Level 20");
        ObjectiveNames.Push("Batman");
        ObjectiveDescs.Push("50 foods in Dark Mode");
        ObjectiveNames.Push("Gold Scorer");
        ObjectiveDescs.Push("Score 2000 in a go");
        ObjectiveNames.Push("Advanced Surviver");
        ObjectiveDescs.Push("Survive for 10 minutes");
        ObjectiveNames.Push("100K Club");
        ObjectiveDescs.Push("Score 100000 in total");
        ObjectiveNames.Push("HardCore Khaulal Fan");
        ObjectiveDescs.Push("Spend 500 minutes in total");
        ObjectiveNames.Push("Combo Assassin");
        ObjectiveDescs.Push("50 combos in a game");
        ObjectiveNames.Push("Dino Adventurer");
        ObjectiveDescs.Push("50 Mojo Foods in a go");
        ObjectiveNames.Push("Meteor Combo Level");
        ObjectiveDescs.Push("Reach Combo Level 50");
        ObjectiveNames.Push("Super Crazy Hamster");
        ObjectiveDescs.Push("10 Reverse without losing food");
        ObjectiveNames.Push("Mojo Level 3");
        ObjectiveDescs.Push("1000 Mojo Foods in total");
        ObjectiveNames.Push("Platinum Scorer");
        ObjectiveDescs.Push("Score 5000 in a game");
        ObjectiveNames.Push("500K Club");
        ObjectiveDescs.Push("Score 500000 in total");
        ObjectiveNames.Push("Expert Surviver");
        ObjectiveDescs.Push("Survive for 20 minutes");
        ObjectiveNames.Push("Epic Khaulal Fan");
        ObjectiveDescs.Push("Spend 1000 minutes in total");
        ObjectiveNames.Push("Dark Lord");
        ObjectiveDescs.Push("100 foods in Dark Mode");
        ObjectiveNames.Push("Combo Giant");
        ObjectiveDescs.Push("100 combos in a game");
        ObjectiveNames.Push("Diamond Scorer");
        ObjectiveDescs.Push("Score 10000 in a game");
        ObjectiveNames.Push("Millionaire Club");
        ObjectiveDescs.Push("Score 1000000 in total");
        ObjectiveNames.Push("Lazy Turtle");
        ObjectiveDescs.Push("10 slows in a game");
        ObjectiveNames.Push("Divine Inner Peace");
        ObjectiveDescs.Push("Score 500 without combos");
        // The three padding entries have empty names and descriptions.
        ObjectiveNames.Push("");
        ObjectiveDescs.Push("");
        ObjectiveNames.Push("");
        ObjectiveDescs.Push("");
        ObjectiveNames.Push("");
        ObjectiveDescs.Push("");
    }

    /// <summary>
    /// Level is one plus one for every three completed objectives, by integer division: 0 to 2
    /// completed is level 1, and 7 is level 3.
    /// </summary>
    public static int getLevel ()
    {
        return getNoObjCompleted() / 3 + 1;
    }

    /// <summary>
    /// Derives the completed count from the highest active index, since ObjectiveGenerator hands
    /// indexes out in sequence. It subtracts 2 for the two other slots, and one for every two
    /// characters of the PendingObjectives string. With active {6, 7, 8} and no pending text, 8 - 2
    /// - 0 = 6 completed. It reads only activeObj and PlayerPrefs.
    /// </summary>
    public static int getNoObjCompleted ()
    {
        int maxObj = UnityEngine.Mathf.Max(ResultScript.activeObj);
        int pendingObj = UnityEngine.PlayerPrefs.GetString("PendingObjectives").Length / 2;
        return maxObj - 2 - pendingObj;
    }

    /// <summary>
    /// ObjectiveName and ObjectiveDesc index the parallel name and description lists. They are
    /// valid only after ObjectiveInitializer has filled them, and only for an index inside the
    /// table.
    /// </summary>
    public virtual string ObjectiveName (int ObjNo)
    {
        return (string)ObjectiveNames[ObjNo];
    }

    public virtual string ObjectiveDesc (int ObjNo)
    {
        return (string)ObjectiveDescs[ObjNo];
    }

    /// <summary>
    /// Progress toward an objective from 0 to 100, for cumulative types only: the PlayerPrefs total
    /// times 100 over the limit, by integer division, capped at 100. Types checked against a single
    /// run report 0. Example: a Time_LT limit of 30 minutes with 900 seconds stored gives 900 * 100
    /// / 1800 = 50. ObjectiveProcessing calls it before and after adding the run's totals to get
    /// the start and end of each bar.
    /// </summary>
    public virtual int ObjectivePercent (int ObjNo)
    {
        ObjectiveType Type = (ObjectiveType)Objectives[ObjNo];
        // Limits are boxed ints in a UnityScript Array, so they are unboxed before the arithmetic.
        int limit = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(ObjectiveLimit[ObjNo]);
        int percent = 0;
        if(Type == ObjectiveType.PS_LT)
        {
            percent = UnityEngine.PlayerPrefs.GetInt("PlayerScore") * 100 / limit;
        }
        else
        {
            if(Type == ObjectiveType.Time_LT)
            {
                // Stored GameTime is in seconds and the limit in minutes, hence limit * 60.
                percent = (int)(UnityEngine.PlayerPrefs.GetFloat("GameTime") * 100 / (limit * 60));
            }
            else
            {
                if(Type == ObjectiveType.HS_WB)
                {
                    percent = UnityEngine.PlayerPrefs.GetInt("WeeklyHS") * 100 / limit;
                }
                else
                {
                    if(Type == ObjectiveType.SF_LT)
                    {
                        percent = UnityEngine.PlayerPrefs.GetInt("SFoodEaten") * 100 / limit;
                    }
                    else
                    {
                        if(Type == ObjectiveType.EF_Week)
                        {
                            percent = UnityEngine.PlayerPrefs.GetInt("WeeklyFoodEaten") * 100 / limit;
                        }
                        else
                        {
                            percent = 0;
                        }
                    }
                }
            }
        }

        // The cap keeps a bar from overrunning once the total passes the limit; a limit of 1000
        // with 2500 stored would otherwise read 250.
        if(percent > 100)
        {
            percent = 100;
        }

        return percent;
    }

    /// <summary>
    /// Chooses by type which figure to test and reports true once that figure is at least the
    /// limit. Run types read PlayerScript achievement fields; PS_SS uses achievementScore, the
    /// score after bonuses. Cumulative types read the same PlayerPrefs totals as ObjectivePercent,
    /// and Time types compare seconds with limit * 60. Ob_Null and any type not listed report
    /// false. Example: CL_SS with limit 5 is complete when achievementHighComboLvl is 5 or more.
    /// </summary>
    public virtual bool isObjectiveComplete (int objectiveNo)
    {
        ObjectiveType Type = (ObjectiveType)Objectives[objectiveNo];
        int limit = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(ObjectiveLimit[objectiveNo]);
        return (Type == ObjectiveType.Ob_Null ? 0 : Type == ObjectiveType.PS_SS ? PlayerScript.achievementScore < limit ? 0 : 1 : Type == ObjectiveType.PS_LT ? UnityEngine.PlayerPrefs.GetInt("PlayerScore") < limit ? 0 : 1 : Type == ObjectiveType.Time_SS ? PlayerScript.achievementgameTime < limit * 60 ? 0 : 1 : Type == ObjectiveType.Time_LT ? UnityEngine.PlayerPrefs.GetFloat("GameTime") < limit * 60 ? 0 : 1 : Type == ObjectiveType.HS_WB ? UnityEngine.PlayerPrefs.GetInt("WeeklyHS") < limit ? 0 : 1 : Type == ObjectiveType.CL_SS ? PlayerScript.achievementHighComboLvl < limit ? 0 : 1 : Type == ObjectiveType.GL_SS ? PlayerScript.achievementGainLife < limit ? 0 : 1 : Type == ObjectiveType.SF_SS ? PlayerScript.achievementNoSFood < limit ? 0 : 1 : Type == ObjectiveType.SF_LT ? UnityEngine.PlayerPrefs.GetInt("SFoodEaten") < limit ? 0 : 1 : Type == ObjectiveType.Combos_SS ? PlayerScript.achievementNoCombo < limit ? 0 : 1 : Type == ObjectiveType.RM_NFL ? PlayerScript.achievementNoFoodLeftRM < limit ? 0 : 1 : Type == ObjectiveType.SM_SS ? PlayerScript.achievementNoSlowMode < limit ? 0 : 1 : Type == ObjectiveType.WC_Score ? PlayerScript.achievementNoFoodNC < limit ? 0 : 1 : Type == ObjectiveType.EF_Week ? UnityEngine.PlayerPrefs.GetInt("WeeklyFoodEaten") < limit ? 0 : 1 : Type == ObjectiveType.BC_SS ? PlayerScript.achievementBurgerCombos < limit ? 0 : 1 : Type == ObjectiveType.EF_DM ? PlayerScript.achievementNoFoodDM < limit ? 0 : 1 : 0) != 0;
    }

    /// <summary>
    /// Updates objective progress for the finished run in a fixed order. It reads each bar's
    /// starting percentage and the level, adds the run's figures to the PlayerPrefs totals and
    /// reads the ending percentages. It then tests each slot, replaces completed ones, saves the
    /// slots, applies the weekly reset and reads the new level. Moving the additions before the
    /// first percentages would make every bar start at its end.
    /// </summary>
    public virtual void ObjectiveProcessing ()
    {
        current_challenge1 = ResultScript.activeObj[0];
        current_challenge2 = ResultScript.activeObj[1];
        current_challenge3 = ResultScript.activeObj[2];
        current_percentage1 = ObjectivePercent(current_challenge1);
        current_percentage2 = ObjectivePercent(current_challenge2);
        current_percentage3 = ObjectivePercent(current_challenge3);
        // Level and count are taken before any slot is replaced, because replacing a slot raises
        // the highest active index that getNoObjCompleted reads.
        current_level = getLevel();
        // Modulo 3 gives the count within the current level; for example, 7 completed is 1 of 3 on
        // level 3.
        current_objDone = getNoObjCompleted() % 3;
        // FoodEaten and WeeklyFoodEaten both gain the run's food count. The other lines add score,
        // seconds played, high-score breaks and special food to their running totals.
        UnityEngine.PlayerPrefs.SetInt("FoodEaten", UnityEngine.PlayerPrefs.GetInt("FoodEaten") + PlayerScript.achievementNoFood);
        UnityEngine.PlayerPrefs.SetInt("PlayerScore", UnityEngine.PlayerPrefs.GetInt("PlayerScore") + PlayerScript.playerScore);
        UnityEngine.PlayerPrefs.SetFloat("GameTime", UnityEngine.PlayerPrefs.GetFloat("GameTime") + PlayerScript.achievementgameTime);
        UnityEngine.PlayerPrefs.SetInt("WeeklyHS", UnityEngine.PlayerPrefs.GetInt("WeeklyHS") + PlayerScript.HSBroken);
        UnityEngine.PlayerPrefs.SetInt("SFoodEaten", UnityEngine.PlayerPrefs.GetInt("SFoodEaten") + PlayerScript.achievementNoSFood);
        UnityEngine.PlayerPrefs.SetInt("WeeklyFoodEaten", UnityEngine.PlayerPrefs.GetInt("WeeklyFoodEaten") + PlayerScript.achievementNoFood);
        final_percentage1 = ObjectivePercent(current_challenge1);
        final_percentage2 = ObjectivePercent(current_challenge2);
        final_percentage3 = ObjectivePercent(current_challenge3);
        // Each slot is tested on its own index. A completed slot posts achievement number index +
        // 1 and takes the next fresh index from ObjectiveGenerator. It also forces its final bar
        // to 100, so the bar fills before the card slides out. With {3, 4, 5} all complete, the
        // slots become 6, then 7, then 8, because each call sees the index just handed out.
        if(isObjectiveComplete(ResultScript.activeObj[0]))
        {
            UnityEngine.Debug.Log("achievement no. is " + ResultScript.activeObj[0]);
            FBModules.PostAchievement(ResultScript.activeObj[0] + 1);
            ResultScript.activeObj[0] = ObjectiveGenerator(ResultScript.activeObj[0], 0);
            new_challenge1 = ResultScript.activeObj[0];
            challenge1_done = true;
            final_percentage1 = 100;
        }

        if(isObjectiveComplete(ResultScript.activeObj[1]))
        {
            UnityEngine.Debug.Log("achievement no. is " + ResultScript.activeObj[1]);
            FBModules.PostAchievement(ResultScript.activeObj[1] + 1);
            ResultScript.activeObj[1] = ObjectiveGenerator(ResultScript.activeObj[1], 1);
            new_challenge2 = ResultScript.activeObj[1];
            challenge2_done = true;
            final_percentage2 = 100;
        }

        if(isObjectiveComplete(ResultScript.activeObj[2]))
        {
            UnityEngine.Debug.Log("achievement no. is " + ResultScript.activeObj[2]);
            FBModules.PostAchievement(ResultScript.activeObj[2] + 1);
            ResultScript.activeObj[2] = ObjectiveGenerator(ResultScript.activeObj[2], 2);
            new_challenge3 = ResultScript.activeObj[2];
            challenge3_done = true;
            final_percentage3 = 100;
        }

        // Start and refresh load these saved slots next time, so a replaced objective persists
        // even if the animations never play.
        UnityEngine.PlayerPrefs.SetInt("ActiveObjectives1", ResultScript.activeObj[0]);
        UnityEngine.PlayerPrefs.SetInt("ActiveObjectives2", ResultScript.activeObj[1]);
        UnityEngine.PlayerPrefs.SetInt("ActiveObjectives3", ResultScript.activeObj[2]);
        // Measures seconds since a fixed UTC reference point. When more than 604800 seconds (7 ×
        // 86400, one week) have passed since the stored LastWeekTime, the weekly counters are
        // zeroed and the stored time moves to now. A missing LastWeekTime reads as 0, so the first
        // run resets. This comes after the run was added and the slots tested, so the run counts
        // toward the closing week before the reset.
        System.DateTime utcTime = new System.DateTime(2013, 1, 1, 8, 0, 0, System.DateTimeKind.Utc);
        double timeFloat = (System.DateTime.UtcNow - utcTime).TotalSeconds;
        if(timeFloat - UnityEngine.PlayerPrefs.GetFloat("LastWeekTime") > 604800)
        {
            UnityEngine.PlayerPrefs.SetFloat("LastWeekTime", (float)timeFloat);
            UnityEngine.PlayerPrefs.SetInt("WeeklyFoodEaten", 0);
            UnityEngine.PlayerPrefs.SetInt("WeeklyHS", 0);
        }

        // A completed slot raises the maximum index, which can push the count across a multiple of
        // three. For example, 5 completed (level 2) plus one more gives 6 (level 3), which sets
        // levelFinished.
        final_level = getLevel();
        final_objDone = getNoObjCompleted() % 3;
        if(final_level > current_level)
        {
            levelFinished = true;
        }

        if(levelFinished)
        {
            LevelTracking ();
        }
    }

    /// <summary>
    /// Logs one FlurryAgent event naming the new level, for levels 1 to 21; higher levels log
    /// nothing.
    /// </summary>
    public virtual void LevelTracking ()
    {
        if(final_level == 1)
        {
            FlurryAgent.Instance.logEvent("Level 1");
        }
        else
        {
            if(final_level == 2)
            {
                FlurryAgent.Instance.logEvent("Level 2");
            }
            else
            {
                if(final_level == 3)
                {
                    FlurryAgent.Instance.logEvent("Level 3");
                }
                else
                {
                    if(final_level == 4)
                    {
                        FlurryAgent.Instance.logEvent("Level 4");
                    }
                    else
                    {
                        if(final_level == 5)
                        {
                            FlurryAgent.Instance.logEvent("Level 5");
                        }
                        else
                        {
                            if(final_level == 6)
                            {
                                FlurryAgent.Instance.logEvent("Level 6");
                            }
                            else
                            {
                                if(final_level == 7)
                                {
                                    FlurryAgent.Instance.logEvent("Level 7");
                                }
                                else
                                {
                                    if(final_level == 8)
                                    {
                                        FlurryAgent.Instance.logEvent("Level 8");
                                    }
                                    else
                                    {
                                        if(final_level == 9)
                                        {
                                            FlurryAgent.Instance.logEvent("Level 9");
                                        }
                                        else
                                        {
                                            if(final_level == 10)
                                            {
                                                FlurryAgent.Instance.logEvent("Level 10");
                                            }
                                            else
                                            {
                                                if(final_level == 11)
                                                {
                                                    FlurryAgent.Instance.logEvent("Level 11");
                                                }
                                                else
                                                {
                                                    if(final_level == 12)
                                                    {
                                                        FlurryAgent.Instance.logEvent("Level 12");
                                                    }
                                                    else
                                                    {
                                                        if(final_level == 13)
                                                        {
                                                            FlurryAgent.Instance.logEvent("Level 13");
                                                        }
                                                        else
                                                        {
                                                            if(final_level == 14)
                                                            {
                                                                FlurryAgent.Instance.logEvent("Level 14");
                                                            }
                                                            else
                                                            {
                                                                if(final_level == 15)
                                                                {
                                                                    FlurryAgent.Instance.logEvent("Level 15");
                                                                }
                                                                else
                                                                {
                                                                    if(final_level == 16)
                                                                    {
                                                                        FlurryAgent.Instance.logEvent("Level 16");
                                                                    }
                                                                    else
                                                                    {
                                                                        if(final_level == 17)
                                                                        {
                                                                            FlurryAgent.Instance.logEvent("Level 17");
                                                                        }
                                                                        else
                                                                        {
                                                                            if(final_level == 18)
                                                                            {
                                                                                FlurryAgent.Instance.logEvent("Level 18");
                                                                            }
                                                                            else
                                                                            {
                                                                                if(final_level == 19)
                                                                                {
                                                                                    FlurryAgent.Instance.logEvent("Level 19");
                                                                                }
                                                                                else
                                                                                {
                                                                                    if(final_level == 20)
                                                                                    {
                                                                                        FlurryAgent.Instance.logEvent("Level 20");
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        if(final_level == 21)
                                                                                        {
                                                                                            FlurryAgent.Instance.logEvent("Level 21");
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Reports whether the proposed objective has the same type as the objective in either of the
    /// other slots; order is the slot being filled and is skipped. An Ob_Null proposal returns
    /// false. The type entries are compared through the Boo runtime equality because the arrays
    /// hold boxed values.
    /// </summary>
    public virtual bool isObjectiveSame (int currentObjNo, int order, int proposedObjNo)
    {
        ObjectiveType Type = (ObjectiveType)Objectives[proposedObjNo];
        if(Type == ObjectiveType.Ob_Null)
        {
            return false;
        }

        for(i = 0; i < 3; i++)
        {
            // Types are compared, not indexes, so two different PS_SS objectives with different
            // limits count as the same.
            if(order != i && Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Objectives[ResultScript.activeObj[i]], Objectives[proposedObjNo]))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Zeroes the PlayerPrefs total behind a cumulative objective type: score, play time, weekly
    /// high-score breaks, special food or weekly food. Other types leave PlayerPrefs unchanged.
    /// Each total is shared by every objective of its type, so zeroing it resets progress for all
    /// of them.
    /// </summary>
    public virtual void initialiseObjectives (int ObjNo)
    {
        ObjectiveType Type = (ObjectiveType)Objectives[ObjNo];
        if(Type == ObjectiveType.PS_LT)
        {
            UnityEngine.PlayerPrefs.SetInt("PlayerScore", 0);
        }
        else
        {
            if(Type == ObjectiveType.Time_LT)
            {
                UnityEngine.PlayerPrefs.SetFloat("GameTime", 0F);
            }
            else
            {
                if(Type == ObjectiveType.HS_WB)
                {
                    UnityEngine.PlayerPrefs.SetInt("WeeklyHS", 0);
                }
                else
                {
                    if(Type == ObjectiveType.SF_LT)
                    {
                        UnityEngine.PlayerPrefs.SetInt("SFoodEaten", 0);
                    }
                    else
                    {
                        if(Type == ObjectiveType.EF_Week)
                        {
                            UnityEngine.PlayerPrefs.SetInt("WeeklyFoodEaten", 0);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Returns one more than the highest active index, whatever ObjNo and order are, so the new
    /// objective is the next unused entry in table order. With slots {6, 4, 5} it returns 7.
    /// </summary>
    public virtual int ObjectiveGenerator (int ObjNo, int order)
    {
        int maxobj = UnityEngine.Mathf.Max(ResultScript.activeObj);
        return maxobj + 1;
    }

    /// <summary>
    /// Draws the coin and potion balances from PauseMenuScript in a GUILayout area at the bottom
    /// left, 130 design units above the bottom edge. Empty labels act as spacers: 25 units on top
    /// and 35 on the left. The icon and number sizes are fixed pixels and do not scale with ratiox.
    /// </summary>
    public virtual void ShowCurrencyPanel ()
    {
        screen_init ();
        UnityEngine.GUILayout.BeginArea(new UnityEngine.Rect(0 * ratiox, UnityEngine.Screen.height - 130 * ratiox, 495 * ratiox, 121 * ratiox), currencyPanel);
        UnityEngine.GUILayout.BeginVertical(new UnityEngine.GUILayoutOption[]{});
        UnityEngine.GUILayout.Label(string.Empty, new UnityEngine.GUILayoutOption[]{UnityEngine.GUILayout.Width(495 * ratiox), UnityEngine.GUILayout.Height(25 * ratiox)});
        UnityEngine.GUILayout.BeginHorizontal(new UnityEngine.GUILayoutOption[]{});
        UnityEngine.GUILayout.Label(string.Empty, new UnityEngine.GUILayoutOption[]{UnityEngine.GUILayout.Width(35 * ratiox)});
        UnityEngine.GUILayout.Label(coinTexture, font8Style, new UnityEngine.GUILayoutOption[]{UnityEngine.GUILayout.Width(35), UnityEngine.GUILayout.Height(35)});
        UnityEngine.GUILayout.Label(string.Empty + PauseMenuScript.coinBalance, font8Style, new UnityEngine.GUILayoutOption[]{UnityEngine.GUILayout.Width(80), UnityEngine.GUILayout.Height(49)});
        UnityEngine.GUILayout.Label(potionTexture, font8Style, new UnityEngine.GUILayoutOption[]{UnityEngine.GUILayout.Width(35), UnityEngine.GUILayout.Height(35)});
        UnityEngine.GUILayout.Label(string.Empty + PauseMenuScript.potionBalance, font8Style, new UnityEngine.GUILayoutOption[]{UnityEngine.GUILayout.Width(50), UnityEngine.GUILayout.Height(49)});
        UnityEngine.GUILayout.EndHorizontal();
        UnityEngine.GUILayout.EndVertical();
        UnityEngine.GUILayout.EndArea();
    }

    /// <summary>
    /// Draws the screen and steps its animations while pref_guimode is 2. Every pass redraws the
    /// background, side buttons and score plate. timer then picks the steps: at 3 the bonus rows
    /// and panel height are fixed, at 30 the panel starts down or the bonus phase is skipped, and
    /// from 80 the bonus is counted into prevscore. Forty frames after counting ends the panel goes
    /// up, and once bonusAnimDone is set the challenge bars animate. Unity may call OnGUI more than
    /// once per frame, once per GUI event.
    /// </summary>
    public virtual void OnGUI ()
    {
        if(PauseMenuScript.pref_guimode == 2)
        {
            screen_init ();
            set_fontstyle ();
            if(scoreSkin != null)
            {
                UnityEngine.GUI.skin = scoreSkin;
            }

            buttonStyle = scoreSkin.button;
            UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(0, 0, UnityEngine.Screen.width, UnityEngine.Screen.height), scoreBGTexture, UnityEngine.ScaleMode.StretchToFill, false, 0);
            // This large button covers the share column. A click is tested against two circles in
            // design units, first the Twitter one and then the Facebook one, so a click outside
            // both does nothing here.
            if(UnityEngine.GUI.Button(new UnityEngine.Rect(scalex + 0 - 9 * ratiox, scaley + 150 * ratiox, 266 * ratiox, 603 * ratiox), facebookBGTexture, buttonStyle))
            {
                localClick.x = UnityEngine.Input.mousePosition.x;
                // Input.mousePosition counts y up from the bottom, while GUI rects count down from
                // the top, so y is flipped.
                localClick.y = UnityEngine.Screen.height - UnityEngine.Input.mousePosition.y;
                set_circle(65, 57, 55, 65, 312);
                // This is the distance from the click to the circle centre; the click is inside
                // when it is strictly less than the radius.
                radius2 = UnityEngine.Mathf.Sqrt(UnityEngine.Mathf.Pow(localClick.x - circle_center.x, 2) + UnityEngine.Mathf.Pow(localClick.y - circle_center.y, 2));
                if(radius2 < radius)
                {
                    StartCoroutine(button_twitter());
                }
                else
                {
                    // localClick is reloaded because set_circle rewrote it for the first circle.
                    localClick.x = UnityEngine.Input.mousePosition.x;
                    localClick.y = UnityEngine.Screen.height - UnityEngine.Input.mousePosition.y;
                    set_circle(71, 60, 60, 62, 461);
                    radius2 = UnityEngine.Mathf.Sqrt(UnityEngine.Mathf.Pow(localClick.x - circle_center.x, 2) + UnityEngine.Mathf.Pow(localClick.y - circle_center.y, 2));
                    if(radius2 < radius)
                    {
                        StartCoroutine(button_fb());
                    }
                }
            }

            UnityEngine.GUI.skin = scoreSkin;
            // Button, box and text field fonts are set to 20 design units scaled by ratiox, for
            // example 16 px at ratiox 0.8.
            UnityEngine.GUI.skin.button.fontSize = UnityEngine.GUI.skin.box.fontSize = UnityEngine.GUI.skin.textField.fontSize = (int)(20 * ratiox);
            bestScoreStyle.fontSize = (int)(bestScoreStyle.fontSize * ratiox);
            if(UnityEngine.GUI.Button(new UnityEngine.Rect(scalex + 1030 * ratiox, scaley + 80 * ratiox, 233 * ratiox, 233 * ratiox), retryButtonTexture, buttonStyle))
            {
                FlurryAgent.Instance.logEvent("Result Screen Retry Button");
                StartCoroutine(button_retry());
            }

            if(UnityEngine.GUI.Button(new UnityEngine.Rect(scalex + 1 * ratiox, scaley - 15 * ratiox, 250 * ratiox, 252 * ratiox), exitButtonTexture, buttonStyle))
            {
                FlurryAgent.Instance.logEvent("Result Screen Back Button");
                StartCoroutine(button_exit());
            }

            if(UnityEngine.GUI.Button(new UnityEngine.Rect(scalex + 0 - 4 * ratiox, scaley + 395 * ratiox, 265 * ratiox, 265 * ratiox), facebookButtonTexture, buttonStyle))
            {
                StartCoroutine(button_fb());
            }

            if(UnityEngine.GUI.Button(new UnityEngine.Rect(scalex + 0 - 4 * ratiox, scaley + 235 * ratiox, 265 * ratiox, 265 * ratiox), twitterButtonTexture, buttonStyle))
            {
                StartCoroutine(button_twitter());
            }

            // The panel behind the challenges is 857 by 779 design units, centred horizontally and
            // raised 45 units.
            UnityEngine.GUI.DrawTexture(new UnityEngine.Rect((UnityEngine.Screen.width - 857 * ratiox) / 2, 0 - 45 * ratiox, 857 * ratiox, 779 * ratiox), scoreBGTexture2, UnityEngine.ScaleMode.StretchToFill, true, 0);
            // prevscore is drawn here under the panels and again over the score plate later in the
            // pass.
            UnityEngine.GUI.Label(new UnityEngine.Rect(UnityEngine.Screen.width - 320 * ratiox, 0 + (UnityEngine.Screen.height - 140 * ratiox), 693 * ratiox, 361 * ratiox), string.Empty + prevscore, fontStyle);
            // Once the bonus phase is over, the first slot whose bar still has to grow is started.
            // Otherwise, including every pass before bonusAnimDone, animationdone is stamped with
            // the current timer if it is still unset; draw_level counts from that value.
            if(bonusAnimDone && final_percentage1 > current_percentage1)
            {
                start_animation1 = true;
            }
            else
            {
                if(bonusAnimDone && final_percentage2 > current_percentage2)
                {
                    start_animation2 = true;
                }
                else
                {
                    if(bonusAnimDone && final_percentage3 > current_percentage3)
                    {
                        start_animation3 = true;
                    }
                    else
                    {
                        if(animationdone == -1)
                        {
                            animationdone = timer;
                        }
                    }
                }
            }

            if(timer == 1)
            {
                set_values ();
            }

            // Challenges and level are drawn before the slider, and later GUI draws appear on top,
            // so the descending panel covers them.
            draw_challenges ();
            draw_level ();
            // At timer 30, if there is any bonus row, the panel starts from fully hidden (slider_y
            // -800). With none, the bonus phase ends at once and the challenge animations can
            // begin 40 frames later.
            if(timer == 30)
            {
                if(slider_length != 0)
                {
                    coming_down = true;
                    going_up = false;
                    set_slider_down ();
                }
                else
                {
                    bonusAnimDone = true;
                    bonusAnimDoneTime = timer;
                }
            }

            // At timer 3 each nonzero bonus adds a 66-unit row to slider_length. Totals for one,
            // two, four and five rows are then replaced with 126, 145, 250 and 300, while three
            // and six rows keep 198 and 396.
            if(timer == 3)
            {
                if(bonus1score != 0)
                {
                    slider_length += 66;
                    show_bonus1 = true;
                }

                if(bonus2score != 0)
                {
                    slider_length += 66;
                    show_bonus2 = true;
                }

                if(bonus3score != 0)
                {
                    slider_length += 66;
                    show_bonus3 = true;
                }

                if(bonus4score != 0)
                {
                    slider_length += 66;
                    show_bonus4 = true;
                }

                if(bonus5score != 0)
                {
                    slider_length += 66;
                    show_bonus5 = true;
                }

                if(bonus6score != 0)
                {
                    slider_length += 66;
                    show_bonus6 = true;
                }

                if(slider_length == 66)
                {
                    slider_length = 126;
                }

                if(slider_length == 132)
                {
                    slider_length = 145;
                }

                if(slider_length == 330)
                {
                    slider_length = 300;
                }

                if(slider_length == 264)
                {
                    slider_length = 250;
                }
            }

            // The panel moves down 20 units per pass and is clamped at -800 + slider_length. For
            // example, with 145 it stops at -655 on the eighth step, where -640 is clamped.
            // Counting starts once the panel is in place and timer is at least 80.
            if(coming_down)
            {
                slider_y += 20;
                if(slider_y > (-(800) + slider_length))
                {
                    slider_y = -(800) + slider_length;
                }

                draw_slider ();
                if(slider_y == (-(800) + slider_length) && timer >= 80 && prevscore != PlayerScript.playerScore)
                {
                    add_bonus_score ();
                }

                // Forty frames after the score caught up, the panel is turned around to go up.
                if(slider_y == (-(800) + slider_length) && scoreAddDone && timer == scoreAddDoneTime + 40)
                {
                    draw_slider_button ();
                }
            }

            // The panel moves up 20 units per pass, and the <= test catches an overshoot. For
            // example, from -655 the steps reach -795, then -815, which is clamped to -800. Ending
            // here marks the bonus phase done.
            if(going_up)
            {
                if(slider_y != -(800))
                {
                    slider_y -= 20;
                }

                draw_slider ();
                if(slider_y <= -(800))
                {
                    slider_y = -(800);
                    going_up = false;
                    bonusAnimDone = true;
                    bonusAnimDoneTime = timer;
                }
            }

            // The score plate is a button with an empty body, drawn only as an image; the
            // prevscore label is drawn again on top of it.
            if(UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width - 530 * ratiox, 0 + (UnityEngine.Screen.height - 230 * ratiox), 693 * ratiox * 0.85f, 361 * ratiox * 0.85f), scorePlateTexture, buttonStyle))
            {
            }

            UnityEngine.GUI.Label(new UnityEngine.Rect(UnityEngine.Screen.width - 320 * ratiox, 0 + (UnityEngine.Screen.height - 140 * ratiox), 693 * ratiox, 361 * ratiox), string.Empty + prevscore, fontStyle);
            // The new-high-score badge appears after the bonus phase when the final score is at
            // least ThrowFoodScript.highScore, so a tie also shows it.
            if(bonusAnimDone && PlayerScript.playerScore >= ThrowFoodScript.highScore)
            {
                if(UnityEngine.GUI.Button(new UnityEngine.Rect(600 * ratiox, 440 * ratiox, 561 * ratiox, 308 * ratiox), newHighScoreTexture, buttonStyle))
                {
                }
            }

            ShowCurrencyPanel ();
        }
    }

    /// <summary>
    /// Moves one step of every remaining bonus into prevscore. A bonus above 10 gives a fifth of
    /// itself by integer division, and one of 10 or less gives 1. A bonus of 30 therefore moves 6,
    /// 4, 4, 3, 2, 2 and then 1 per call. Each unit leaves exactly one bonus field, so prevscore
    /// reaches PlayerScript.playerScore when all six are zero. That sets scoreAddDone and stamps
    /// scoreAddDoneTime.
    /// </summary>
    public virtual void add_bonus_score ()
    {
        int temp = 0;
        if(bonus1score != 0)
        {
            if(bonus1score > 10)
            {
                temp = temp + bonus1score / 5;
                bonus1score = bonus1score - bonus1score / 5;
            }
            else
            {
                bonus1score--;
                temp++;
            }
        }

        if(bonus2score != 0)
        {
            if(bonus2score > 10)
            {
                temp = temp + bonus2score / 5;
                bonus2score = bonus2score - bonus2score / 5;
            }
            else
            {
                bonus2score--;
                temp++;
            }
        }

        if(bonus3score != 0)
        {
            if(bonus3score > 10)
            {
                temp = temp + bonus3score / 5;
                bonus3score = bonus3score - bonus3score / 5;
            }
            else
            {
                bonus3score--;
                temp++;
            }
        }

        if(bonus4score != 0)
        {
            if(bonus4score > 10)
            {
                temp = temp + bonus4score / 5;
                bonus4score = bonus4score - bonus4score / 5;
            }
            else
            {
                bonus4score--;
                temp++;
            }
        }

        if(bonus5score != 0)
        {
            if(bonus5score > 10)
            {
                temp = temp + bonus5score / 5;
                bonus5score = bonus5score - bonus5score / 5;
            }
            else
            {
                bonus5score--;
                temp++;
            }
        }

        if(bonus6score != 0)
        {
            if(bonus6score > 10)
            {
                temp = temp + bonus6score / 5;
                bonus6score = bonus6score - bonus6score / 5;
            }
            else
            {
                bonus6score--;
                temp++;
            }
        }

        prevscore = prevscore + temp;
        if(prevscore == PlayerScript.playerScore)
        {
            scoreAddDone = true;
            scoreAddDoneTime = timer;
        }
    }

    /// <summary>
    /// Draws the panel at slider_y design units, then its bonus rows.
    /// </summary>
    public virtual void draw_slider ()
    {
        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect((UnityEngine.Screen.width - 857 * ratiox) / 2, slider_y * ratiox, 857 * ratiox, 779 * ratiox), scoreBGTexture2, UnityEngine.ScaleMode.StretchToFill, true, 0);
        draw_bonus ();
    }

    /// <summary>
    /// Lays out the shown bonus rows from the panel's moving top. ypos is 10 units below the
    /// panel's dropped edge, so it is 10 when the panel is fully down (slider_y = -800 +
    /// slider_length), and each row moves it down 90. Each row is an icon and a label with the
    /// bonus amount still to be counted.
    /// </summary>
    public virtual void draw_bonus ()
    {
        int ypos = slider_y + 800 - slider_length + 10;
        if(show_bonus1)
        {
            UnityEngine.GUI.DrawTexture(new UnityEngine.Rect((UnityEngine.Screen.width + -647 * ratiox) / 2, 0 + ypos * ratiox, 80 * ratiox, 80 * ratiox), bonusBurgerTexture, UnityEngine.ScaleMode.StretchToFill, true, 0);
            UnityEngine.GUI.Label(new UnityEngine.Rect((UnityEngine.Screen.width + -397 * ratiox) / 2, 0 + 20 * ratiox + ypos * ratiox, 800 * ratiox, 100 * ratiox), "Same Food Combo          " + bonus1score, font2Style);
            ypos += 90;
        }

        if(show_bonus2)
        {
            UnityEngine.GUI.DrawTexture(new UnityEngine.Rect((UnityEngine.Screen.width + -647 * ratiox) / 2, 0 + ypos * ratiox, 80 * ratiox, 80 * ratiox), bonusCakeTexture, UnityEngine.ScaleMode.StretchToFill, true, 0);
            UnityEngine.GUI.Label(new UnityEngine.Rect((UnityEngine.Screen.width + -397 * ratiox) / 2, 0 + 20 * ratiox + ypos * ratiox, 800 * ratiox, 100 * ratiox), "Critical Food Bonus        " + bonus2score, font2Style);
            ypos += 90;
        }

        if(show_bonus3)
        {
            UnityEngine.GUI.DrawTexture(new UnityEngine.Rect((UnityEngine.Screen.width + -647 * ratiox) / 2, 0 + ypos * ratiox, 80 * ratiox, 80 * ratiox), bonusIcecreamTexture, UnityEngine.ScaleMode.StretchToFill, true, 0);
            UnityEngine.GUI.Label(new UnityEngine.Rect((UnityEngine.Screen.width + -397 * ratiox) / 2, 0 + 20 * ratiox + ypos * ratiox, 800 * ratiox, 100 * ratiox), "Special Mode score         " + bonus3score, font2Style);
            ypos += 90;
        }

        if(show_bonus4)
        {
            UnityEngine.GUI.DrawTexture(new UnityEngine.Rect((UnityEngine.Screen.width + -647 * ratiox) / 2, 0 + ypos * ratiox, 80 * ratiox, 80 * ratiox), bonusCupcakeTexture, UnityEngine.ScaleMode.StretchToFill, true, 0);
            UnityEngine.GUI.Label(new UnityEngine.Rect((UnityEngine.Screen.width + -397 * ratiox) / 2, 0 + 20 * ratiox + ypos * ratiox, 800 * ratiox, 100 * ratiox), "Full Streak Bonus           " + bonus4score, font2Style);
            ypos += 90;
        }

        if(show_bonus5)
        {
            UnityEngine.GUI.DrawTexture(new UnityEngine.Rect((UnityEngine.Screen.width + -647 * ratiox) / 2, 0 + ypos * ratiox, 80 * ratiox, 80 * ratiox), bonusDrinkTexture, UnityEngine.ScaleMode.StretchToFill, true, 0);
            UnityEngine.GUI.Label(new UnityEngine.Rect((UnityEngine.Screen.width + -397 * ratiox) / 2, 0 + 20 * ratiox + ypos * ratiox, 800 * ratiox, 100 * ratiox), "Level Bonus                     " + bonus5score, font2Style);
            ypos += 90;
        }

        if(show_bonus6)
        {
            UnityEngine.GUI.DrawTexture(new UnityEngine.Rect((UnityEngine.Screen.width + -647 * ratiox) / 2, 0 + ypos * ratiox, 80 * ratiox, 80 * ratiox), coinsEarnedTexture, UnityEngine.ScaleMode.StretchToFill, true, 0);
            UnityEngine.GUI.Label(new UnityEngine.Rect((UnityEngine.Screen.width + -397 * ratiox) / 2, 0 + 20 * ratiox + ypos * ratiox, 800 * ratiox, 100 * ratiox), "Coins Earned                     " + bonus6score, font2Style);
            ypos += 90;
        }
    }

    /// <summary>
    /// Puts the panel at its hidden start position before it descends.
    /// </summary>
    public virtual void set_slider_down ()
    {
        slider_x = 200;
        slider_y = -(800);
    }

    /// <summary>
    /// Puts the panel at its fully lowered position, the starting point for going up.
    /// </summary>
    public virtual void set_slider_up ()
    {
        slider_x = 200;
        slider_y = -(800) + slider_length;
    }

    public virtual void objectivenames (int x)
    {
    }

    /// <summary>
    /// Draws challenge slot 1 at my_xpos1: icon, name, description, an empty bar and a filled bar
    /// 510 × current_percentage1 / 100 design units wide, for example 255 at 50 percent. It writes
    /// objectiveText and objectiveText2 as it goes. normal2 and normal3 do the same for slots 2 and
    /// 3, lower on the screen.
    /// </summary>
    public virtual void normal1 ()
    {
        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(my_xpos1, 0 + 0 * ratiox + 60 * ratiox + 52 * ratiox, 100 * ratiox, 100 * ratiox), challengeTexture, UnityEngine.ScaleMode.StretchToFill, true, 0);
        objectiveText = ObjectiveName(current_challenge1);
        objectiveText2 = ObjectiveDesc(current_challenge1);
        UnityEngine.GUI.Label(new UnityEngine.Rect(my_xpos1 + 142 * ratiox, 0 + 0 * ratiox + 60 * ratiox + 58 * ratiox, 600 * ratiox, 102 * ratiox), objectiveText, font3Style);
        UnityEngine.GUI.Label(new UnityEngine.Rect(my_xpos1 + 142 * ratiox, 0 + 0 * ratiox + 60 * ratiox + 105 * ratiox, 600 * ratiox, 102 * ratiox), objectiveText2, font2Style);
        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(my_xpos1 + 142 * ratiox, 0 + 0 * ratiox + 60 * ratiox + 152 * ratiox, 510 * ratiox, 20 * ratiox), challengeBarTexture, UnityEngine.ScaleMode.StretchToFill, true, 0);
        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(my_xpos1 + 142 * ratiox, 0 + 0 * ratiox + 60 * ratiox + 152 * ratiox, 510 * current_percentage1 / 100 * ratiox, 20 * ratiox), challengeBarTexture2, UnityEngine.ScaleMode.StretchToFill, true, 0);
    }

    public virtual void normal2 ()
    {
        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(my_xpos2, 0 + 0 * ratiox + 40 * ratiox + 211 * ratiox, 100 * ratiox, 100 * ratiox), challengeTexture, UnityEngine.ScaleMode.StretchToFill, true, 0);
        objectiveText = ObjectiveName(current_challenge2);
        objectiveText2 = ObjectiveDesc(current_challenge2);
        UnityEngine.GUI.Label(new UnityEngine.Rect(my_xpos2 + 142 * ratiox, 0 + 0 * ratiox + 40 * ratiox + 221 * ratiox, 600 * ratiox, 102 * ratiox), objectiveText, font3Style);
        UnityEngine.GUI.Label(new UnityEngine.Rect(my_xpos2 + 142 * ratiox, 0 + 0 * ratiox + 40 * ratiox + 273 * ratiox, 600 * ratiox, 102 * ratiox), objectiveText2, font2Style);
        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(my_xpos2 + 142 * ratiox, 0 + 0 * ratiox + 40 * ratiox + 321 * ratiox, 510 * ratiox, 20 * ratiox), challengeBarTexture, UnityEngine.ScaleMode.StretchToFill, true, 0);
        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(my_xpos2 + 142 * ratiox, 0 + 0 * ratiox + 40 * ratiox + 321 * ratiox, 510 * current_percentage2 / 100 * ratiox, 20 * ratiox), challengeBarTexture2, UnityEngine.ScaleMode.StretchToFill, true, 0);
    }

    public virtual void normal3 ()
    {
        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(my_xpos3, 0 + 0 * ratiox + 20 * ratiox + 380 * ratiox, 100 * ratiox, 100 * ratiox), challengeTexture, UnityEngine.ScaleMode.StretchToFill, true, 0);
        objectiveText = ObjectiveName(current_challenge3);
        objectiveText2 = ObjectiveDesc(current_challenge3);
        UnityEngine.GUI.Label(new UnityEngine.Rect(my_xpos3 + 142 * ratiox, 0 + 0 * ratiox + 20 * ratiox + 386 * ratiox, 600 * ratiox, 102 * ratiox), objectiveText, font3Style);
        UnityEngine.GUI.Label(new UnityEngine.Rect(my_xpos3 + 142 * ratiox, 0 + 0 * ratiox + 20 * ratiox + 433 * ratiox, 600 * ratiox, 102 * ratiox), objectiveText2, font2Style);
        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(my_xpos3 + 142 * ratiox, 0 + 0 * ratiox + 20 * ratiox + 480 * ratiox, 510 * ratiox, 20 * ratiox), challengeBarTexture, UnityEngine.ScaleMode.StretchToFill, true, 0);
        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(my_xpos3 + 142 * ratiox, 0 + 0 * ratiox + 20 * ratiox + 480 * ratiox, 510 * current_percentage3 / 100 * ratiox, 20 * ratiox), challengeBarTexture2, UnityEngine.ScaleMode.StretchToFill, true, 0);
    }

    /// <summary>
    /// Steps the level bar after the challenge animations. Thirty frames after animationdone, with
    /// the bonus phase done and animationdone positive, the bar shows the new count, or fills when
    /// a level was finished. For a level-up, at +50 the level number changes and the bar empties,
    /// and at +60 it shows the new count. Example: with 2 done on level 1 plus one completion, the
    /// bar fills to 3/3, then reads Level 2 at 0.
    /// </summary>
    public virtual void draw_level ()
    {
        if(animationdone > 0 && bonusAnimDone && timer == animationdone + 30)
        {
            level_anim1 = true;
        }

        if(level_anim1)
        {
            if(!levelFinished)
            {
                current_objDone = final_objDone;
            }
            else
            {
                current_objDone = 3;
            }

            level_anim1 = false;
            if(levelFinished)
            {
                level_anim2 = true;
            }
        }

        if(level_anim2 && timer == animationdone + 50)
        {
            current_level = final_level;
            current_objDone = 0;
        }

        if(level_anim2 && timer == animationdone + 60)
        {
            current_objDone = final_objDone;
            level_anim2 = false;
        }
    }

    /// <summary>
    /// Draws the three challenge cards and the level row. Until 40 frames after bonusAnimDone the
    /// cards sit still at their start values. After that it runs the chain started by OnGUI: a bar
    /// grows 2 percent per pass to its target, and a completed card slides left 14 pixels per pass
    /// until its left edge passes -200 × ratiox. The card then becomes the new objective at 0
    /// percent, and the next slot starts. The last step stamps animationdone for draw_level.
    /// </summary>
    public virtual void draw_challenges ()
    {
        if(!bonusAnimDone || timer < bonusAnimDoneTime + 40)
        {
            my_xpos1 = (int)((UnityEngine.Screen.width - 774 * ratiox) / 2 + 50 * ratiox);
            my_xpos2 = (int)((UnityEngine.Screen.width - 774 * ratiox) / 2 + 50 * ratiox);
            my_xpos3 = (int)((UnityEngine.Screen.width - 774 * ratiox) / 2 + 50 * ratiox);
            normal1 ();
            normal2 ();
            normal3 ();
        }
        else
        {
            if(start_animation1)
            {
                // The clamp lets the equality test below hit its target exactly: from 47 toward
                // 50, the bar goes to 49, then 51 clamped to 50.
                current_percentage1 += 2;
                if(current_percentage1 > final_percentage1)
                {
                    current_percentage1 = final_percentage1;
                }

                if(current_percentage1 == final_percentage1)
                {
                    start_animation1 = false;
                    if(challenge1_done)
                    {
                        start_animation21 = true;
                    }
                    else
                    {
                        if(final_percentage2 > current_percentage2)
                        {
                            start_animation2 = true;
                        }
                        else
                        {
                            if(final_percentage3 > current_percentage3)
                            {
                                start_animation3 = true;
                            }
                            else
                            {
                                animationdone = timer;
                            }
                        }
                    }
                }
            }
            else
            {
                if(start_animation21)
                {
                    // The step is in pixels while the stop point scales with ratiox, so on a
                    // smaller screen the slide covers its distance in fewer passes.
                    if(!(my_xpos1 <= -(200 * ratiox)))
                    {
                        my_xpos1 -= 14;
                    }
                    else
                    {
                        // After the slide, the card returns to its start position showing the
                        // replacement with an empty bar. Its target is also set to 0, since the
                        // new objective's progress is not recomputed here.
                        my_xpos1 = (int)((UnityEngine.Screen.width - 774 * ratiox) / 2 + 50 * ratiox);
                        current_challenge1 = new_challenge1;
                        current_percentage1 = 0;
                        final_percentage1 = 0;
                        start_animation21 = false;
                        challenge1_done = false;
                        if(final_percentage2 > current_percentage2)
                        {
                            start_animation2 = true;
                        }
                        else
                        {
                            if(final_percentage3 > current_percentage3)
                            {
                                start_animation3 = true;
                            }
                            else
                            {
                                animationdone = timer;
                            }
                        }
                    }
                }
            }

            if(start_animation2)
            {
                current_percentage2 += 2;
                if(current_percentage2 > final_percentage2)
                {
                    current_percentage2 = final_percentage2;
                }

                if(current_percentage2 == final_percentage2)
                {
                    start_animation2 = false;
                    if(challenge2_done)
                    {
                        start_animation22 = true;
                    }
                    else
                    {
                        if(final_percentage3 > current_percentage3)
                        {
                            start_animation3 = true;
                        }
                        else
                        {
                            animationdone = timer;
                        }
                    }
                }
            }
            else
            {
                if(start_animation22)
                {
                    if(!(my_xpos2 <= -(200 * ratiox)))
                    {
                        my_xpos2 -= 14;
                    }
                    else
                    {
                        my_xpos2 = (int)((UnityEngine.Screen.width - 774 * ratiox) / 2 + 50 * ratiox);
                        current_challenge2 = new_challenge2;
                        current_percentage2 = 0;
                        final_percentage2 = 0;
                        start_animation22 = false;
                        challenge2_done = false;
                        if(final_percentage3 > current_percentage3)
                        {
                            start_animation3 = true;
                        }
                        else
                        {
                            animationdone = timer;
                        }
                    }
                }
            }

            if(start_animation3)
            {
                current_percentage3 += 2;
                if(current_percentage3 > final_percentage3)
                {
                    current_percentage3 = final_percentage3;
                }

                if(current_percentage3 == final_percentage3)
                {
                    start_animation3 = false;
                    if(challenge3_done)
                    {
                        start_animation23 = true;
                    }
                    else
                    {
                        animationdone = timer;
                    }
                }
            }
            else
            {
                if(start_animation23)
                {
                    if(!(my_xpos3 <= -(200 * ratiox)))
                    {
                        my_xpos3 -= 14;
                    }
                    else
                    {
                        my_xpos3 = (int)((UnityEngine.Screen.width - 774 * ratiox) / 2 + 50 * ratiox);
                        current_challenge3 = new_challenge3;
                        current_percentage3 = 0;
                        final_percentage3 = 0;
                        start_animation23 = false;
                        challenge3_done = false;
                        animationdone = timer;
                    }
                }
            }

            normal1 ();
            normal2 ();
            normal3 ();
            // Cards being slid out get an extra overlay drawn on top at the same moving position.
            if(start_animation21)
            {
                UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(my_xpos1, 0 + 0 * ratiox + 60 * ratiox + 52 * ratiox, 119 * ratiox, 100 * ratiox), challengeTexture2, UnityEngine.ScaleMode.StretchToFill, true, 0);
            }

            if(start_animation22)
            {
                UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(my_xpos2, 0 + 0 * ratiox + 40 * ratiox + 211 * ratiox, 119 * ratiox, 100 * ratiox), challengeTexture2, UnityEngine.ScaleMode.StretchToFill, true, 0);
            }

            if(start_animation23)
            {
                UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(my_xpos3, 0 + 0 * ratiox + 20 * ratiox + 380 * ratiox, 119 * ratiox, 100 * ratiox), challengeTexture2, UnityEngine.ScaleMode.StretchToFill, true, 0);
            }
        }

        // Level row: the bar width is 510 × current_objDone / 3, in integer arithmetic before
        // scaling, so 2 done gives 340 units and 3 gives the full 510.
        UnityEngine.GUI.Label(new UnityEngine.Rect(my_xpos4 + 143 * ratiox, 0 + 0 * ratiox + 0 * ratiox + 28 * ratiox, 600 * ratiox, 102 * ratiox), "Level " + current_level, font2Style);
        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(my_xpos4 + 143 * ratiox, 0 + 0 * ratiox + 0 * ratiox + 78 * ratiox, 510 * ratiox, 20 * ratiox), challengeBarTexture, UnityEngine.ScaleMode.StretchToFill, true, 0);
        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(my_xpos4 + 143 * ratiox, 0 + 0 * ratiox + 0 * ratiox + 78 * ratiox, 510 * current_objDone / 3 * ratiox, 20 * ratiox), challengeBarTexture2, UnityEngine.ScaleMode.StretchToFill, true, 0);
    }

    /// <summary>
    /// Draws nothing: it snaps the panel to the lowered position and switches it from descending to
    /// ascending.
    /// </summary>
    public virtual void draw_slider_button ()
    {
        set_slider_up ();
        coming_down = false;
        going_up = true;
    }

    public virtual void challenges_ui_slider ()
    {
        if(coming_down)
        {
            if(slider_y != 0)
            {
                slider_y += 20;
            }
        }

        if(going_up)
        {
            if(slider_y != -(800))
            {
                slider_y -= 20;
            }

            if(slider_y == -(800))
            {
                going_up = false;
            }
        }
    }

    public virtual void BeginPage (float width, float height)
    {
        UnityEngine.GUILayout.BeginArea(new UnityEngine.Rect((UnityEngine.Screen.width - width) / 2, (UnityEngine.Screen.height - height) / 2, width, height));
    }

    public virtual void scoreSubmitHandler (bool success, string error)
    {
    }

    public virtual void Main ()
    {
    }
}
