/*
 * Draws a level-select screen of three side-by-side pages inside one scroll view three screens
 * wide. Each page holds three rows of seven level buttons, covering levels 1 to 63, plus Prev,
 * Menu and Next buttons. Levels above the MaxLevel value saved in PlayerPrefs are drawn as locks,
 * and picking an unlocked level loads its scene. Update moves scrollPosition.x toward targetX in
 * 50-pixel steps and lets a one-finger drag or swipe pan the view. The shared scrolling flag makes
 * OnGUI ignore button presses while the view is moving. Once a choice sets disablemenu, OnGUI
 * replaces the grid with a loading box or with nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class levelselectscript : MonoBehaviour
{
    public int nomRows;
    public int nomCols;
    public int n;
    /// <summary>
    /// Highest unlocked level; every level number up to and including this value gets a working
    /// button.
    /// </summary>
    public int maxAllowedLevel;
    public int i;
    public int j;
    public Texture EmptyTexture;
    public Texture EmptyTexture2;
    public GUISkin PauseSkin;
    public GUISkin PauseSkin2;
    public float width;
    public float height;
    public float hspace;
    public float vspace;
    public float vleft;
    /// <summary>
    /// Added to a level number to get its build index, so level 2 loads scene 7 and level 63 loads
    /// scene 68. Level 1 goes to the "tutorial" scene by name instead.
    /// </summary>
    public int leveloffset;
    public float top;
    public Texture LockTexture;
    public Texture NextButtonTexture;
    public Texture PreviousButtonTexture;
    public GUISkin MenuSkin;
    public AudioClip menumusic;
    public AudioClip selectsound;
    /// <summary>
    /// Set when a level or Menu is chosen. From then on OnGUI draws no more buttons, so a second
    /// press in a later frame cannot start another load.
    /// </summary>
    public bool disablemenu;
    /// <summary>
    /// Set only by the Menu buttons, so leaving for the start menu shows no loading box while
    /// opening a level does.
    /// </summary>
    public bool notloading;
    /// <summary>
    /// Pixels per unit for sizing the loading box, which is laid out as 600 by 600 units scaled to
    /// the screen.
    /// </summary>
    public float vcalc;
    public float hcalc;
    public float oldScrollX;
    /// <summary>
    /// Scroll x that the view animates toward: 0, Screen.width or twice Screen.width for pages 1 to
    /// 3.
    /// </summary>
    public float targetX;
    /// <summary>
    /// Page the swipe logic believes is shown, 1 or 2; only swipes change it.
    /// </summary>
    public int menu;
    /// <summary>
    /// Written back by GUI.BeginScrollView on every OnGUI and also moved directly by Update, so the
    /// scroll view and the code both steer this same value.
    /// </summary>
    public Vector2 scrollPosition = Vector2.zero;
    //useless test variable
    public GUISkin customSkin;
    public Texture introbig;
    public Texture introsmall;
    public Texture finalintro;
    public int nextlevel;
    public float oldx;
    public float newx;
    public float scrollspeed;
    public float inertiaDuration;
    public float scrollVelocity;
    public float timeTouchPhaseEnded;
    public float t;
    public float frameVelocity;
    /// <summary>
    /// True while the view is animating or being dragged. The button handlers check it, so a drag
    /// that ends over a button opens nothing.
    /// </summary>
    public bool scrolling;
    /// <summary>
    /// Text shown under LOADING, read from the PlayerPrefs key "siteData".
    /// </summary>
    public string siteData;

    public virtual void Awake()
    {
        this.notloading = false;
        this.disablemenu = false;

        // Same lookup as the splash scene: music started there survives the scene load, so the
        // music object is only created here when none exists yet.
        GameObject oldMenuMusic = GameObject.Find("MenuMusic");

        if (oldMenuMusic)
        {
            print("music already playing!");
        }
        else
        {
            this.PlayClip(this.menumusic);
        }
        // PlayerPrefs.GetInt returns 0 when the key is missing; Start later turns that 0 into 1.
        this.maxAllowedLevel = PlayerPrefs.GetInt("MaxLevel");
        print("Maximum Level Gespeeld" + this.maxAllowedLevel);
        this.siteData = PlayerPrefs.GetString("siteData");

        this.inertiaDuration = 2.0f;
        this.oldScrollX = 0;
        this.targetX = 0;
        this.scrolling = false;
    }

    public virtual void Start()
    {
        this.leveloffset = 5;
        this.nomRows = 6;
        this.nomCols = 4;
        this.n = 1;
        this.i = 0;
        this.j = 0;

        // All sizes are fractions of the screen, so the grid scales with resolution. For a 960 by
        // 640 screen: vleft is about 32, top 52, width and height 100, hspace 30 and vspace 62,
        // and hcalc and vcalc both come out near 1.
        this.vleft = 0.0333333350718021f * UnityEngine.Screen.width;
        this.top = 0.08125f * UnityEngine.Screen.height;
        this.width = 0.104166664183139f * UnityEngine.Screen.width;
        this.hcalc = 0.001041666791588f * UnityEngine.Screen.width;
        this.vcalc = 0.00156249993480742f * UnityEngine.Screen.height;
        // Buttons are square, with their height taken from the width, which depends on screen
        // width.
        this.height = this.width;
        this.hspace = 0.03125f * UnityEngine.Screen.width;
        this.vspace = 0.096875f * UnityEngine.Screen.height;
        // Guarantees that level 1 is playable on a first run when nothing has been saved.
        if ((this.maxAllowedLevel == 0))
        {
            this.maxAllowedLevel = 1;
        }
        this.menu = 1;
        // AudioListener.pause is global, so this unpauses all audio, which the select sound and
        // the music need in order to be heard.
        AudioListener.pause = false;
    }

    public virtual void OnGUI()
    {
        if ((this.disablemenu == false))
        {
            // The content is three screens wide, one screen per page, while the viewport is one
            // screen. A scrollPosition.x of 0, Screen.width or 2 * Screen.width therefore shows
            // page 1, 2 or 3.
            int contentWidth = (3 * UnityEngine.Screen.width);
            GUI.skin = this.PauseSkin;

            this.scrollPosition = GUI.BeginScrollView(new Rect(0, 0, UnityEngine.Screen.width, UnityEngine.Screen.height), this.scrollPosition, new Rect(0, 0, contentWidth, UnityEngine.Screen.height));
            // Row 0 of page 1. A button's x is vleft + (hspace + width) * column, where column =
            // level - 1; in the 960 example, level 3 sits at 32 + 130 * 2 = 292.
            for (int level = 1; (level < 8); level++)
            {
                if ((this.maxAllowedLevel >= level))
                {
                    // Only level 1 records TutorialState 1 and opens the tutorial scene by name
                    // rather than by index.
                    if ((level == 1))
                    {
                        if (GUI.Button(new Rect((this.vleft + (this.hspace * (level - 1))) + (this.width * (level - 1)), this.top, this.width, this.height), (string.Empty + (string.Empty + level))))
                        {
                            // GUI.Button still reports a click that ends a drag, so this scrolling
                            // check is what turns a pan over a button into no action.
                            if ((this.scrolling == false))
                            {
                                PlayerPrefs.SetInt("TutorialState", 1);
                                this.disablemenu = true;
                                print(("open level " + (level + " ")));
                                this.audio.PlayOneShot(this.selectsound);
                                this.StopThis();
                                UnityEngine.Application.LoadLevel("tutorial");
                            }
                        }
                    }
                    else
                    {
                        if (GUI.Button(new Rect((this.vleft + (this.hspace * (level - 1))) + (this.width * (level - 1)), this.top, this.width, this.height), (string.Empty + (string.Empty + level))))
                        {
                            if ((this.scrolling == false))
                            {
                                this.disablemenu = true;
                                print(("open level " + (level + " ")));
                                this.audio.PlayOneShot(this.selectsound);
                                this.StopThis();
                                UnityEngine.Application.LoadLevel((this.leveloffset + level));
                            }
                        }
                    }
                }
                else
                {
                    // A locked level is a texture-only button whose result is ignored, so tapping
                    // it does nothing.
                    GUI.Button(new Rect((this.vleft + (this.hspace * (level - 1))) + (this.width * (level - 1)), this.top, this.width, this.height), this.LockTexture);
                }
            }
            // Each lower row shifts y by (vspace + height); in the example, row 1 is at 52 + 162 =
            // 214 and row 2 at 376.
            for (int level = 8; (level < 15); level++)
            {
                if ((this.maxAllowedLevel >= level))
                {
                    if (GUI.Button(new Rect((this.vleft + (this.hspace * (level - 8))) + (this.width * (level - 8)), (this.top + (this.vspace * 1)) + (this.height * 1), this.width, this.height), (string.Empty + (string.Empty + level))))
                    {
                        if ((this.scrolling == false))
                        {
                            this.disablemenu = true;
                            print(("open level " + (level + " ")));
                            this.audio.PlayOneShot(this.selectsound);
                            this.StopThis();
                            UnityEngine.Application.LoadLevel((this.leveloffset + level));
                        }
                    }
                }
                else
                {
                    GUI.Button(new Rect((this.vleft + (this.hspace * (level - 8))) + (this.width * (level - 8)), (this.top + (this.vspace * 1)) + (this.height * 1), this.width, this.height), this.LockTexture);
                }
            }

            for (int level = 15; (level < 22); level++)
            {
                if ((this.maxAllowedLevel >= level))
                {
                    if (GUI.Button(new Rect((this.vleft + (this.hspace * (level - 15))) + (this.width * (level - 15)), (this.top + (this.vspace * 2)) + (this.height * 2), this.width, this.height), (string.Empty + (string.Empty + level))))
                    {
                        if ((this.scrolling == false))
                        {
                            print(("open level " + (level + " ")));
                            this.disablemenu = true;
                            this.audio.PlayOneShot(this.selectsound);
                            this.StopThis();
                            UnityEngine.Application.LoadLevel((this.leveloffset + level));
                        }
                    }
                }
                else
                {
                    GUI.Button(new Rect((this.vleft + (this.hspace * (level - 15))) + (this.width * (level - 15)), (this.top + (this.vspace * 2)) + (this.height * 2), this.width, this.height), this.LockTexture);
                }
            }

            GUI.skin = this.MenuSkin;
            // The control row sits where a fourth grid row would be. Each control spans two button
            // widths, with Menu starting at column 3 and Next at column 5.
            if (GUI.Button(new Rect(this.vleft + (this.hspace * 3) + (this.width * 3), (this.top + (this.vspace * 3)) + (this.height * 3), 2 * this.width, this.height), "Menu"))
            {
                if ((this.scrolling == false))
                {
                    this.disablemenu = true;
                    this.notloading = true;
                    this.audio.PlayOneShot(this.selectsound);
                    this.StopThis();
                    UnityEngine.Application.LoadLevel("startmenu");
                }
            }
            if (GUI.Button(new Rect(this.vleft + (this.hspace * 5) + (this.width * 5), (this.top + (this.vspace * 3)) + (this.height * 3), 2 * this.width, this.height), "Next"))
            {
                if ((this.scrolling == false))
                {
                    this.audio.PlayOneShot(this.selectsound);
                    this.StopThis();
                    // Next only sets the target; Update then slides the view one screen to the
                    // right over several frames.
                    this.targetX = UnityEngine.Screen.width;

                }
            }
            //Page 2
            GUI.skin = this.PauseSkin;

            // Page 2 repeats the page 1 layout shifted right by one Screen.width; page 3 is
            // shifted by two.
            for (int level = 22; (level < 29); level++)
            {
                if ((this.maxAllowedLevel >= level))
                {
                    if (GUI.Button(new Rect(UnityEngine.Screen.width + this.vleft + (this.hspace * (level - 22)) + (this.width * (level - 22)), this.top, this.width, this.height), (string.Empty + (string.Empty + level))))
                    {
                        if ((this.scrolling == false))
                        {
                            this.disablemenu = true;
                            print(("open level " + (level + " ")));
                            this.audio.PlayOneShot(this.selectsound);
                            this.StopThis();
                            UnityEngine.Application.LoadLevel((this.leveloffset + level));
                        }
                    }
                }
                else
                {
                    GUI.Button(new Rect(UnityEngine.Screen.width + this.vleft + (this.hspace * (level - 22)) + (this.width * (level - 22)), this.top, this.width, this.height), this.LockTexture);
                }
            }
            for (int level = 29; (level < 36); level++)
            {
                if ((this.maxAllowedLevel >= level))
                {
                    if (GUI.Button(new Rect(UnityEngine.Screen.width + this.vleft + (this.hspace * (level - 29)) + (this.width * (level - 29)), (this.top + (this.vspace * 1)) + (this.height * 1), this.width, this.height), (string.Empty + (string.Empty + level))))
                    {
                        if ((this.scrolling == false))
                        {
                            this.disablemenu = true;
                            print(("open level " + (level + " ")));
                            this.audio.PlayOneShot(this.selectsound);
                            this.StopThis();
                            UnityEngine.Application.LoadLevel((this.leveloffset + level));
                        }
                    }
                }
                else
                {
                    GUI.Button(new Rect(UnityEngine.Screen.width + this.vleft + (this.hspace * (level - 29)) + (this.width * (level - 29)), (this.top + (this.vspace * 1)) + (this.height * 1), this.width, this.height), this.LockTexture);
                }
            }

            for (int level = 36; (level < 43); level++)
            {
                if ((this.maxAllowedLevel >= level))
                {
                    if (GUI.Button(new Rect(UnityEngine.Screen.width + this.vleft + (this.hspace * (level - 36)) + (this.width * (level - 36)), (this.top + (this.vspace * 2)) + (this.height * 2), this.width, this.height), (string.Empty + (string.Empty + level))))
                    {
                        if ((this.scrolling == false))
                        {
                            this.disablemenu = true;
                            print(("open level " + (level + " ")));
                            this.audio.PlayOneShot(this.selectsound);
                            this.StopThis();
                            UnityEngine.Application.LoadLevel((this.leveloffset + level));
                        }
                    }
                }
                else
                {
                    GUI.Button(new Rect(UnityEngine.Screen.width + this.vleft + (this.hspace * (level - 36)) + (this.width * (level - 36)), (this.top + (this.vspace * 2)) + (this.height * 2), this.width, this.height), this.LockTexture);
                }
            }

            GUI.skin = this.MenuSkin;
            // Prev starts at column 1, so on pages 2 and 3 the Prev, Menu and Next buttons sit
            // side by side in columns 1, 3 and 5.
            if (GUI.Button(new Rect(UnityEngine.Screen.width + this.vleft + (this.hspace * 1) + (this.width * 1), (this.top + (this.vspace * 3)) + (this.height * 3), 2 * this.width, this.height), "Prev"))
            {
                this.audio.PlayOneShot(this.selectsound);
                this.StopThis();
                this.targetX = 0;

            }
            if (GUI.Button(new Rect(UnityEngine.Screen.width + this.vleft + (this.hspace * 3) + (this.width * 3), (this.top + (this.vspace * 3)) + (this.height * 3), 2 * this.width, this.height), "Menu"))
            {

                if ((this.scrolling == false))
                {
                    this.notloading = true;
                    this.disablemenu = true;
                    this.audio.PlayOneShot(this.selectsound);
                    UnityEngine.Application.LoadLevel("startmenu");
                }

            }
            if (GUI.Button(new Rect(UnityEngine.Screen.width + this.vleft + (this.hspace * 5) + (this.width * 5), (this.top + (this.vspace * 3)) + (this.height * 3), 2 * this.width, this.height), "Next"))
            {

                if ((this.scrolling == false))
                {
                    this.audio.PlayOneShot(this.selectsound);
                    this.StopThis();
                    // Targets page 3, the last page, which has no Next button of its own.
                    this.targetX = (UnityEngine.Screen.width * 2);
                }

            }



            //Page 3
            GUI.skin = this.PauseSkin;
            for (int level = 43; (level < 50); level++)
            {
                if ((this.maxAllowedLevel >= level))
                {
                    if (GUI.Button(new Rect((UnityEngine.Screen.width * 2) + this.vleft + (this.hspace * (level - 43)) + (this.width * (level - 43)), this.top, this.width, this.height), (string.Empty + (string.Empty + level))))
                    {
                        if ((this.scrolling == false))
                        {
                            this.disablemenu = true;
                            print(("open level " + (level + " ")));
                            this.audio.PlayOneShot(this.selectsound);
                            this.StopThis();
                            UnityEngine.Application.LoadLevel((this.leveloffset + level));
                        }
                    }
                }
                else
                {
                    GUI.Button(new Rect((UnityEngine.Screen.width * 2) + this.vleft + (this.hspace * (level - 43)) + (this.width * (level - 43)), this.top, this.width, this.height), this.LockTexture);
                }
            }

            for (int level = 50; (level < 57); level++)
            {
                if ((this.maxAllowedLevel >= level))
                {
                    if (GUI.Button(new Rect((UnityEngine.Screen.width * 2) + this.vleft + (this.hspace * (level - 50)) + (this.width * (level - 50)), (this.top + (this.vspace * 1)) + (this.height * 1), this.width, this.height), (string.Empty + (string.Empty + level))))
                    {
                        if ((this.scrolling == false))
                        {
                            this.disablemenu = true;
                            print(("open level " + (level + " ")));
                            this.audio.PlayOneShot(this.selectsound);
                            this.StopThis();
                            UnityEngine.Application.LoadLevel((this.leveloffset + level));
                        }
                    }
                }
                else
                {
                    GUI.Button(new Rect((UnityEngine.Screen.width * 2) + this.vleft + (this.hspace * (level - 50)) + (this.width * (level - 50)), (this.top + (this.vspace * 1)) + (this.height * 1), this.width, this.height), this.LockTexture);
                }
            }
            for (int level = 57; (level < 64); level++)
            {
                if ((this.maxAllowedLevel >= level))
                {
                    if (GUI.Button(new Rect((UnityEngine.Screen.width * 2) + this.vleft + (this.hspace * (level - 57)) + (this.width * (level - 57)), (this.top + (this.vspace * 2)) + (this.height * 2), this.width, this.height), (string.Empty + (string.Empty + level))))
                    {
                        if ((this.scrolling == false))
                        {

                            this.disablemenu = true;
                            print(("open level " + (level + " ")));
                            this.audio.PlayOneShot(this.selectsound);
                            this.StopThis();
                            UnityEngine.Application.LoadLevel((this.leveloffset + level));
                        }
                    }
                }
                else
                {
                    GUI.Button(new Rect((UnityEngine.Screen.width * 2) + this.vleft + (this.hspace * (level - 57)) + (this.width * (level - 57)), (this.top + (this.vspace * 2)) + (this.height * 2), this.width, this.height), this.LockTexture);
                }
            }


            GUI.skin = this.MenuSkin;
            if (GUI.Button(new Rect((UnityEngine.Screen.width * 2) + this.vleft + (this.hspace * 1) + (this.width * 1), (this.top + (this.vspace * 3)) + (this.height * 3), 2 * this.width, this.height), "Prev"))
            {
                this.audio.PlayOneShot(this.selectsound);
                this.StopThis();

                this.targetX = UnityEngine.Screen.width;
            }
            if (GUI.Button(new Rect((UnityEngine.Screen.width * 2) + this.vleft + (this.hspace * 3) + (this.width * 3), (this.top + (this.vspace * 3)) + (this.height * 3), 2 * this.width, this.height), "Menu"))
            {
                if ((this.scrolling == false))
                {
                    this.notloading = true;
                    this.disablemenu = true;
                    this.audio.PlayOneShot(this.selectsound);
                    UnityEngine.Application.LoadLevel("startmenu");
                }
            }
            GUI.EndScrollView();
        }
        else
        {
            // Reached after a choice has been made. Opening a level shows a LOADING box with
            // siteData, while the Menu buttons set notloading and draw nothing.
            if ((this.notloading == false))
            {

                GUI.skin = this.MenuSkin;
                // The group is 600 * hcalc wide and centered at x = Screen.width / 2 - 300 *
                // hcalc. With an hcalc of 1 on a 960-wide screen, it spans 180 to 780 and starts
                // at 640 / 2.3, about 278, from the top.
                GUI.BeginGroup(new Rect((UnityEngine.Screen.width / 2) - (300 * this.hcalc), UnityEngine.Screen.height / 2.3f, 600 * this.hcalc, UnityEngine.Screen.height));

                GUI.Box(new Rect(0, 0, 600 * this.hcalc, 600 * this.vcalc), "LOADING");
                // The "internetmessagefont" style must exist in MenuSkin, the skin set just above.
                GUI.Label(new Rect(0, 100 * this.vcalc, 600 * this.hcalc, 400 * this.vcalc), (string.Empty + (string.Empty + this.siteData)), "internetmessagefont");

                GUI.skin = this.MenuSkin;

                GUI.EndGroup();
            }
        }
    }

    public virtual void Update()
    {
        // The animation runs only when the number of fingers down is not exactly one, so during a
        // one-finger drag the finger alone moves the view.
        if ((UnityEngine.Input.touchCount != 1))
        {
            if ((this.scrollPosition.x < this.targetX))
            {
                // The view moves 50 pixels a frame, and the < 5 test also catches overshoot
                // because the gap turns negative. From 0 toward 960: 900 becomes 950 (gap 10, keep
                // going), then 1000 (gap -40), which snaps to 960 and clears scrolling.
                this.scrollPosition.x = (this.scrollPosition.x + 50);
                this.scrolling = true;
                if (((this.targetX - this.scrollPosition.x) < 5))
                {
                    this.scrollPosition.x = this.targetX;
                    this.scrolling = false;
                }
            }
            else if ((this.scrollPosition.x > this.targetX))
            {
                // Mirror of the step above for moving left. From 960 toward 0: 50 becomes 0 (gap
                // 0), which snaps and clears scrolling.
                this.scrollPosition.x = (this.scrollPosition.x - 50);
                this.scrolling = true;
                if (((this.scrollPosition.x - this.targetX) < 5))
                {
                    this.scrollPosition.x = this.targetX;
                    this.scrolling = false;
                }
            }
        }

        // Every touch is processed in turn; Canceled and Stationary touches change nothing.
        foreach (UnityEngine.Touch touched in UnityEngine.Input.touches)
        {
            if ((touched.phase == UnityEngine.TouchPhase.Canceled))
            {
                continue;
            }
            else if ((touched.phase == UnityEngine.TouchPhase.Moved))
            {
                this.scrolling = true;
                // Panning follows the finger: a drag of 20 pixels to the left adds 20 to
                // scrollPosition.x, revealing content further right.
                this.scrollPosition.x = (this.scrollPosition.x + (touched.deltaPosition.x * -1));



            }
            else if ((touched.phase == UnityEngine.TouchPhase.Stationary))
            {
                continue;
            }
            else if ((touched.phase == UnityEngine.TouchPhase.Ended))
            {

                // On release, a leftward final movement on page 1 heads for page 2, and a
                // rightward one on page 2 returns to page 1. Smaller movements leave targetX
                // alone, so once the finger is up the animation slides the view back to the
                // current page.
                if ((this.menu == 1))
                {

                    // deltaPosition is the movement since the previous frame, so only the last bit
                    // of the swipe decides the direction.
                    if ((touched.deltaPosition.x <= -1))
                    {
                        this.targetX = UnityEngine.Screen.width;
                        this.menu = 2;
                        this.scrolling = true;

                    }

                }
                else if ((this.menu == 2))
                {


                    if ((touched.deltaPosition.x >= 1))
                    {
                        this.targetX = 0;
                        this.menu = 1;
                        this.scrolling = true;
                    }

                }
            }

        }
    }

    public virtual void StopThis()
    {
    }

    public virtual void FixedUpdate()
    {

        // Same landscape following as the splash scene: only the two landscape readings change the
        // screen orientation.
        if ((UnityEngine.Input.deviceOrientation == UnityEngine.DeviceOrientation.LandscapeLeft))
        {
            if ((UnityEngine.Screen.orientation != UnityEngine.ScreenOrientation.LandscapeLeft))
            {
                UnityEngine.Screen.orientation = UnityEngine.ScreenOrientation.LandscapeLeft;
            }
        }
        if ((UnityEngine.Input.deviceOrientation == UnityEngine.DeviceOrientation.LandscapeRight))
        {
            if ((UnityEngine.Screen.orientation != UnityEngine.ScreenOrientation.LandscapeRight))
            {
                UnityEngine.Screen.orientation = UnityEngine.ScreenOrientation.LandscapeRight;
            }
        }
    }

    public virtual void PlayClip(AudioClip sound)
    {
        // Uses the "MenuMusic" name that the Awake lookups depend on. DontDestroyOnLoad keeps the
        // music playing into later scenes.
        GameObject musicObject = new GameObject("MenuMusic");
        musicObject.AddComponent(typeof(AudioSource));
        AudioSource source = ((AudioSource)(musicObject.GetComponent(typeof(AudioSource))));
        source.clip = sound;
        source.volume = 0.33f;
        source.priority = 1;
        source.Play();
        source.loop = true;
        DontDestroyOnLoad(musicObject);
    }

    public virtual void Main()
    {
    }
}
