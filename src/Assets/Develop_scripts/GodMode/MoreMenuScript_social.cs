/*
 * Draws a share-and-credits menu screen with immediate-mode GUI and leaves it through a back
 * button. Awake reads stored strings, counters and a device flag from PlayerPrefs, derives every
 * layout size from the screen resolution and picks GUI style names by width. Start builds a
 * randomized credit string and sets this object's audio volume. OnGUI then draws each pass from
 * those precomputed values: a logo, a back button that loads the previous menu, four buttons that
 * open share pages in the browser, a text box built from the stored strings, and a site button.
 * FixedUpdate keeps the screen turned to whichever landscape side the device reports.
 */
using System;
[Serializable]
public class MoreMenuScript_social : UnityEngine.MonoBehaviour
{


	/// <summary>
	/// Drawn on every OnGUI pass, before the HideMenu check, so it stays visible while the next
	/// scene loads.
	/// </summary>
	public UnityEngine.Texture2D Logo;



	//global variables
	public int nomRows;
	public int nomCols;
	public int n;
	public int maxAllowedLevel;
	public int i;
	public int j;


	public UnityEngine.Texture EmptyTexture;
	public UnityEngine.Texture EmptyTexture2;
	public UnityEngine.GUISkin PauseSkin;

	public bool BackVar = false;
	/// <summary>
	/// Horizontal scale set in Awake as Screen.width/960, so a layout x becomes x*hcalc pixels; on
	/// a 1920-wide screen hcalc is 2 and a 108-unit button is 216 pixels wide.
	/// </summary>
	public float hcalc;
	/// <summary>
	/// Vertical scale, Screen.height/640; on a 1280-high screen a layout y of 200 lands at 400
	/// pixels.
	/// </summary>
	public float vcalc;
	public float vcalc2;
	public float width;
	public float height;

	public UnityEngine.Texture LockTexture;
	public UnityEngine.Texture NextButtonTexture;
	public UnityEngine.Texture PreviousButtonTexture;

	public bool ButtonTouch;
	public float ScreenWidth;
	public float ScreenHeight;
	
	public UnityEngine.Rect PauseMenuRect;
	public bool PauseMenuOn;

	/// <summary>
	/// Pixel values set in Awake as fixed fractions of the screen. On a 640-high screen PauseTop is
	/// 130, PauseTop2 is 32 and PauseButtonHeight is 96, so OnGUI's site button starts at
	/// 130+3*32+3*96 = 514 and ends at 610.
	/// </summary>
	public float PauseLeft;
	public float PauseTop;
	public float PauseTop2;
	public float PauseVspacer;
	public float PauseButtonWidth;
	public float PauseButtonHeight;
	/// <summary>
	/// Side of the square back button at the top-left corner, about width/9.6; on a 960-wide screen
	/// this is 100 pixels.
	/// </summary>
	public float PauseButtonSize;
	/// <summary>
	/// At 640 pixels high these come to 2 and 3 pixels.
	/// </summary>
	public float scaled2;
	public float scaled3;
	/// <summary>
	/// Read from PlayerPrefs in Awake. A value of 1 sends the back button through the transfer
	/// scene and keeps a wide screen off the largest style set.
	/// </summary>
	public int OldDevice;
	public UnityEngine.AudioClip menumusic;
	public UnityEngine.AudioClip selectsound;

	/// <summary>
	/// Read from PlayerPrefs in Awake; a missing key reads as 0.
	/// </summary>
	public int numofgluddlestored;
	public int numofbullstored;

	public bool ShowMenu4;
	public bool ShowMenu5 = false;
	/// <summary>
	/// GUI style names chosen in Awake by screen width. Each must exist in PauseSkin, because OnGUI
	/// looks StyleInternetmessage and StyleButton up by name.
	/// </summary>
	public string StyleTitle;
	public string StyleNum;
	public string StyleNum2;
	public string StyleButton;
	public string StyleLoading;
	public string StyleInternetmessage;
	public string StyleRatePlease;

	/// <summary>
	/// Screen aspect divided by PicRatio (4:3) gives sizer. A 1136x640 screen has DeviceRatio 1.775
	/// and sizer about 1.33; a 4:3 screen gives sizer 1.
	/// </summary>
	public float DeviceRatio;
	/// <summary>
	/// Awake sets this to (2/3 − 3/4)/2 of the width, which is always −width/24; for example −40 on
	/// a 960-wide screen.
	/// </summary>
	public float offset;
	public float PicRatio;
	public float sizer;


	/// <summary>
	/// Rebuilt by RefreshText from a fixed opening and three random picks.
	/// </summary>
	public string CreditText;
	/// <summary>
	/// Read from PlayerPrefs under keys of the same names. OnGUI joins them in the order 3, 1, 2.
	/// </summary>
	public string siteData1;
	public string siteData2;
	public string siteData3;
	/// <summary>
	/// Set by the back button so the menu stops drawing and cannot be pressed again while the next
	/// scene loads.
	/// </summary>
	public bool HideMenu;

	public MoreMenuScript_social ()
	{
		PauseMenuRect = new UnityEngine.Rect(0, 0, ScreenWidth, ScreenHeight);
	}

	/// <summary>
	/// Runs before Start and before the first OnGUI, so the style names and scale factors exist by
	/// the time anything is drawn. Everything here is computed once per scene load from the
	/// resolution at that moment.
	/// </summary>
	public virtual void Awake ()
	{
		ShowMenu4 = true;

		siteData1 = UnityEngine.PlayerPrefs.GetString("siteData1");
		siteData2 = UnityEngine.PlayerPrefs.GetString("siteData2");
		siteData3 = UnityEngine.PlayerPrefs.GetString("siteData3");

		BackVar = false;

		// Adding 0f makes this float division; integer division would turn 1136/640 into 1.
		DeviceRatio = (UnityEngine.Screen.width +0f) / (UnityEngine.Screen.height +0f);
		
		PicRatio = 4f/3f;
		float fullWidth = UnityEngine.Screen.width +0f;
		float picWidth = fullWidth * 0.6666667f;
		float canvasWidth = (UnityEngine.Screen.width +0f) * 0.75f;
		offset = (picWidth - canvasWidth) / 2;
		
		sizer = DeviceRatio / PicRatio;


		hcalc = (1.0f/960) * UnityEngine.Screen.width;
		vcalc = (1.0f/640) * UnityEngine.Screen.height;
		vcalc2 = sizer * vcalc;

		int pixelWidth = UnityEngine.Screen.width;
		int pixelHeight = UnityEngine.Screen.height;

		
		PauseLeft = 0.25f * pixelWidth;
		PauseTop = 0.203125f * pixelHeight;
		PauseTop2 = 0.05f * pixelHeight;
		PauseButtonWidth = 0.5f*pixelWidth;
		PauseButtonHeight = 0.15f*pixelHeight;
		PauseButtonSize = 0.104166664f*pixelWidth;
		scaled2 = 0.003125f*pixelHeight;
		scaled3 = 0.0046875f*pixelHeight;

		numofgluddlestored = UnityEngine.PlayerPrefs.GetInt("numofgluddlestored");
		numofbullstored = UnityEngine.PlayerPrefs.GetInt("numofbullstored");
		OldDevice = UnityEngine.PlayerPrefs.GetInt("OldDevice");

			

		// Picks one of three style sets. Under 800 wide it uses the small set; over 1500 wide on a
		// device not flagged by OldDevice it uses the big2 set; otherwise it uses the big set. A
		// 1920-wide screen with OldDevice 1 therefore gets the big set.
		if (UnityEngine.Screen.width < 800 ) //musthe OldDevice 
		{
				
			StyleTitle = "titlesmall";
			StyleNum = "numberssmall";
			StyleNum2 = "numberssmallgrey";
			StyleButton = "CustomButton";
			StyleLoading = "loadingsmall";
			StyleInternetmessage = "internetmessagefontsmall";
			StyleRatePlease = "emptybuttonsmall";
				
		} else if (UnityEngine.Screen.width > 1500 && OldDevice != 1) {
		
			StyleTitle = "titlebig2";
			StyleNum = "numbersbig2";
			StyleButton = "CustomButtonBig2";
			StyleLoading = "loadingbig2";
			StyleInternetmessage = "internetmessagefont2";
			StyleRatePlease = "emptybutton2";
				
		}else{
				
			StyleTitle = "titlebig";
			StyleNum = "numbersbig";
			StyleNum2 = "numbersbiggrey";
			StyleButton = "CustomButtonBig";
			StyleLoading = "loadingbig";
			StyleInternetmessage = "internetmessagefont";
			StyleRatePlease = "emptybutton";
				
		}
		
		

	}

	/// <summary>
	/// Builds the credit text once per scene load and fixes the grid counters. Calling RefreshText
	/// again draws new random picks.
	/// </summary>
	public virtual void Start ()
	{



		RefreshText ();


		// Needs an AudioSource on this GameObject; OnGUI's selectsound one-shots play through it
		// at this volume.
		audio.volume = 0.33f;
		nomRows = 6;
		nomCols = 4;
		n = 1;
		maxAllowedLevel = 21;
		i = 0;
		j=0;
		
		// Unpauses the global listener so sounds in this scene play even if the listener was
		// paused before the scene loaded.
		UnityEngine.AudioListener.pause = false;
				 
	}
	
	/// <summary>
	/// Creates a separate "MenuMusic" object that loops the clip at volume 0.33 and survives scene
	/// loads. Each call adds another such object; SplashDisclaimerScript looks for an existing one
	/// by that name before calling its own copy.
	/// </summary>
	public virtual void PlayClip (UnityEngine.AudioClip sound)
	{
		UnityEngine.GameObject musicObject = new UnityEngine.GameObject ("MenuMusic");
		UnityEngine.AudioSource aSource = (UnityEngine.AudioSource)musicObject.AddComponent (typeof(UnityEngine.AudioSource));
		aSource.clip = sound;
		aSource.priority = 1;
		aSource.volume= 0.33f;
		aSource.Play ();
		aSource.loop = true;
		UnityEngine.Object.DontDestroyOnLoad (musicObject);
	}
	
	/// <summary>
	/// Unity calls this several times per frame, once for each GUI event. A button returns true
	/// only on the event where the click is released, so each action below runs once per click.
	/// </summary>
	public virtual void OnGUI ()
	{
		

		UnityEngine.GUI.skin = PauseSkin;
		
		
		// Centered on ScreenWidth/2, which only Main fills. The height is scaled by hcalc rather
		// than vcalc, so the logo keeps its 225:84 shape on any aspect ratio.
		UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(ScreenWidth/2 -112*hcalc, 47*vcalc, 225*hcalc, 84f*hcalc),Logo ,UnityEngine.ScaleMode.StretchToFill,true, 1.0F);
		
		
		
		if (!HideMenu) 
		{
			// With OldDevice 1 the target scene name is stored under GotoLevel before the transfer
			// scene loads; Outro2Script.Skip uses the same handoff.
			if (UnityEngine.GUI.Button(new UnityEngine.Rect(0, 0, PauseButtonSize, PauseButtonSize), "", "BackButton")) {
				audio.PlayOneShot(selectsound);

				HideMenu = true;
				if (OldDevice == 1) {
					UnityEngine.PlayerPrefs.SetString ("GotoLevel", "startmenu_gen3"); 
					UnityEngine.Application.LoadLevel ("transfer_olddevice");
				}
				else
           			UnityEngine.Application.LoadLevel ("startmenu");
			}
			
			
			// Starts one pixel above the top edge and is Screen.height*sizer+1 tall. On a 4:3
			// screen that is the full height plus one pixel; on wider screens it runs below the
			// bottom edge.
			UnityEngine.GUI.Box(new UnityEngine.Rect(0, -1, UnityEngine.Screen.width, UnityEngine.Screen.height*(sizer)+1), "","SocialRect");
			
			
			
			// Four 108-unit squares in a row at layout y 200, about 183 units apart. Each one
			// opens a share page in the system browser.
			if (UnityEngine.GUI.Button(new UnityEngine.Rect(151.5f*hcalc, 200*vcalc, 108*hcalc, 108*hcalc), "", "social_facebook"))
				UnityEngine.Application.OpenURL("http://www.facebook.com/share.php?u=http://game-home.example");
			if (UnityEngine.GUI.Button(new UnityEngine.Rect(334.5f*hcalc, 200*vcalc, 108*hcalc, 108*hcalc), "", "social_twitter"))
				UnityEngine.Application.OpenURL("http://twitter.com/home?status=Play%20this%20game:%20Gluddle%20against%20The%20Supervision%20-%20http://game-home.example");
			if (UnityEngine.GUI.Button(new UnityEngine.Rect(517.5f*hcalc, 200*vcalc, 108*hcalc, 108*hcalc), "", "social_plus"))
				UnityEngine.Application.OpenURL("https://m.google.com/app/plus/x/?v=compose&content=Play%20this%20game:%20Gluddle%20against%20The%20Supervision%20-%20http://game-home.example");
			if (UnityEngine.GUI.Button(new UnityEngine.Rect(700*hcalc, 200*vcalc, 108*hcalc, 108*hcalc), "", "social_more"))
				UnityEngine.Application.OpenURL("http://game-home.example/share");
			
			
			
			
			
			// Joins the three stored strings in the order 3, 1, 2, with nothing placed between
			// them.
			string labeltext = ""+siteData3+""+siteData1+""+siteData2+"";
			
			// On narrow screens, line breaks become spaces, so the smaller font wraps to the box
			// width instead of breaking lines.
			if ( UnityEngine.Screen.width < 800) //small font for small screens
				labeltext = labeltext.Replace("\n", " ");

			// The box is 700 layout units tall from y 320, so it runs past the 640-unit layout
			// height and long text reaches the bottom of the screen.
			UnityEngine.GUI.Box(new UnityEngine.Rect(126*hcalc, 320*vcalc, 708*hcalc, 700*vcalc), labeltext,StyleInternetmessage);



			
			// Opens the site and plays selectsound. Unlike the back button, it leaves the menu on
			// screen.
			if (UnityEngine.GUI.Button(new UnityEngine.Rect(PauseLeft, PauseTop+3*PauseTop2+3*PauseButtonHeight, PauseButtonWidth, PauseButtonHeight), "game-home.example", StyleButton)){
				
				UnityEngine.Application.OpenURL("http://game-home.example");
				audio.PlayOneShot(selectsound);
			}
			
		}
	}
	
	/// <summary>
	/// Builds the text as fixed opening + random phrase + "Sam likes " + random item + " and Alex
	/// likes " + random item + ". ", then writes it to the log. Items listed twice, such as
	/// "music", are twice as likely to be picked.
	/// </summary>
	public virtual void RefreshText ()
	{
		CreditText = "";
		CreditText = CreditText + "Gluddle is a creation by Alex Doe and Sam Roe " ;
		CreditText = CreditText + RandomTextUnlimited(new UnityScript.Lang.Array(new object[]{"who try to dent the universe a little. ", "who try to create something beautiful every day. ", "who try to make people laugh. ", "who try to surprise you. Boo! ", "who are Creative Heroes. ", "who try to save the universe. ", "who sing Trololo every day. ", "who try to understand quantum mechanics. ", "who know how to make a bad joke last. ", "who know The Secret of The Gluddle. ", "and their espresso machine. ", "who both live in Amsterdam in The Netherlands. ", "who really enjoyed making Gluddle. ", "who hope you really enjoyed playing Gluddle. ", "who also created DiceForChange and AnswerGarden. ", "who both are not really game designers at all. ", "who enjoy world peace like everybody else! ", "who both enjoy rollerskating in the Vondelpark. ", "who also wrote these credits (press refresh!). "}));
		
		CreditText = CreditText + "Sam likes ";
		CreditText = CreditText + RandomTextUnlimited(new UnityScript.Lang.Array(new object[]{"Charlotte Gainsbourg", "Metric", "Micheline", "The XX", "The Pains of Being Pure at Heart", "Florence and the Machine", "Light Asylum", "Mike Patton", "Nina Simone", "Roisin Murphy", "stars", "The Twilight Singers", "David Bowie", "Henri Salvador", "Imogen Heap", "Joan As Police Woman", "Elvis Presley", "Hollywood, Mon Amour", "Nouvelle Vague", "Nine Inch Nails", "Grace Jones", "Patrick Wolf", "Dave Grohl", "zeitgeist", "Massive Attack", "Zane Lowe radio", "Jaques Brel", "BitterSweet", "Trentemoller", "robots", "mashups", "Radiohead", "Pearl Jam", "Johnette Napolitano", "Emily Haines", "Norwegian Wood", "Kafka on the Shore", "Terry Pratchetts Discworld", "The Unbearable Lightness of Being", "Pinoccio", "Liefde in Tijden Van Eenzaamheid", "Paul Verhaeghe", "The Solitude of Prime Numbers", "American Gods", "The Extraordinary Adventures of Adele Blanc-Sec", "Euclid's Elements", "Story by Robert McKee", "It's Not Easy Being Green and Other Things to Consider", "Ignore Everybody", "Journey by Moonlight", "The Principles of Uncertainty", "The Time Traveller's Wife", "Les Regrets", "The Informers", "The Libertine", "Tous les Soleils", "the future", "Les Bien-Aimis", "Donnie Darko", "Where the Wild Things Are", "The Diving Bell and the Butterfly", "Brilliant Love", "The Solitude of Prime Numbers", "Les Amours Imaginaires", "Labyrinth", "I Am Love", "Hideous Kinky", "Belle de Jour", "The Matrix", "Close Encounters of the Third Kind", "Melancholia", "Primer", "Das Parfum", "The Neverending Story", "La Cite des Enfants Perdus", "The Persuit of Happyness", "MirrorMask", "La habitation de Fermat", "Into the Wild", "Magnolia", "Memento", "Inception", "Back to the Future Trilogy", "Fight Club", "Labyrinth", "The Dark Crystal", "Enter The Void", "South Park", "Wie is de Mol", "Twin Peaks", "The Joy of Painting with Bob Ross", "The Storyteller", "The Big Bang Theory", "Secret Diary of a Call Girl", "queensday", "game accessibility", "AnswerGarden.ch", "Gluddle", "sound-studio.example", "cheese 'n tomato sandwiches", "books by Terry Pratchett", "music", "Alexs espresso", "Jim Henson", "love", "magic ", "time travel", "Juliette", "Gremlins", "The Freggles", "colour", "Barcelona", "New York", "Amsterdam", "London", "Berlin", "furry animals", "cats", "dogs", "design", "summer", "spring", "wiskey souer", "spagetti bolognese", "chili con carne", "sushi", "thai food", "weird contraptions", "music", "laughing", "Indiana Jones", "The Goonies", "the singularity", "acting in impulse", "audio games", "enjoying life", "rat bikes", "creativity", "colour", "design", "happiness", "art", "pumpkin soup with goat cheese", "tomato soup", "Dutch liqorice", "clouds", "futurology", "Antwerp", "Dubilo.com", "Paris", "gardens", "Martin Margiela", "Rainer Maria Rilke quotes", "museums", "MOMA", "Simon Birch art", "Williamsburg", "unstable balance", "Ellen von Unwerth photography", "Helmut Newton photography", "Antanus Mockus", "Patch Adams", "simplicity", "liquids", "balloon constructions", "flying", "complexity", "lateral thinking puzzles", "letting go", "holding on", "paradoxes", " oops moments", "pesto", "you", "sweet love", "memories", "fantasies", "to hit the Trololo high note"}));
		
		// Items in the second list have no trailing space, so one is added here; phrases in the
		// first list end with their own space.
		CreditText = CreditText + " ";
		
		CreditText = CreditText + "and Alex likes ";
		CreditText = CreditText + RandomTextUnlimited(new UnityScript.Lang.Array(new object[]{"dark chocolate", "pane pugliese", "the double bass", "John Scofield", "good espresso", "Barbara", "roller skating", "red wine", "FireFox", "gardening", "bread making", "limoncello", "hagelslag", "GigaGluddle", "Amsterdam bloemenmarkt", "Unity", "pianos", "green tea", "Italian icecream", "raspberries", "grape plants", "dishwashers", "Amsterdam", "Trololo", "Bill Evans", "Silly Beats", "OI", "Venice", "Florence", "Cape Verde", "Tito Paris", "BBQs", "picknicking", "jazz", "pumpkin risotto", "even more green tea", "FabFilter", "K-oZ Collective", "DiceForChange", "Stevie Wonder", "his neighbours", "Sam", "fixing musical instruments", "Windows7", "MythBusters", "his parents", "Lindy Hop", "Jimmy Smith", "jazz organ", "Gluddle very much", "you", "making music", "Firefox", "Thunderbird", "homemade pesto", "Squeezebox", "Singel in Amsterdam", "Italian wine", "DiceForChange", "tomato", "Karma", "oregano", "friendliness", "whisky", "New York", "San Francisco", "black pianos", "peanut butter", "sushi", "elstar apples", "pumpkin soup", "risotto", "pasta", "slow food", "Tracktion 3", "arthouse films", "Wikipedia", "living in Amsterdam", "Oscar Peterson", "Oi", "OiOiOi", "baked potatoes", "Randy Dutch and Andy Rucker", "Dubilo.com", "otocinclus", "tulips", "analog synthesizers", "captivating sound", "quad skates", "3rd rock from the sun", "Wie is de Mol", "friendmail.example", "candles", "Dam Square", "vinyl records", "lindy hop"}));
		
		CreditText = CreditText + ". ";
		


		UnityEngine.MonoBehaviour.print(CreditText);
	}
	
	public virtual string RandomTextUnlimited (UnityScript.Lang.Array texts)
	{
		
		// The integer form of Random.Range excludes the maximum, so a 19-item list gives indexes 0
		// to 18.
		int pick = UnityEngine.Random.Range (0, texts.length);
		
		string selectedtext = "";
		
		// The cast requires every element to be a string.
		selectedtext = (string) texts[pick];
		
		return selectedtext;
	}
	
	public virtual string RandomText (string text1, string text2, string text3, string text4, string text5, string text6, string text7, string text8)
	{
		
		// The integer Range(1, 9) gives 1 to 8, so each of the eight parameters is picked with
		// probability 1/8.
		int pick = UnityEngine.Random.Range (1, 9);
		
		string selectedtext = "";
		
		switch (pick) {
		case 1:
			selectedtext = text1;
			break;
		case 2:
			selectedtext = text2;
			break;
		case 3:
			selectedtext = text3;
			break;
		case 4:
			selectedtext = text4;
			break;
		case 5:
			selectedtext = text5;
			break;
		case 6:
			selectedtext = text6;
			break;
		case 7:
			selectedtext = text7;
			break;
		case 8:
			selectedtext = text8;
			break;
		default:
			selectedtext = text1;
			break;
		
		}
		
		
		
		return selectedtext;
	}


	
	/// <summary>
	/// Only clears the global listener pause, which resumes all audio.
	/// </summary>
	public virtual void StopThis ()
	{
		UnityEngine.AudioListener.pause = false;
	}
	
	public virtual void AutoForward ()
	{

	}
	
	/// <summary>
	/// Polls the physical orientation on every physics step and turns the screen to match either
	/// landscape side. Portrait, face-up and unknown readings leave the screen as it is.
	/// </summary>
	public virtual void FixedUpdate ()
	{
		if (UnityEngine.Input.deviceOrientation == UnityEngine.DeviceOrientation.LandscapeLeft && UnityEngine.Screen.orientation != UnityEngine.ScreenOrientation.LandscapeLeft) {
			
			UnityEngine.Screen.orientation = UnityEngine.ScreenOrientation.LandscapeLeft;
		}
		
		if (UnityEngine.Input.deviceOrientation == UnityEngine.DeviceOrientation.LandscapeRight && UnityEngine.Screen.orientation != UnityEngine.ScreenOrientation.LandscapeRight) {
			
			UnityEngine.Screen.orientation = UnityEngine.ScreenOrientation.LandscapeRight;
		}
	}


	/// <summary>
	/// Copies the current resolution into ScreenWidth and ScreenHeight, which OnGUI uses to center
	/// the logo.
	/// </summary>
	public virtual void Main ()
	{

		ScreenWidth = UnityEngine.Screen.width;
		ScreenHeight = UnityEngine.Screen.height;
	}
}
