/*
 * Draws a Unity heads-up display with OnGUI: a center mark, a top bar of buttons, a bottom bar of
 * counts and flight text, optional help panels, and a credits panel that appears while the mouse
 * is over the leave button. Start uses the scene name as a number to pick the credits text,
 * restores the music choice from PlayerPrefs, and then builds every window rectangle through
 * RectangleInit, which sizes the text panels with CalcHeightFromString. Each frame, Update
 * switches ambient lighting when the shared vision setting changes and picks the center-mark glyph
 * from the frame rate. It also fills a 100-sample buffer that FrameRate averages, but only while
 * OnGUI is not drawing the bars. Static fields pass state to and from sctFly, sctFight and other
 * scripts.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class sctGUI : MonoBehaviour
{
    /// <summary>
    /// When true, the leave button sets sctFly.sbooCannotLeave instead of setting
    /// sctFly.sstrLevelName to "Splash".
    /// </summary>
    [NonSerialized]
    public static bool sbooGUICannotLeave;
    [NonSerialized]
    public static int sintTankBulletID;
    /// <summary>
    /// Mean of 100 sampled frame rates, written by FrameRate. Start seeds it with 999.999 so it
    /// reads high until the first full buffer has been averaged.
    /// </summary>
    [NonSerialized]
    public static float sfltFrameRate;
    /// <summary>
    /// OnGUI sets this while the bars are drawn, which happens whenever sctFly.sstrFly is not
    /// empty. While it is true, Update stops sampling, so the average leaves out frames spent
    /// drawing the windows.
    /// </summary>
    [NonSerialized]
    public static bool sbooPerformanceHit;
    /// <summary>
    /// Holds the name of pclpSceneClip. It is published in Start and again whenever music is
    /// switched back on.
    /// </summary>
    [NonSerialized]
    public static string sstrSceneClipName;
    [NonSerialized]
    public static bool sbooSceneClipLoop;
    /// <summary>
    /// Copy of pintMusic for other scripts: 1 means music on and 0 means off.
    /// </summary>
    [NonSerialized]
    public static int sintUseMusic;
    /// <summary>
    /// Written outside this class. Update applies it when it differs from pintVisionSetting: 0
    /// restores the original ambient light, 1 sets black ambient with sbooIRSee true, and 2 sets a
    /// green tint.
    /// </summary>
    [NonSerialized]
    public static int sintVisionSetting;
    /// <summary>
    /// True only while vision setting 1 is applied.
    /// </summary>
    [NonSerialized]
    public static bool sbooIRSee;
    [NonSerialized]
    public static float sfltLightIntensity;
    /// <summary>
    /// Assigned in the Inspector. Start and the music button both read its name, so it must be set.
    /// </summary>
    public AudioClip pclpSceneClip;
    public bool pbooSceneClipLoop;
    /// <summary>
    /// Shows the three help windows. Start turns it on only in the scene named "0".
    /// </summary>
    private bool pbooHelp;
    /// <summary>
    /// Tracks the pause toggle so the button can read Pause or Unpause.
    /// </summary>
    private bool pbooPause;
    private string pstrCredits;
    [NonSerialized]
    public static string sstrFlierHurtBy = string.Empty;
    /// <summary>
    /// True while the mouse is over the leave button. OnGUITop refreshes it, and OnGUI reads it on
    /// the next call.
    /// </summary>
    private bool pbooCredits;
    /// <summary>
    /// Buffer of 100 per-frame rate samples that FrameRate averages.
    /// </summary>
    private float[] paryFrameRate;
    /// <summary>
    /// Next slot to write in paryFrameRate, from 0 to 99.
    /// </summary>
    private int pintFrameRatePntr;
    /// <summary>
    /// Remembers that sampling was suspended, so that when it resumes the buffer refills from slot
    /// 0.
    /// </summary>
    private bool pbooWasPerformanceHit;
    private bool ppintFrameRatePntr;
    /// <summary>
    /// Glyph chosen by Update from frame-rate bands, matching the legend in pstrMMTeach.
    /// </summary>
    private string pstrCenterDot;
    [NonSerialized]
    public static int sintTankBulletCount = 100;
    /// <summary>
    /// Pixel metrics; RectangleInit derives every size from these four values and the screen size.
    /// </summary>
    private int pintFontWidth;
    private int pintFontHeight;
    private int pintFontMarginSides;
    private int pintFontMarginTopBot;
    /// <summary>
    /// Music switch as 0 or 1, loaded from the "Music" PlayerPrefs key.
    /// </summary>
    private int pintMusic;
    /// <summary>
    /// The window rectangles below are in screen coordinates. The label and button rectangles
    /// further down are relative to the top-left of the window that draws them.
    /// </summary>
    private Rect prctTop;
    private Rect prctBot;
    private Rect prctMM;
    private Rect prctTopTeach;
    private Rect prctMMTeach;
    private Rect prctBotTeach;
    private Rect prctCredits;
    private Rect prctEnemyLabel;
    private Rect prctInfoLabel;
    private Rect prctHelpButton;
    private Rect prctPauseButton;
    private Rect prctMusicButton;
    private Rect prctEmerRecalButton;
    private Rect prctLeaveButton;
    private Rect prctMMTeachLabel;
    private Rect prctTopTeachLabel;
    private Rect prctBotTeachLabel;
    private Rect prctCreditsLabel;
    /// <summary>
    /// Screen center in pixels, fixed in Start. Later resolution changes are not picked up.
    /// </summary>
    private Vector2 pvc2MM;
    private string pstrMMTeach;
    private string pstrTopTeach;
    private string pstrBotTeach;

    /// <summary>
    /// Clears the flier flags shared with sctFly when the scene loads, so values from an earlier
    /// scene do not carry over. Awake runs before Start.
    /// </summary>
    public virtual void Awake()
    {
        sstrFlierHurtBy = string.Empty;
        sctFly.sbooGotcha = false;
        sctFly.sbooFlierCannotSteer = false;
        sctFly.sbooCommitSuicide = false;
    }

    /// <summary>
    /// Vision setting last applied. It starts at 0, so a nonzero shared value is applied on the
    /// first Update.
    /// </summary>
    private int pintVisionSetting;
    /// <summary>
    /// Captured in Start before any vision change, so that setting 0 can restore the scene's own
    /// ambient light.
    /// </summary>
    private Color pclrAmbientOriginal;
    private Color pclrAmbientIRSee;
    private Color pclrAmbientNightSee;

    /// <summary>
    /// Sets defaults for every instance: a 100-sample buffer, the "*" center mark, 8x21-pixel font
    /// metrics, music on, and the three help texts.
    /// </summary>
    public sctGUI()
    {
        pstrCredits = string.Empty;
        paryFrameRate = new float[100];
        pstrCenterDot = "*";
        pintFontWidth = 8;
        pintFontHeight = 21;
        pintFontMarginSides = 8;
        pintFontMarginTopBot = 2;
        pintMusic = 1;
        pstrMMTeach = "STRAIGHT-AHEAD MARK.\nA-grav ring calibration:\n* over 60 smooth ride\n\' over 30 nice ride\n^ over 15 rough ride\n` dangerous ride";
        pstrTopTeach = "Double-click the mousewheel to show or hide this heads-up display.  Click \'No Help\' to hide the help you are now reading.  Pause or resume (unpause) the battle.  Emergency Recalibrate when your rings touch any physical object affected by gravity.  Your support team pipes in their choice of music if you want it.  Leave the flyland when you\'ve saved the Utopians.";
        pstrBotTeach = @"Mouse-steer from the center straight-ahead mark.  Left-click to right-hand-throw a flare past the indicator, about twenty meters out.  You have no other weapons and no fire-control equipment.  Right-click to left-hand-drop a flare having flying-speed momentum.  Fetcher robots keep you supplied with flares.  Double-right-click to change your space-helmet views, infrared (IR) to night-vision to normal.  Roll the mousewheel for speed, click it to stop.  Double-click it to toggle this heads-up display.  You're reading Help here-- click the Help button above.  Below. read the enemy count.  Your mission each flyland is to take it down to 0, and eliminate any other apparent danger to the Utopians.  There may be enemies indigenous to the flyland that are not counted.  0 degrees on your compass is toward flyland center from any direction.  Speed is a relative value.  Distance is from the center of the flyland.  Position (X, Y, Z) is relative to flyland center, where Y is vertical.  Change speed, far from the flyland, to see infinite distances.";
    }

    /// <summary>
    /// Estimates the pixel height of text wrapped to intWidth. It sums a fixed width for each
    /// character, converts the sum to a line count, and multiplies by the font height, then adds
    /// intBorder. Word breaks are not modelled, so real wrapping can need more lines than the
    /// estimate.
    /// </summary>
    public virtual int CalcHeightFromString(string strIn, int intWidth, int intBorder)
    {
        int intIn = 0;
        string strLetter = null;
        int intWidthNeeded = 0;
        int intWidthSum = 0;
        // An empty string skips the loop, and the result is one line plus the border.
        for (intIn = 0; intIn < strIn.Length; intIn++)
        {
            strLetter = strIn.Substring(intIn, 1);
            switch (strLetter)
            {
                case " ":
                    {
                        intWidthNeeded = 2;
                        break;
                    }
                case ",":
                    {
                        intWidthNeeded = 3;
                        break;
                    }
                case ".":
                    {
                        intWidthNeeded = 3;
                        break;
                    }
                case "?":
                    {
                        intWidthNeeded = 8;
                        break;
                    }
                case "!":
                    {
                        intWidthNeeded = 2;
                        break;
                    }
                case "\'":
                    {
                        intWidthNeeded = 2;
                        break;
                    }
                case "A":
                    {
                        intWidthNeeded = 10;
                        break;
                    }
                case "B":
                    {
                        intWidthNeeded = 9;
                        break;
                    }
                case "C":
                    {
                        intWidthNeeded = 10;
                        break;
                    }
                case "D":
                    {
                        intWidthNeeded = 9;
                        break;
                    }
                case "E":
                    {
                        intWidthNeeded = 8;
                        break;
                    }
                case "F":
                    {
                        intWidthNeeded = 7;
                        break;
                    }
                case "G":
                    {
                        intWidthNeeded = 10;
                        break;
                    }
                case "H":
                    {
                        intWidthNeeded = 9;
                        break;
                    }
                case "I":
                    {
                        intWidthNeeded = 3;
                        break;
                    }
                case "J":
                    {
                        intWidthNeeded = 8;
                        break;
                    }
                case "K":
                    {
                        intWidthNeeded = 9;
                        break;
                    }
                case "L":
                    {
                        intWidthNeeded = 7;
                        break;
                    }
                case "M":
                    {
                        intWidthNeeded = 11;
                        break;
                    }
                case "N":
                    {
                        intWidthNeeded = 9;
                        break;
                    }
                case "O":
                    {
                        intWidthNeeded = 10;
                        break;
                    }
                case "P":
                    {
                        intWidthNeeded = 8;
                        break;
                    }
                case "Q":
                    {
                        intWidthNeeded = 11;
                        break;
                    }
                case "R":
                    {
                        intWidthNeeded = 9;
                        break;
                    }
                case "S":
                    {
                        intWidthNeeded = 8;
                        break;
                    }
                case "T":
                    {
                        intWidthNeeded = 9;
                        break;
                    }
                case "U":
                    {
                        intWidthNeeded = 8;
                        break;
                    }
                case "V":
                    {
                        intWidthNeeded = 9;
                        break;
                    }
                case "W":
                    {
                        intWidthNeeded = 12;
                        break;
                    }
                case "X":
                    {
                        intWidthNeeded = 8;
                        break;
                    }
                case "Y":
                    {
                        intWidthNeeded = 9;
                        break;
                    }
                case "Z":
                    {
                        intWidthNeeded = 8;
                        break;
                    }
                case "a":
                    {
                        intWidthNeeded = 8;
                        break;
                    }
                case "b":
                    {
                        intWidthNeeded = 7;
                        break;
                    }
                case "c":
                    {
                        intWidthNeeded = 7;
                        break;
                    }
                case "d":
                    {
                        intWidthNeeded = 7;
                        break;
                    }
                case "e":
                    {
                        intWidthNeeded = 6;
                        break;
                    }
                case "f":
                    {
                        intWidthNeeded = 4;
                        break;
                    }
                case "g":
                    {
                        intWidthNeeded = 8;
                        break;
                    }
                case "h":
                    {
                        intWidthNeeded = 6;
                        break;
                    }
                case "i":
                    {
                        intWidthNeeded = 2;
                        break;
                    }
                case "j":
                    {
                        intWidthNeeded = 4;
                        break;
                    }
                case "k":
                    {
                        intWidthNeeded = 6;
                        break;
                    }
                case "l":
                    {
                        intWidthNeeded = 3;
                        break;
                    }
                case "m":
                    {
                        intWidthNeeded = 9;
                        break;
                    }
                case "n":
                    {
                        intWidthNeeded = 6;
                        break;
                    }
                case "o":
                    {
                        intWidthNeeded = 8;
                        break;
                    }
                case "p":
                    {
                        intWidthNeeded = 6;
                        break;
                    }
                case "q":
                    {
                        intWidthNeeded = 7;
                        break;
                    }
                case "r":
                    {
                        intWidthNeeded = 4;
                        break;
                    }
                case "s":
                    {
                        intWidthNeeded = 7;
                        break;
                    }
                case "t":
                    {
                        intWidthNeeded = 4;
                        break;
                    }
                case "u":
                    {
                        intWidthNeeded = 6;
                        break;
                    }
                case "v":
                    {
                        intWidthNeeded = 7;
                        break;
                    }
                case "w":
                    {
                        intWidthNeeded = 9;
                        break;
                    }
                case "x":
                    {
                        intWidthNeeded = 6;
                        break;
                    }
                case "y":
                    {
                        intWidthNeeded = 7;
                        break;
                    }
                case "z":
                    {
                        intWidthNeeded = 7;
                        break;
                    }
                // Any character without its own case counts as 8, including digits, the newline,
                // parentheses and hyphens.
                default:
                    {
                        intWidthNeeded = 8;
                        break;
                    }
            }
            intWidthSum += intWidthNeeded;
        }

        // Integer division, plus one line. For example, a sum of 1000 at width 800 gives 1000/800
        // = 1, so 2 lines and 2*21 + border = 42 + border. A sum of exactly 1600 still gives 3
        // lines. An intWidth of 0 throws DivideByZeroException.
        int intLines = intWidthSum / intWidth + 1;
        int intHeight = intLines * pintFontHeight + intBorder;
        if (intHeight < pintFontHeight + intBorder)
            intHeight = pintFontHeight + intBorder;

        return intHeight;
    }

    /// <summary>
    /// Credits must be chosen before RectangleInit runs, because the height of the credits window
    /// is measured from pstrCredits.
    /// </summary>
    public virtual void Start()
    {
        int intLevel = default(int);

        pclrAmbientOriginal = RenderSettings.ambientLight;
        pclrAmbientIRSee = Color.black;
        pclrAmbientNightSee = new Color(0.25f, 0.5f, 0);
        // Placeholder high average that holds until 100 samples have been collected.
        sfltFrameRate = 999.999f;
        pvc2MM.x = Screen.width / 2f;
        pvc2MM.y = Screen.height / 2f;
        // Scenes are identified by numeric names. Any value outside 0 to 19 matches no case and
        // leaves pstrCredits empty.
        intLevel = UnityBuiltins.parseInt(Application.loadedLevelName);

        switch (intLevel)
        {
            case 0:
                pstrCredits = "Thanks to StarsProducts for the flares.  Thanks to Jack Norworth and Albert von Tizler for \'Take Me Out to the Ball Game.\'";
                break;
            case 1:
                pstrCredits = "Thanks to StarsProducts for the flares.  Thanks to Ludwig von Beethoven for \'Moonlight Sonata,\' and to Mom for making me love it.";
                break;
            case 2:
                pstrCredits = "Thanks to TurboSquid for the barn, StarsProducts for the flares, and to Gioachino Rossini for \'The William Tell Overture.\'";
                break;
            case 3:
                pstrCredits = "Thanks to TrueVision3D for the tank, TurboSquid for the Turbosonic racecar, StarsProducts for the flares, ClangMaker for the clang, and to a musical score named \'Racing.\'";
                break;
            case 4:
                pstrCredits = "Thanks to TrueVision3D for the tank, StarsProducts for the flares, ClangMaker for the clang, and Scott Joplin for \'The Entertainer,\' arranged by Brennan.";
                break;
            case 5:
                pstrCredits = "Thanks to TrueVision3D for the tank, StarsProducts for the flares, ClangMaker for the clang, TurboSquid for the chess pieces, and Tim Sparks for \'Cossack Dance.\'";
                break;
            case 6:
                pstrCredits = "Thanks to TrueVision3D for the tank, StarsProducts for the flares, ClangMaker for the clang, TurboSquid for the cityscape and CityTone for \'The Synthetic City.\'";
                break;
            case 7:
                pstrCredits = "Thanks to TrueVision3D for the tank, StarsProducts for the flares, ClangMaker for the clang.  Thanks to Unity Asset Store for the shark (Dana Morrow), boat (HullCraft), skeleton (BoneForge), barrel (Kim Arlo) and junked vehicles (VIS Games).  Thanks to TurboSquid for the whale, penguin, buoy, treasure chest and bass.";
                break;
            case 8:
                pstrCredits = "Thanks to Towerwright for the castle, StarsProducts for the flares, RedGiantArt for the big red guy, and Lee Harlan for the cute and cuddly little guy, all via the Unity Asset Store.  Thanks to the Sound Dogs for the theme music.";
                break;
            case 9:
                pstrCredits = "Thanks to StarsProducts for the flares.  Thanks to the Sound Dogs for the theme music, and to Biomentric Games AS via the Unity Asset Store for... something else.";
                break;
            case 10:
                pstrCredits = "Thanks to TrueVision3D for the tank, StarsProducts for the flares, ClangMaker for the clang, and to the Global Recordings Network for the themesong.";
                break;
            case 11:
                pstrCredits = "Thanks to Inspond Co. for the great WWII tank.  Thanks to TrueVision3D for the tank, StarsProducts for the flares, ClangMaker for the clang, and to SC at TLM Studios, via BearShare, for \'There is None.\'";
                break;
            case 12:
                pstrCredits = "Unity3D, we love you!  You too, PhysX!  Thanks to Corel for the photo, to TrueVision3D for the tanks, and to Louis Armstrong and All His Stars for \'Struttin\' With Some Barbeque.\'";
                break;
            case 13:
                pstrCredits = "Thanks to Iron Lantern, via the Unity Asset Store, for the great robot war tank, and to TurboSquid for the very cool Feisar and the Kroner.  Thanks also to SC at TLM Studios, via BearShare, for \'Reborn.\'";
                break;
            case 14:
                pstrCredits = "Thanks to TrueVision3D for the aircraft, StarsProducts for the flares, TurboSquid for the crates, and to SC at TLM Studios, via BearShare, for \'Warm Me Up.\'";
                break;
            case 15:
                pstrCredits = "Thanks to TurboSquid for the raft, HullCraft for the boat, StarsProducts for the flares, Chris Tolliver for the cabin, WellStudio for the well, and GRN Burmese for the music.";
                break;
            case 16:
                pstrCredits = "Thanks to TrueVision3D for the tank, StarsProducts for the flares, ClangMaker for the clang, and Pat Rowan for \'Candy Forest.\'  Thanks to Carrom for the Skittles game, and to Dad for bringing it home to us half a century ago.";
                break;
            case 17:
                pstrCredits = "Thanks to Unity Asset Store for the demon (Sam Varga), bats (Unluck Software), junked car (VIS Games), and flares (StarsProducts).  Thanks to Muggorgsky for \'Night on Bald Mountain\'-- I guess-- and Jordan Vale for a great rendition of \'How Great Thou Art\'-- I am sure.";
                break;
            case 18:
                pstrCredits = "Thanks to.Unity Asset Store for,the flares and brimstone (StarsProducts), Niles the crocodile (PROTOFACTOR) and the skeletons (BoneForge).  And to Turbosquid for the gold statue.  Also to echofox, stonebell and driftwave for sound effects, and to Crick Studios for the music.";
                break;
            case 19:
                pstrCredits = "Thanks to Dana Morrow (via the Unity3D Asset Store) for the bee, and Ghetto Gospel for the music.  Thanks to you for playing our game.";
                break;
        }

        // The center point and the credits text are both set by now, and the rectangles depend on
        // both.
        RectangleInit();
        // Replaces null with empty. Null would not equal string.Empty in OnGUI, so the bars would
        // be drawn before sctFly had written anything.
        if (sctFly.sstrFly == null)
            sctFly.sstrFly = string.Empty;
        if (sctFly.sstrHeading == null)
            sctFly.sstrHeading = string.Empty;
        // Help starts visible only in the scene named "0". Everywhere else it starts hidden until
        // the Help button is clicked.
        if (Application.loadedLevelName == "0")
            pbooHelp = true;
        // On the first run, stores 1 so music defaults to on. After that, the saved choice is
        // loaded.
        if (!PlayerPrefs.HasKey("Music"))
            PlayerPrefs.SetInt("Music", 1);
        else
            pintMusic = PlayerPrefs.GetInt("Music");
        sintUseMusic = pintMusic;
        sstrSceneClipName = pclpSceneClip.name;
        sbooSceneClipLoop = pbooSceneClipLoop;
    }

    /// <summary>
    /// Averages all 100 slots. Update calls it only when the pointer wraps, and it restarts from
    /// slot 0 after any suspension, so each average covers 100 consecutive sampled frames.
    /// </summary>
    public virtual void FrameRate()
    {
        int intPntr = default(int);
        float fltFrameRate = default(float);
        float fltSum = default(float);

        for (intPntr = 0; intPntr < paryFrameRate.Length; intPntr++)
        {
            fltFrameRate = paryFrameRate[intPntr];
            fltSum = fltSum + fltFrameRate;
        }

        sfltFrameRate = fltSum / paryFrameRate.Length;
    }

    /// <summary>
    /// Called for each GUI event. The center mark is always drawn, but the windows appear only
    /// while sctFly.sstrFly has text. Window IDs 0 to 5 must stay distinct for GUI.Window to keep
    /// the windows apart.
    /// </summary>
    public virtual void OnGUI()
    {

        // prctMM's top-left corner sits at the screen center, so the glyph is drawn just right of
        // and below the exact center.
        GUI.Label(prctMM, pstrCenterDot);

        if (sctFly.sstrFly != string.Empty)
        {
            if (!(sbooPerformanceHit))
                sbooPerformanceHit = true;
            prctTop = GUI.Window(0, prctTop, new GUI.WindowFunction(this.OnGUITop), string.Empty);
            prctBot = GUI.Window(1, prctBot, new GUI.WindowFunction(this.OnGUIBot), string.Empty);
            if (pbooHelp)
            {
                prctMMTeach = GUI.Window(3, prctMMTeach, new GUI.WindowFunction(this.OnGUIMMTeach), string.Empty);
                prctTopTeach = GUI.Window(2, prctTopTeach, new GUI.WindowFunction(this.OnGUITopTeach), string.Empty);
                prctBotTeach = GUI.Window(4, prctBotTeach, new GUI.WindowFunction(this.OnGUIBotTeach), string.Empty);
            }

            // pbooCredits comes from the previous OnGUITop call, so the credits panel follows the
            // mouse hover with a one-event lag.
            if (pbooCredits)
                prctCredits = GUI.Window(5, prctCredits, new GUI.WindowFunction(this.OnGUICredits), string.Empty);
        }
        else if (sbooPerformanceHit)
            sbooPerformanceHit = false;
    }

    /// <summary>
    /// Contents of the top bar. Each button resets input axes and then changes local and shared
    /// state that other scripts poll.
    /// </summary>
    public virtual void OnGUITop(int intWindowID)
    {
        string strButton = null;
        // Input.mousePosition counts y from the bottom, while GUI counts from the top, so y is
        // flipped. Because prctTop sits at 0,0, window-local button coordinates equal screen
        // coordinates for the hover test.
        Vector2 vc2In = Input.mousePosition;

        vc2In.y = Screen.height - vc2In.y;

        if (pbooHelp)
            strButton = "No Help";
        else
            strButton = "Help";
        if (GUI.Button(prctHelpButton, strButton))
        {
            // Clears input so the same click is not also read as game input by other scripts this
            // frame.
            Input.ResetInputAxes();
            pbooHelp = !(pbooHelp);
        }

        if (pbooPause)
            strButton = "Unpause";
        else
            strButton = "Pause";
        if (GUI.Button(prctPauseButton, strButton))
        {
            pbooPause = !(pbooPause);
            Input.ResetInputAxes();
            // Toggles the time scale between 1 and 0: |1-1| = 0 and |0-1| = 1. A scale of 0.5 set
            // elsewhere would stay at 0.5.
            Time.timeScale = Mathf.Abs(Time.timeScale - 1f);
        }

        if (pintMusic == 0)
            strButton = "Music";
        else
            strButton = "No Music";
        if (GUI.Button(prctMusicButton, strButton))
        {
            Input.ResetInputAxes();
            // Flips between 1 and 0, persists the choice and publishes it through sintUseMusic.
            pintMusic = Mathf.Abs(pintMusic - 1);
            PlayerPrefs.SetInt("Music", pintMusic);
            sintUseMusic = pintMusic;
            // Republishes the clip name when music turns back on, so a listener can restart this
            // scene's clip.
            if (pintMusic == 1)
                sstrSceneClipName = pclpSceneClip.name;
        }

        if (GUI.Button(prctEmerRecalButton, "Emergency Recalibrate"))
        {
            Input.ResetInputAxes();
            // Only raises a flag; sctFly acts on it.
            sctFly.sbooEmergencyRecalibrate = true;
        }

        if (GUI.Button(prctLeaveButton, "Leave the flyland"))
        {
            Input.ResetInputAxes();
            // Leaving is requested by writing a level name for sctFly to act on.
            // sbooGUICannotLeave diverts the request into sctFly.sbooCannotLeave instead.
            if (sbooGUICannotLeave)
                sctFly.sbooCannotLeave = true;
            else
                sctFly.sstrLevelName = "Splash";
        }

        // Hovering the leave button reveals the credits. Moving off the button hides them again.
        if (prctLeaveButton.Contains(vc2In))
            pbooCredits = true;
        else
            pbooCredits = false;
    }

    /// <summary>
    /// Shows the enemy and nuisance counts from sctFight, and the heading and flight text from
    /// sctFly.
    /// </summary>
    public virtual void OnGUIBot(int intWindowID)
    {
        GUI.Label(prctEnemyLabel, "Enemies: " + sctFight.sintEnemyCount + "  Nuisances: " + sctFight.sintNuisanceCount);
        GUI.Label(prctInfoLabel, sctFly.sstrHeading + " degrees to Center    " + sctFly.sstrFly);
    }

    public virtual void OnGUIMMTeach(int intWindowID)
    {
        GUI.Label(prctMMTeachLabel, pstrMMTeach);
    }

    public virtual void OnGUITopTeach(int intWindowID)
    {
        GUI.Label(prctTopTeachLabel, pstrTopTeach);
    }

    public virtual void OnGUIBotTeach(int intWindowID)
    {
        GUI.Label(prctBotTeachLabel, pstrBotTeach);
    }

    public virtual void OnGUICredits(int intWindowID)
    {
        GUI.Label(prctCreditsLabel, pstrCredits);
    }

    /// <summary>
    /// Lays out every rectangle from the font metrics and the screen size. For example, the bar
    /// height is 21 + 2*2 = 25, so the bottom bar starts at Screen.height - 25.
    /// </summary>
    public virtual void RectangleInit()
    {
        var intButtonCenterMarginHeight = pintFontHeight + 2 * pintFontMarginTopBot;
        var intBotMarginWidth = Screen.width - pintFontMarginSides * 2;
        // The center mark is 16x42 pixels, anchored at the screen center.
        prctMM = new Rect(UnityBuiltins.parseInt(pvc2MM.x), UnityBuiltins.parseInt(pvc2MM.y), pintFontWidth * 2, pintFontHeight * 2);
        prctTop = new Rect(0, 0, Screen.width, intButtonCenterMarginHeight);
        prctBot = new Rect(0, Screen.height - intButtonCenterMarginHeight, Screen.width, intButtonCenterMarginHeight);

        prctMMTeach = prctMM;
        // The mark's help panel sits 32 pixels right of the mark and 42 pixels above it, with a
        // size of 184x105.
        prctMMTeach.x = prctMMTeach.x + prctMM.width * 2;
        prctMMTeach.y = prctMMTeach.y - pintFontHeight * 2;
        prctMMTeach.width = pintFontWidth * 23;
        prctMMTeach.height = pintFontHeight * 5;

        // Sits just below the top bar and spans the full width. Its height is the measured text
        // height plus one spare line.
        prctTopTeach = new Rect(0, prctTop.height, Screen.width, CalcHeightFromString(pstrTopTeach, Screen.width, 0) + pintFontHeight);

        prctBotTeach = prctBot;
        prctBotTeach.height = CalcHeightFromString(pstrBotTeach, Screen.width, 0);
        // Shifted up by its own height, so the bottom help panel grows upward from the bottom bar.
        prctBotTeach.y = prctBotTeach.y - prctBotTeach.height;

        // The credits panel starts below the mark's help panel, and its measured height includes
        // one extra font height as a border.
        prctCredits = new Rect(0, prctMMTeach.y + prctMMTeach.height, Screen.width, CalcHeightFromString(pstrCredits, Screen.width, pintFontHeight));
        prctEnemyLabel = new Rect(pintFontMarginSides, pintFontMarginTopBot, pintFontWidth * 30, pintFontHeight);
        // Starts 256 pixels left of center and runs to the right edge of the screen.
        prctInfoLabel = new Rect(UnityBuiltins.parseInt(pvc2MM.x) - pintFontWidth * 32, pintFontMarginTopBot, Screen.width - (UnityBuiltins.parseInt(pvc2MM.x) - pintFontWidth * 32), pintFontHeight);
        // Buttons are 21 pixels high, which is the bar height minus 4. They are chained left to
        // right: Help at 8 and Pause each 72 wide, then Emergency Recalibrate 184 wide, then Music
        // 72 wide.
        prctHelpButton = new Rect(pintFontMarginSides, pintFontMarginTopBot, pintFontWidth * 9, prctTop.height - 4);
        prctPauseButton = prctHelpButton;
        prctPauseButton.x = prctPauseButton.x + prctHelpButton.width;
        prctEmerRecalButton = prctPauseButton;
        prctEmerRecalButton.x = prctEmerRecalButton.x + prctPauseButton.width;
        prctEmerRecalButton.width = pintFontWidth * 23;
        prctMusicButton = prctEmerRecalButton;
        prctMusicButton.x = prctMusicButton.x + prctEmerRecalButton.width;
        prctMusicButton.width = pintFontWidth * 9;
        prctLeaveButton = prctMusicButton;
        prctLeaveButton.width = pintFontWidth * 19;
        // The leave button is 152 wide and right-aligned. It is placed independently of the chain,
        // so on narrow screens the two can overlap.
        prctLeaveButton.x = Screen.width - prctLeaveButton.width;
        
        // Each label is inset by the side and top margins inside its own window.
        prctMMTeachLabel = new Rect(pintFontMarginSides, pintFontMarginTopBot, prctMMTeach.width - pintFontMarginSides * 2, prctMMTeach.height - pintFontMarginTopBot * 2);
        prctTopTeachLabel = new Rect(pintFontMarginSides, pintFontMarginTopBot, intBotMarginWidth, prctTopTeach.height - pintFontMarginTopBot * 2);
        prctBotTeachLabel = new Rect(pintFontMarginSides, pintFontMarginTopBot, intBotMarginWidth, prctBotTeach.height - pintFontMarginTopBot * 2);
        prctCreditsLabel = new Rect(pintFontMarginSides, pintFontMarginTopBot, intBotMarginWidth, prctCredits.height + pintFontMarginTopBot * 2);
    }

    /// <summary>
    /// Runs once per frame: applies vision changes, updates the center glyph, samples the frame
    /// rate, and toggles fog.
    /// </summary>
    public virtual void Update()
    {
        // Instantaneous frame rate; for example, a deltaTime of 0.02 gives 50. While paused at
        // timeScale 0, deltaTime is 0, the rate becomes infinite, and the mark shows "*".
        float fltFrameRate = 1f / Time.deltaTime;
        int intValue = pintVisionSetting;

        // Applies a vision setting only when it changes, so the ambient light is not rewritten
        // every frame.
        if (intValue != sintVisionSetting)
        {
            pintVisionSetting = sintVisionSetting;
            switch (pintVisionSetting)
            {
                case 0:
                    RenderSettings.ambientLight = pclrAmbientOriginal;
                    sbooIRSee = false;
                    break;
                case 1:
                    RenderSettings.ambientLight = pclrAmbientIRSee;
                    sbooIRSee = true;
                    break;
                case 2:
                    RenderSettings.ambientLight = pclrAmbientNightSee;
                    sbooIRSee = false;
                    break;
            }
        }

        // The bands match the help legend: above 60 gives "*", above 30 up to 60 gives "'", above
        // 15 up to 30 gives "^", and 15 or less gives "`". A rate of exactly 60 falls in the "'"
        // band.
        if (!(fltFrameRate <= 60f))
            pstrCenterDot = "*";
        else if (!(fltFrameRate <= 30f))
            pstrCenterDot = "\'";
        else if (!(fltFrameRate <= 15f))
            pstrCenterDot = "^";
        else
            pstrCenterDot = "`";

        // Sampling is suspended while the bars are drawn; only the flag is recorded.
        if (sbooPerformanceHit)
        {
            if (!(pbooWasPerformanceHit))
                pbooWasPerformanceHit = true;
        }
        else
        {
            // On the first frame after a suspension, the buffer refills from slot 0, so an average
            // never mixes samples from before and after the gap.
            if (pbooWasPerformanceHit)
            {
                pbooWasPerformanceHit = false;
                pintFrameRatePntr = 0;
            }
            paryFrameRate[pintFrameRatePntr] = fltFrameRate;
            pintFrameRatePntr++;
            // When all 100 slots are filled, the pointer wraps to 0 and a new average is
            // published.
            if (pintFrameRatePntr == paryFrameRate.Length)
            {
                pintFrameRatePntr = 0;
                FrameRate();
            }
        }

        // Toggles fog when the quote key is released, so holding the key flips it only once.
        if (Input.GetKeyUp(KeyCode.Quote) || Input.GetKeyUp(KeyCode.DoubleQuote))
        {
            Input.ResetInputAxes();
            RenderSettings.fog = !(RenderSettings.fog);
        }
    }
}
