/*
 * Draws a credits screen with Unity's immediate-mode GUI: a logo, a randomly assembled credit
 * paragraph, a back button, a rating button, a link button and a refresh button. Awake derives
 * screen-proportional scale factors and picks GUI style names by screen width, and OnGUI reads
 * those factors every frame, laying everything out in a 960x640 reference space multiplied by
 * hcalc and vcalc. Start resets global audio and time, starts looping menu music only when none is
 * already playing, builds the first paragraph and launches a coroutine that fetches message data
 * from a server. The fetched parts are cached in PlayerPrefs under siteData0 to siteData4, so an
 * empty response falls back to earlier cached parts.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MoreMenuScript_credits : MonoBehaviour
{

    /// <summary>
    /// Drawn at the top of every OnGUI frame, including after HideMenu is set.
    /// </summary>
    public Texture2D Logo;

    public int nomRows;
    public int nomCols;

    public int n;

    public int maxAllowedLevel;
    public int i, j;

    public Texture EmptyTexture;
    public Texture EmptyTexture2;

    public GUISkin PauseSkin;
    public GUISkin PauseSkin2;

    public bool BackVar = false;

    /// <summary>
    /// Horizontal scale against a 960-wide reference, e.g. a 1920-pixel-wide screen gives 2, so 225
    /// * hcalc becomes 450 pixels.
    /// </summary>
    public float hcalc;
    /// <summary>
    /// Vertical scale against a 640-high reference, e.g. 1280 pixels high gives 2.
    /// </summary>
    public float vcalc;
    public float vcalc2;
    /// <summary>
    /// PlayerPrefs flag: 1 routes the back button through the transfer scene and keeps the screen
    /// out of the largest style set.
    /// </summary>
    public int OldDevice;

    /// <summary>
    /// PlayerPrefs flag: 1 selects the lite intro sentence, the lite rating page and the alternate
    /// server endpoint.
    /// </summary>
    public int LiteVersion;

    public float width;
    public float height;
    public Texture LockTexture;
    public Texture NextButtonTexture;
    public Texture PreviousButtonTexture;

    public bool ButtonTouch = false;

    /// <summary>
    /// Assigned in Main from the current screen size; OnGUI centres the logo on ScreenWidth / 2.
    /// </summary>
    public float ScreenWidth;
    public float ScreenHeight;
    /// <summary>
    /// Built in the constructor from ScreenWidth and ScreenHeight as they stand at that moment.
    /// </summary>
    public Rect PauseMenuRect;
    public bool PauseMenuOn;

    public float PauseLeft;
    public float PauseTop;
    public float PauseTop2;
    public float PauseVspacer;
    public float PauseButtonWidth;
    public float PauseButtonHeight;
    /// <summary>
    /// Side of the square back button, 5/48 of the screen width, e.g. 960 pixels wide gives 100.
    /// </summary>
    public float PauseButtonSize;
    public float scaled2;
    public float scaled3;


    public AudioClip menumusic;
    public AudioClip selectsound;

    public bool ShowMenu4;
    public bool ShowMenu5;

    /// <summary>
    /// Style names looked up in the active GUISkin; Awake picks the small, big or "2" variants by
    /// screen width.
    /// </summary>
    public string StyleTitle;

    public string StyleNum;
    public string StyleNum2;

    public string StyleButton;
    public string StyleLoading;
    public string StyleInternetmessage;

    public string StyleRatePlease;

    /// <summary>
    /// Holds the raw server response first, then is replaced by one randomly chosen cached part.
    /// </summary>
    public string siteData;
    /// <summary>
    /// Counters read from PlayerPrefs and sent in the request; both are reset to 0 in PlayerPrefs
    /// once a non-empty response arrives.
    /// </summary>
    public int numofgluddlestored;
    public int numofbullstored;
    public int numofoistored;

    /// <summary>
    /// Width divided by height, e.g. 1136x640 gives 1.775.
    /// </summary>
    public float DeviceRatio;
    /// <summary>
    /// Half the gap between two-thirds and three-quarters of the width, so always negative or zero:
    /// 960 wide gives (640 - 720) / 2 = -40.
    /// </summary>
    public float offset;
    public float PicRatio;
    /// <summary>
    /// How much wider than 4:3 the screen is, e.g. 1.775 / 1.333 ≈ 1.33; OnGUI stretches the
    /// background box height by it.
    /// </summary>
    public float sizer;

    public string CreditText;
    /// <summary>
    /// Set when the back button is pressed so the buttons and credit box stop drawing while the
    /// next scene loads.
    /// </summary>
    public bool HideMenu;
    /// <summary>
    /// Refresh indexes this with Random.Range(0, Length), so it needs at least one clip.
    /// </summary>
    public AudioClip[] BounceSounds;

    public MoreMenuScript_credits()
    {
        PauseMenuRect = new Rect(0, 0, ScreenWidth, ScreenHeight);
    }

    public virtual void Awake()
    {
        LiteVersion = PlayerPrefs.GetInt("LiteVersion");

        BackVar = false;
        // Adding 0f forces float division; integer division would give 1 for 1136/640 instead of
        // 1.775.
        DeviceRatio = (Screen.width + 0f) / (Screen.height + 0f);
        PicRatio = 4f / 3f;

        float twoThirdsWidth = (Screen.width + 0f) * (2f / 3f);
        float threeQuartersWidth = (Screen.width + 0f) * (3f / 4f);
        offset = (twoThirdsWidth - threeQuartersWidth) / 2;
        sizer = DeviceRatio / PicRatio;

        hcalc = (1f / 960f) * Screen.width;
        vcalc = (1f / 640f) * Screen.height;
        vcalc2 = sizer * vcalc;


        int pixelWidth = Screen.width;
        int pixelHeight = Screen.height;

        // Pause metrics are fractions of the pixel size, e.g. on 960x640 PauseLeft is 240,
        // PauseTop 130 and PauseButtonHeight 96.
        PauseLeft = (1f / 4f) * pixelWidth;
        PauseTop = (13 / 64f) * pixelHeight;
        PauseTop2 = (1f / 20f) * pixelHeight;

        PauseButtonWidth = (1f / 2f) * pixelWidth;
        PauseButtonHeight = (3f / 20f) * pixelHeight;

        PauseButtonSize = (5f / 48f) * pixelWidth;

        // On a 640-high screen scaled2 is 2 and scaled3 is 3.
        scaled2 = (1f / 320f) * pixelHeight;
        scaled3 = (3f / 640f) * pixelHeight;


        numofgluddlestored = PlayerPrefs.GetInt("numofgluddlestored");
        numofbullstored = PlayerPrefs.GetInt("numofbullstored");
        OldDevice = PlayerPrefs.GetInt("OldDevice");

        // Width below 800 takes the small styles; above 1500 takes the "2" styles unless OldDevice
        // is 1, so a 2048-wide old device falls through to the big set.
        if (Screen.width < 800)
        {
            StyleTitle = "titlesmall";
            StyleNum = "numberssmall";
            StyleNum2 = "numberssmallgrey";

            StyleButton = "CustomButton";
            StyleLoading = "loadingsmall";
            StyleInternetmessage = "internetmessagefontsmall";

            StyleRatePlease = "emptybuttonsmall";


        }
        else if (Screen.width > 1500 && OldDevice != 1)
        {
            StyleTitle = "titlebig2";
            StyleNum = "numbersbig2";

            StyleButton = "CustomButtonBig2";
            StyleLoading = "loadingbig2";
            StyleInternetmessage = "internetmessagefont2";

            StyleRatePlease = "emptybutton2";


        }
        else
        {
            StyleTitle = "titlebig";
            StyleNum = "numbersbig";
            StyleNum2 = "numbersbiggrey";

            StyleButton = "CustomButtonBig";
            StyleLoading = "loadingbig";
            StyleInternetmessage = "internetmessagefont";

            StyleRatePlease = "emptybutton";
        }


    }
    public virtual void Start()
    {
        // Undoes any pause, mute or slow motion a previous scene may have left on these global
        // settings.
        AudioListener.pause = false;
        AudioListener.volume = 1;
        Time.timeScale = 1;

        // PlayClip creates an object with exactly this name and keeps it across scene loads, so
        // the music starts only once however often this scene is entered.
        GameObject existingMusic = GameObject.Find("MenuMusic");
        if(existingMusic) print("music already playing!");
        else PlayClip(menumusic);


        // Fills CreditText before the first GUI pass so the credit box is never drawn empty.
        RefreshText();

        // The component's own AudioSource plays the select sounds through PlayOneShot.
        audio.volume = 0.33f;
        int maxrow = 3;
        nomRows = 6;
        nomCols = 4;
        n = 1;


        maxAllowedLevel = 21;
        i = 0;
        j = 0;







        ShowMenu5 = true;


        // Runs alongside the GUI; the menu stays usable while the request is pending.
        StartCoroutine(GetSiteData());

    }
    
    /// <summary>
    /// The "MenuMusic" name is what Start searches for; DontDestroyOnLoad keeps the object alive
    /// across scenes. Setting loop after Play still takes effect on the playing source.
    /// </summary>
    public virtual void PlayClip(AudioClip sound)
    {
        GameObject soundObject = new GameObject("MenuMusic");
        AudioSource newSound = (AudioSource)soundObject.AddComponent(typeof(AudioSource));
        newSound.clip = sound;
        newSound.priority = 1;
        newSound.volume = 0.33f;
        newSound.Play();
        newSound.loop = true;
        DontDestroyOnLoad(soundObject);

    }
    
    public virtual void OnGUI()
    {
        GUI.skin = PauseSkin;


        // The logo height uses hcalc as well as its width, keeping its 225:84 shape whatever the
        // screen's aspect ratio.
        GUI.DrawTexture(new Rect(ScreenWidth / 2 - 112 * hcalc, 47 * vcalc, 225 * hcalc, 84 * hcalc), Logo, ScaleMode.StretchToFill, true, 1);
        if (HideMenu == false)
        {
            // Top-left square button with an empty label, drawn by the "BackButton" style.
            if (GUI.Button(new Rect(0, 0, PauseButtonSize, PauseButtonSize), "", "BackButton"))
            {
                audio.PlayOneShot(selectsound);
                HideMenu = true;


                if (OldDevice == 1)

                {
                    // Old devices load a transfer scene; the target scene name is left in the
                    // GotoLevel preference for that scene to read.
                    PlayerPrefs.SetString("GotoLevel", "startmenu_gen3");
                    Application.LoadLevel("transfer_olddevice");
                }
                else
                {
                    Application.LoadLevel("startmenu");
                }
            }

            // Background box spans the full width and Screen.height * sizer in height, e.g. 640 *
            // 1.33 ≈ 852 on a 1136x640 screen.
            if (Screen.width > 1500 && OldDevice != 1)
                GUI.Box(new Rect(0, 0, Screen.width, Screen.height * sizer), "", "CreditRect2");
            else GUI.Box(new Rect(0, 0, Screen.width, Screen.height * sizer), "", "CreditRect");

            GUI.Box(new Rect(126 * hcalc, 180f * vcalc, 708 * hcalc, 700 * vcalc), CreditText, StyleInternetmessage);

            // Bottom-anchored: its top sits 220 reference units above the screen's lower edge, so
            // it tracks the bottom on any height.
            if (GUI.Button(new Rect(120 * hcalc, Screen.height - (220 * vcalc), 714 * hcalc, 90 * vcalc), "If you like Gluddle, please rate it...", StyleRatePlease))
            {
                
                if (Application.platform == RuntimePlatform.Android)
                {

                }

                else if (Application.platform == RuntimePlatform.IPhonePlayer)
                {
                    // On iOS the lite flag chooses which store review page opens; other
                    // non-Android platforms open a web store page.
                    if (LiteVersion == 1)
                    {
                        Application.OpenURL("itms://ax.itunes.apple.com/WebObjects/MZStore.woa/wa/viewContentsUserReviews?type=Purple+Software&id=APP_STORE_ID_LITE");
                    }
                    else
                    {
                        Application.OpenURL("itms://ax.itunes.apple.com/WebObjects/MZStore.woa/wa/viewContentsUserReviews?type=Purple+Software&id=APP_STORE_ID");
                    }
                }

                else
                {
                    Application.OpenURL("http://itunes.apple.com/app/gluddle/idAPP_STORE_ID?mt=8");
                }

                audio.PlayOneShot(selectsound);
            }
            if (GUI.Button(new Rect(126 * hcalc, Screen.height - (100 * vcalc), 330 * hcalc, 90 * vcalc), "Oi!", StyleButton))
            {
                audio.PlayOneShot(selectsound);
                Application.OpenURL("http://oi.gluddle.example");
            }

            // The left edge is 835 - 330 reference units, so this button's right edge lines up
            // with the rating button's right edge.
            if (GUI.Button(new Rect(835 * hcalc - 330 * hcalc, Screen.height - (100 * vcalc), 330 * hcalc, 90 * vcalc), "Refresh", StyleButton))
            {
                // Pitch between 0.98 and 1.02 and volume between 0.2 and 0.3 give each tap a
                // slightly different sound.
                PlayBounceSound(BounceSounds[Random.Range(0, BounceSounds.Length)], Random.Range(0.98f, 1.02f), Random.Range(0.2f, 0.3f));
                RefreshText();
            }
        }
    }
    
    /// <summary>
    /// Builds one paragraph from an intro sentence, one random "who" clause and one random pick
    /// from each of two liked-item lists, replacing the previous text completely.
    /// </summary>
    public virtual void RefreshText()
    {
        CreditText = string.Empty;
        if(LiteVersion == 1) CreditText = CreditText + "Gluddle Lite is a creation by Pieter Jansen and Marco de Wit ";
        else CreditText = CreditText + "Gluddle is a creation by Pieter Jansen and Marco de Wit ";
        
        // Each clause ends with a space so the following fragment joins without extra handling.
        UnityScript.Lang.Array whoTexts = new UnityScript.Lang.Array(new object[] {
            "who try to dent the universe a little. ","who try to create something beautiful every day. ","who try to make people laugh. ","who try to surprise you. Boo! ","who are Creative Heroes. ","who try to save the universe. ","who sing Trololo every day. ","who try to understand quantum mechanics. ","who know how to make a bad joke last. ","who know The Secret of The Gluddle. ","and their espresso machine. ","who both live in Amsterdam in The Netherlands. ","who really enjoyed making Gluddle. ","who hope you really enjoyed playing Gluddle. ","who also created DiceForChange and AnswerGarden. ","who both are not really game designers at all. ","who enjoy world peace like everybody else! ","who both enjoy rollerskating in the Vondelpark. ","who thank you for playing Gluddle! ","who also wrote these credits (press refresh!). "
        });
        CreditText = CreditText + RandomTextUnlimited(whoTexts);
        
        
        CreditText = CreditText + "Marco likes ";
        // Some entries appear more than once, which makes those picks proportionally more likely.
        UnityScript.Lang.Array marcoLikes = new UnityScript.Lang.Array(new object[]{
            "Charlotte Gainsbourg","Metric","Micheline","The XX","The Pains of Being Pure at Heart","stars","The Twilight Singers","David Bowie","Harlequin","Henri Salvador","Imogen Heap","Joan As Police Woman","Elvis Presley","Hollywood, Mon Amour","Nouvelle Vague","Nine Inch Nails","Grace Jones","Patrick Wolf","Dave Grohl","zeitgeist","Massive Attack","Zane Lowe radio","Jaques Brel","Sherlock Holmes","Trentemoller","robots","mashups","Radiohead","Pearl Jam","Johnette Napolitano","Emily Haines","Norwegian Wood","Kafka on the Shore","The Unbearable Lightness of Being","Pinoccio","Ragini","Liefde in Tijden Van Eenzaamheid","Paul Verhaeghe","The Solitude of Prime Numbers","American Gods","The Extraordinary Adventures of Adele Blanc-Sec","Euclid's Elements","Story by Robert McKee","It's Not Easy Being Green and Other Things to Consider","Ignore Everybody","Journey by Moonlight","The Principles of Uncertainty","The Time Traveller's Wife","Les Regrets","The Informers","The Libertine","Tous les Soleils","the future","Les Bien-Aimis","Donnie Darko","Where the Wild Things Are","The Diving Bell and the Butterfly","Brilliant Love","The Solitude of Prime Numbers","Les Amours Imaginaires","Labyrinth","I Am Love","Hideous Kinky","Belle de Jour","The Matrix","Close Encounters of the Third Kind","Melancholia","Primer","Das Parfum","The Neverending Story","La Cite des Enfants Perdus","The Persuit of Happyness","MirrorMask","La habitation de Fermat","Into the Wild","Magnolia","Memento","Inception","Breaking Bad","Back to the Future Trilogy","Fight Club","Labyrinth","The Dark Crystal","Enter The Void","South Park","Wie is de Mol","Twin Peaks","The Joy of Painting with Bob Ross","The Storyteller","The Big Bang Theory","Secret Diary of a Call Girl","queensday","game accessibility","AnswerGarden.ch","Gluddle","Earwurm.com","cheese 'n tomato sandwiches","Terry Pratchett","music","Pieters espresso","Jim Henson","love","magic ","time travel","Juliette","Gremlins","The Freggles","colour","Barcelona","New York","Amsterdam","London","Berlin","furry animals","cats","dogs","design","summer","spring","fall","winter","wiskey souer","cocktails","spritz","spagetti bolognese","chili con carne","sushi","thai food","weird contraptions","music","laughing","Indiana Jones","The Goonies","the singularity","acting in impulse","grooves and tiles","audio games","enjoying life","rat bikes","creativity","colour","design","happiness","art","play","design","pumpkin soup with goat cheese","tomato soup","Dutch liqorice","clouds","futurology","Antwerp","Dubilo.com","Paris","nature","the universe","Maison Martin Margiela","Francoise Nielly","strandbeesten","Rainer Maria Rilke quotes","museums","MOMA","Simon Birch art","Williamsburg","unstable balance","Ellen von Unwerth photography","amber lighting","Helmut Newton photography","Antanus Mockus","Patch Adams","simplicity","balloon constructions","flying","complexity","lateral thinking puzzles","letting go","holding on","paradoxes","oops moments","pesto","you","sweet love","memories","fantasies",
            
            "Joris Bakker","Laura Mills","Hana Mori","Kenji Mori","Emre Kaya",
            
            "148Apps.com","TapMag.co.uk","AppsOnTapp.com","Eurogamer.net","Gamezebo.com","WoDoCode.com","IndieGameMag.com","PlayThisThing.com","iReviewt.com","AppAdvice.com","The-AppShack.com","TouchArcade.com","AppShopper.com","Control Magazine"
            
        });
        CreditText = CreditText + RandomTextUnlimited(marcoLikes);

        CreditText = CreditText + " ";
        CreditText = CreditText + "and Pieter likes ";
        // The second list shares its closing names and sites with the first, so both halves can
        // land on the same item.
        UnityScript.Lang.Array pieterLikes = new UnityScript.Lang.Array(new object[]{
            "dark chocolate","pane pugliese","the double bass","John Scofield","good espresso","Barbara","roller skating","red wine","FireFox","gardening","bread making","limoncello","hagelslag","GigaGluddle","Amsterdam bloemenmarkt","Unity","pianos","green tea","Italian icecream","raspberries","grape plants","dishwashers","Amsterdam","Trololo","Bill Evans","Silly Beats","OI","Venice","Florence","Cape Verde","Tito Paris","BBQs","picknicking","jazz","pumpkin risotto","even more green tea","FabFilter","K-oZ Collective","DiceForChange","Stevie Wonder","his neighbours","Marco","fixing musical instruments","Windows7","MythBusters","his parents","Lindy Hop","Jimmy Smith","jazz organ","Gluddle very much","you","making music","Firefox","Thunderbird","homemade pesto","Squeezebox","Singel in Amsterdam","Italian wine","DiceForChange","tomato","Karma","oregano","friendliness","whisky","New York","San Francisco","black pianos","peanut butter","sushi","elstar apples","pumpkin soup","risotto","pasta","slow food","Tracktion 3","arthouse films","Wikipedia","living in Amsterdam","Oscar Peterson","Oi","OiOiOi","Bobbymail.example","baked potatoes","Tim Vos and Bas Kok","Dubilo.com","otocinclus","tulips","analog synthesizers","captivating sound","quad skates","3rd rock from the sun","Wie is de Mol","candles","Dam Square","vinyl records","lindy hop",
            
            "Joris Bakker","Laura Mills","Hana Mori","Kenji Mori","Emre Kaya",
            
            "148Apps.com","TapMag.co.uk","AppsOnTapp.com","Eurogamer.net","Gamezebo.com","WoDoCode.com","IndieGameMag.com","PlayThisThing.com","iReviewt.com","AppAdvice.com","The-AppShack.com","TouchArcade.com","AppShopper.com","Control Magazine"
            
            
        });
        CreditText = CreditText + RandomTextUnlimited(pieterLikes);
        
        // Closes the paragraph; the debug print below logs the whole result.
        CreditText = CreditText + ". ";

        print(CreditText);}
    
    /// <summary>
    /// Random.Range with int arguments excludes the upper bound, so pick runs from 0 to length - 1
    /// with equal chance. The array must be non-empty and hold only strings, or the index or the
    /// cast throws.
    /// </summary>
    public virtual string RandomTextUnlimited(UnityScript.Lang.Array texts)
    {
        int pick;
        pick = Random.Range(0, texts.length);
        string newText;
        newText = (string)texts[pick];
        return newText;
    }
    
    /// <summary>
    /// Random.Range(1, 9) yields 1 to 8, one per parameter; the default branch falls back to text1.
    /// </summary>
    public virtual string RandomText(string text1, string text2, string text3, string text4, string text5, string text6, string text7, string text8)
    {
        int pick;
        pick = Random.Range(1,9);
        
        string newText;
        
        switch(pick)
        {
            case 1: 
                newText = text1;
                break;
            case 2: 
                newText = text2;
                break;
            case 3: 
                newText = text3;
                break;
            case 4: 
                newText = text4;
                break;
            case 5: 
                newText = text5;
                break;
            case 6: 
                newText = text6;
                break;
            case 7: 
                newText = text7;
                break;
            case 8: 
                newText = text8;
                break;
            default:
                newText = text1;
                break;
        }
        return newText;
    }
    
    public virtual IEnumerator GetSiteData()
    {

        string Device = null;
        // Non-iOS platforms send the device's unique identifier; iOS sends the literal "IOS".
        if (Application.platform != RuntimePlatform.IPhonePlayer)
        {
            Device = SystemInfo.deviceUniqueIdentifier;
        }
        else
        {
            Device = "IOS";
        }

        int MaxLevel = PlayerPrefs.GetInt("MaxLevel");
        string urly = null;
        // The query carries both stored counters, the MaxLevel preference and the device string;
        // the lite flag selects the other endpoint.
        if(LiteVersion == 1)urly = "http://gluddle.game-server.example/gamedata/internetmessage2.php?d=97786763gn" + numofgluddlestored + "xb44bn" + numofbullstored + "&maxlevel=" + MaxLevel + "&dev=69-87-CH" + Device + "CH-87-CH";
        else urly = "http://gluddle.game-server.example/gamedata/internetmessage.php?d=97786763gn" + numofgluddlestored + "xb44bn" + numofbullstored + "&maxlevel=" + MaxLevel + "&dev=69-87-CH" + Device + "CH-87-CH";

            WWW www = new WWW(urly);
            // Yielding the WWW suspends the coroutine until the request finishes.
            yield return www;

            siteData = www.text;

        // Only a non-empty response resets the counters and overwrites cache entries; otherwise
        // the cached parts from earlier runs are used as they are.
        if (siteData != string.Empty)
        {
            PlayerPrefs.SetInt("numofgluddlestored", 0);
            PlayerPrefs.SetInt("numofbullstored", 0);

            // "|"[0] is the char '|'. At most the first five parts are stored and empty parts are
            // skipped, so "a|b||d" writes siteData0, siteData1 and siteData3 and leaves siteData2
            // unchanged.
            string[] siteDataArray = siteData.Split("|"[0]);
            int id;
            for (id = 0; id < 5 && id < siteDataArray.Length; id++)
            {
                if (siteDataArray[id] != null)
                {
                    if (siteDataArray[id] != string.Empty)
                    {

                        PlayerPrefs.SetString("siteData" + id + "", siteDataArray[id]);

                        print("siteData= " + siteDataArray[id] + " " + id);
                    }
                    
                }
                

                
            }
        }

        // Index 0 to 4; a key never written reads back as an empty string.
        int messageIndex = Random.Range(0, 5);
        siteData = PlayerPrefs.GetString("siteData" + messageIndex + "");

        print("end getting sitedata, sitedata: " + siteData);
    }

    public virtual void StopThis()
    {
        // Clears the global audio pause flag.
        AudioListener.pause = false;
    }
    
    public virtual void AutoForward()
    {
    }
    
    /// <summary>
    /// Follows the device between the two landscape orientations; portrait, face-up and other
    /// readings leave the screen orientation unchanged.
    /// </summary>
    public virtual void FixedUpdate()
    {
        if (Input.deviceOrientation == DeviceOrientation.LandscapeRight && Screen.orientation != ScreenOrientation.LandscapeRight)
        {
            Screen.orientation = ScreenOrientation.LandscapeRight;
        }

        if (Input.deviceOrientation == DeviceOrientation.LandscapeLeft && Screen.orientation != ScreenOrientation.LandscapeLeft)
        {
            Screen.orientation = ScreenOrientation.LandscapeLeft;
        }
    }

    public virtual void PlayBounceSound(AudioClip sound, float randomPitch, float randomVolume)
    {
        // A separate temporary object per sound lets several bounces overlap.
        GameObject soundObject = new GameObject("Oi! (Sound)");
        AudioSource newSound = (AudioSource)soundObject.AddComponent(typeof(AudioSource));
        newSound.clip = sound;
        newSound.pitch = randomPitch;
        newSound.volume = randomVolume;
        // Unity throws if this tag is not defined in the project's tag list.
        soundObject.tag = "gluddlesound";
        newSound.priority = 20;
        newSound.Play();
        // Pitch changes how long the clip really plays: at 0.98 it runs about 2% longer, which the
        // extra 0.2 seconds covers for clips up to roughly 9.8 seconds.
        Object.Destroy(soundObject, sound.length + 0.2f);
    }
    



    public virtual void Main()
    {
        // Copies the current screen size that OnGUI uses to centre the logo.
        ScreenWidth = Screen.width;
        ScreenHeight = Screen.height;
    }
}
