/*
 * Runs a Unity menu screen with Credits, Social and Back buttons, drawn each frame through
 * immediate-mode GUI. Awake reads saved text and counts from PlayerPrefs and derives all layout
 * sizes and style names from the screen size at startup. OnGUI then draws either the main buttons,
 * one of two full-screen windows (sharing, or credits), or a waiting message once Back has been
 * pressed. The boolean fields ShowMenu4, ShowMenu5 and BackVar are the shared state that the
 * buttons set and OnGUI reads to choose what to draw. Start builds the randomized credit sentence,
 * and the Refresh button rebuilds it.
 */
using UnityEngine;

[System.Serializable]
public class MoreMenuScript : MonoBehaviour 
{
	public int nomRows;
	public int nomCols;
	public int n;
	public int maxAllowedLevel;
	public int i;
	public int j;
	public Texture EmptyTexture;
	public Texture EmptyTexture2;
	public GUISkin PauseSkin;
	public GUISkin PauseSkin2;
	/// <summary>
	/// Once true, OnGUI stops drawing buttons and shows only the waiting message, so Back cannot be
	/// pressed twice.
	/// </summary>
	public bool BackVar = false;
	/// <summary>
	/// Screen-size scale factors filled in Awake: hcalc maps a 960-unit-wide layout to the screen,
	/// vcalc a 640-unit-tall one, and vcalc2 is vcalc times sizer.
	/// </summary>
	public float hcalc;
	public float vcalc;
	public float vcalc2;
	public float width;
	public float height;
	public Texture LockTexture;
	public Texture NextButtonTexture;
	public Texture PreviousButtonTexture;
	public bool ButtonTouch = false;
	public float ScreenWidth;
	public float ScreenHeight;
	/// <summary>
	/// Built from ScreenWidth and ScreenHeight as they stand when the object is constructed.
	/// </summary>
	public Rect PauseMenuRect;
	public bool PauseMenuOn = false;
	public float PauseLeft;
	public float PauseTop;
	public float PauseTop2;
	public float PauseVspacer;
	public float PauseButtonWidth;
	public float PauseButtonHeight;
	public float PauseButtonSize;
	public float scaled2;
	public float scaled3;
	public AudioClip menumusic;
	public AudioClip selectsound;
	
	public int numofgluddlestored;
	public int numofbullstored;
	
	/// <summary>
	/// Select which full-screen window OnGUI shows; when both are set, ShowMenu4 wins because it is
	/// tested first.
	/// </summary>
	public bool ShowMenu4 = false;
	public bool ShowMenu5 = false;
	
	/// <summary>
	/// Names of GUIStyles looked up in the active skin, chosen in Awake by screen width.
	/// </summary>
	public string StyleTitle;
	public string StyleNum;
	public string StyleNum2;
	public string StyleButton;
	public string StyleLoading;
	public string StyleInternetmessage;
	public string StyleRatePlease;
	
	public float DeviceRatio;
	public float offset;
	public float PicRatio;
	public float sizer;
	
	public string CreditText;
	
	public string siteData1;
	public string siteData2;
	public string siteData3;
	
	public MoreMenuScript()
	{
		PauseMenuRect = new Rect (0,0,ScreenWidth,ScreenHeight);
	}
	
	// Use this for initialization
	public virtual void Awake () 
	{
		siteData1 = PlayerPrefs.GetString("siteData1");
		siteData2 = PlayerPrefs.GetString("siteData2");
		siteData3 = PlayerPrefs.GetString("siteData3");
		
		BackVar = false;
		
		// DeviceRatio over a 4:3 PicRatio gives sizer, which stretches the background boxes; at
		// 1280x720, DeviceRatio is 1.778 and sizer is 1.333, while at 1024x768 sizer is 1.0.
		DeviceRatio = ((float)Screen.width+0) / ((float)Screen.height+0);
		PicRatio = ((float)1.3333333);
		// For 1024 px wide, large is 682.67 and small is 768, so offset is -42.67; it is always
		// zero or negative.
		float large = (((float)Screen.width+0) * (float)0.66666666);
		float small = (((float)Screen.width+0) * (float)0.75);
		offset = ((large - small) / 2);
		sizer = (DeviceRatio / PicRatio);
		// The constants are 1/960 and 1/640, so at 1024x768 hcalc is 1.0667 and vcalc is 1.2.
		hcalc = (float)0.0010416666666 * Screen.width;
		vcalc = (float)0.0015625 * Screen.height;
		vcalc2 = (sizer * vcalc);
		
		int h = Screen.width;
		int v = Screen.height;
		
		// The button is half the screen wide and starts at a quarter, so it is centred
		// horizontally.
		PauseLeft = (float)0.25*h;
		// Button k of the main menu sits at PauseTop + k*(PauseTop2 + PauseButtonHeight); at 768
		// px tall that is 156, 38.4 and 115.2, which puts Credits at 309.6, Social at 463.2 and
		// Back at 616.8.
		PauseTop = (float)0.203125 * v;
		PauseTop2 = (float)0.05 * v;
		PauseButtonWidth = (float)0.5 * h;
		PauseButtonHeight = (float)0.15 * v;
		PauseButtonSize = (float)0.104166664 * h;
		scaled2 = (float)0.003125 * v;
		scaled3 = (float)0.0046875 * v;
		
		numofgluddlestored = PlayerPrefs.GetInt("numofgluddlestored");
		numofbullstored = PlayerPrefs.GetInt("numofbullstored");
				
		// Screens narrower than 800 px get the "small" style variants; the same threshold later
		// picks which start menu scene to load and whether newlines are flattened.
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
	
	/// <summary>
	/// Runs after Awake on the same object, so the size-dependent fields already hold their values
	/// when the credit text is first built here.
	/// </summary>
	public virtual void Start () 
	{
		RefreshText();
		GetComponent<AudioSource>().volume = 0.33f;
		nomRows = 6;
		nomCols = 4;
		n = 1;
		maxAllowedLevel = 21;
		i = 0;
		j = 0;
		// Unpauses global audio, in case an earlier scene left the listener paused.
		AudioListener.pause = false;	
	}
	
	/// <summary>
	/// Creates a separate object holding a looping AudioSource that is kept across scene loads, so
	/// the music keeps playing after the menu scene is replaced; each call adds another such
	/// object.
	/// </summary>
	public virtual void PlayClip(AudioClip sound)
	{
		GameObject go = new GameObject("MenuMusic");
		AudioSource source = (AudioSource)go.AddComponent(typeof(AudioSource));
		source.clip = sound;
		source.priority = 1;
		source.volume = 0.33f;
		source.Play();
		source.loop = true;
		DontDestroyOnLoad(go);
	}	
	
	/// <summary>
	/// Immediate-mode GUI: runs several times per frame, and a button returns true only in the pass
	/// where it was clicked, so all state changes go through the boolean fields.
	/// </summary>
	public virtual void OnGUI()
	{
		// If not back...
		if (BackVar == false)
		{
			if (ShowMenu4) 
			{
				// Both windows share ID 0, which is possible because the else-if lets only one of
				// them be drawn per pass.
				GUI.Window(0, new Rect(0, 0, ScreenWidth, ScreenHeight), ShowMenu4Function, EmptyTexture);
			}
			else if (ShowMenu5) 
			{
				GUI.Window(0, new Rect(0,0,ScreenWidth,ScreenHeight), ShowMenu5Function, EmptyTexture);
			}
				
			else
			{
			GUI.skin = PauseSkin;
			// Empty box at slot 0 of the button column, above Credits.
			GUI.Box(new Rect(PauseLeft, PauseTop, PauseButtonWidth, PauseButtonHeight),"");
			
			if (GUI.Button(new Rect(PauseLeft, PauseTop2+PauseTop+PauseButtonHeight, PauseButtonWidth, PauseButtonHeight), "Credits", StyleButton))
			{
				GetComponent<AudioSource>().PlayOneShot(selectsound);
				ShowMenu5 = true;
			}
			
			// Social
			
			if (GUI.Button(new Rect(PauseLeft, PauseTop+(2*PauseTop2)+(2*PauseButtonHeight),
			PauseButtonWidth, PauseButtonHeight),"Social",StyleButton))
			{
				GetComponent<AudioSource>().PlayOneShot(selectsound);
				ShowMenu4 = true;
			}
			
			
			// Main menu	
			if (GUI.Button(new Rect(PauseLeft, PauseTop+(3*PauseTop2)+(3*PauseButtonHeight), PauseButtonWidth, PauseButtonHeight),"Back",StyleButton))
			{
				GetComponent<AudioSource>().PlayOneShot(selectsound);
				// The scene is chosen by the same 800 px width rule as the styles.
				if (Screen.width < 800)
				{ 
					Application.LoadLevel("startmenu_gen3");
				}
				else
				{
				 	Application.LoadLevel("startmenu");
				}
				 // Set after the load request, so the following OnGUI passes draw the waiting
				 // message rather than the buttons.
				 BackVar = true;
            }
			}
		
		}
		
		else
		{
			
			
			GUI.skin = PauseSkin;
			
     		// Group centred horizontally (400 reference units either side of the middle) and
     		// starting a little below mid-height.
     		GUI.BeginGroup (new Rect(Screen.width/2-400*hcalc, Screen.height/2.3f, 800*hcalc, Screen.height));
     		GUI.Box ( new Rect(0,0,800*hcalc,800*vcalc),"A moment please",StyleLoading);
     		GUI.EndGroup ();
					
		}
	}
	
	/// <summary>
	/// Window callback for the sharing screen; each icon button opens an external sharing page, and
	/// the text below shows the saved site data.
	/// </summary>
	public virtual void ShowMenu4Function(int windowID)
	{
		GUI.skin = PauseSkin;
		// Starts one pixel above the top and is one pixel taller, so the backdrop leaves no gap at
		// the top edge; its height scales with sizer.
		GUI.Box(new Rect(0, -1, Screen.width, (Screen.height*sizer)+1), string.Empty, "SocialRect");
		// The four icons are 108 units square, both sides scaled by hcalc so they stay square,
		// placed at x 151.5, 334.5, 517.5 and 700 of the 960-unit layout.
		if (GUI.Button(new Rect(151.5f*hcalc, 200*vcalc, 108*hcalc, 108*hcalc), string.Empty, "social_facebook"))
			Application.OpenURL("http://www.facebook.com/share.php?u=http://gluddle.example");
	    if (GUI.Button(new Rect(334.5f*hcalc, 200*vcalc, 108*hcalc, 108*hcalc), string.Empty, "social_twitter"))
			Application.OpenURL("http://twitter.com/home?status=Play%20this%20game:%20Gluddle%20against%20The%20Supervision%20-%20http://gluddle.example");
		if (GUI.Button(new Rect(517.5f*hcalc, 200*vcalc, 108*hcalc, 108*hcalc), string.Empty, "social_plus"))
			Application.OpenURL("https://m.google.com/app/plus/x/?v=compose&content=Play%20this%20game:%20Gluddle%20against%20The%20Supervision%20-%20http://gluddle.example");
		if (GUI.Button(new Rect(700f*hcalc, 200*vcalc, 108*hcalc, 108*hcalc), string.Empty, "social_more"))
			Application.OpenURL("http://gluddle.example/share");
		// Joins the three saved strings in the order 3, 1, 2; the empty strings add nothing.
		string siteData = string.Empty + siteData3
			+ string.Empty + siteData1
			+ string.Empty + siteData2
			+ string.Empty;
		if (Screen.width < 800)
			siteData = siteData.Replace("\n", " ");
		GUI.Box(new Rect(126*hcalc, 320*vcalc, 708*hcalc, 700*vcalc), siteData, StyleInternetmessage);
		// Same rectangle as the main menu's Back button, so it appears in the same place; clearing
		// ShowMenu4 returns OnGUI to the main buttons.
		if (GUI.Button(new Rect(PauseLeft, PauseTop+(3*PauseTop2)+(3*PauseButtonHeight), PauseButtonWidth, PauseButtonHeight),"Back",StyleButton))
		{
			ShowMenu4 = false;
			GetComponent<AudioSource>().PlayOneShot(selectsound);
		}		
	}
	
	/// <summary>
	/// Window callback for the credits screen: shows CreditText and offers rating, Back and Refresh
	/// buttons.
	/// </summary>
	public virtual void ShowMenu5Function(int windowID)
	{
		GUI.Box( new Rect(0,0,800*hcalc,800*vcalc),CreditText);
		GUI.skin = PauseSkin;
		GUI.Box(new Rect(0, 0, Screen.width, Screen.height*sizer), "", "CreditRect");
		GUI.Box(new Rect(126*hcalc, 180*vcalc, 708*hcalc, 700*vcalc), CreditText, StyleInternetmessage);
		// Placed 220 reference units above the bottom edge, above the Back and Refresh row.
		if (GUI.Button(new Rect(120*hcalc, Screen.height-220*vcalc, 714*hcalc, 90*vcalc),"If you like Gluddle, please rate it...", StyleRatePlease))
		{
			Application.OpenURL("itms://ax.itunes.apple.com/WebObjects/MZStore.woa/wa/viewContentsUserReviews?type=Purple+Software&id=YOUR_APP_ID");
			GetComponent<AudioSource>().PlayOneShot(selectsound);
		}		
		if (GUI.Button(new Rect(126*hcalc, Screen.height-100*vcalc, 330*hcalc, 90*vcalc),"Back", StyleButton))
		{
			ShowMenu5 = false;
			GetComponent<AudioSource>().PlayOneShot(selectsound);
		}
		// Right edge at 835 units, so for 1024 px the button spans about 538.7 to 890.7 px.
		if (GUI.Button(new Rect((835*hcalc)-330*hcalc, Screen.height-100*vcalc, 330*hcalc, 90*vcalc),"Refresh", StyleButton))
		{
			GetComponent<AudioSource>().PlayOneShot(selectsound);
			// Draws a new random sentence, shown from the next GUI pass.
			RefreshText();
		}
	}
	
	/// <summary>
	/// Builds one sentence from a fixed opening plus three random picks, one from each list; an
	/// entry listed twice, such as "Labyrinth", is twice as likely to be drawn.
	/// </summary>
	public virtual void RefreshText()
	{
		CreditText = "";
		CreditText += "Gluddle is a creation by Tomas Verlinden and Pieter Haverkamp ";
		CreditText = CreditText + RandomTextUnlimited(new UnityScript.Lang.Array(new object[] {
		"who try to dent the universe a little. ", "who try to create something beautiful every day. ", "who try to make people laugh. ",
		"who try to surprise you. Boo! ", "who are Bold Tinkerers. ", "who try to save the universe. ", "who sing Trololo every day. ",
		"who try to understand quantum mechanics. ", "who know how to make a bad joke last. ", "who know The Secret of The Gluddle. ",
		"and their espresso machine. ", "who both live in Amsterdam in The Netherlands. ", "who really enjoyed making Gluddle. ",
		"who hope you really enjoyed playing Gluddle. ", "who also created DiceForChange and AnswerGarden. ",
		"who both are not really game designers at all. ", "who enjoy world peace like everybody else! ",
		"who both enjoy rollerskating in the Vondelpark. ", "who also wrote these credits (press refresh!). "
		}));
		CreditText += "Pieter likes ";
		CreditText = CreditText + RandomTextUnlimited(new UnityScript.Lang.Array(new object[] {
		"Charlotte Gainsbourg", "Metric", "Micheline", "The XX", "The Pains of Being Pure at Heart", "Florence and the Machine", "Light Asylum", "Mike Patton",
		"Nina Simone", "Roisin Murphy", "stars", "The Twilight Singers", "David Bowie", "Henri Salvador", "Imogen Heap", "Joan As Police Woman",
		"Elvis Presley", "Hollywood, Mon Amour", "Nouvelle Vague", "Nine Inch Nails", "Grace Jones", "Patrick Wolf", "Dave Grohl", "zeitgeist",
		"Massive Attack", "Zane Lowe radio", "Jaques Brel", "BitterSweet", "Trentemoller", "robots", "mashups", "Radiohead", "Pearl Jam",
		"Johnette Napolitano", "Emily Haines", "Norwegian Wood", "Kafka on the Shore", "Terry Pratchetts Discworld", "The Unbearable Lightness of Being",
		"Pinoccio", "Liefde in Tijden Van Eenzaamheid", "Paul Verhaeghe", "The Solitude of Prime Numbers", "American Gods",
		"The Extraordinary Adventures of Adele Blanc-Sec", "Euclid's Elements", "Story by Robert McKee", "It's Not Easy Being Green and Other Things to Consider",
		"Ignore Everybody", "Journey by Moonlight", "The Principles of Uncertainty", "The Time Traveller's Wife", "Les Regrets", "The Informers",
		"The Libertine", "Tous les Soleils", "the future", "Les Bien-Aimis", "Donnie Darko", "Where the Wild Things Are", "The Diving Bell and the Butterfly",
		"Brilliant Love", "The Solitude of Prime Numbers", "Les Amours Imaginaires", "Labyrinth", "I Am Love", "Hideous Kinky", "Belle de Jour",
		"The Matrix", "Close Encounters of the Third Kind", "Melancholia", "Primer", "Das Parfum", "The Neverending Story", "La Cite des Enfants Perdus",
		"The Persuit of Happyness", "MirrorMask", "La habitation de Fermat", "Into the Wild", "Magnolia", "Memento", "Inception", "Back to the Future Trilogy",
		"Fight Club", "Labyrinth", "The Dark Crystal", "Enter The Void", "South Park", "Wie is de Mol", "Twin Peaks", "The Joy of Painting with Bob Ross",
		"The Storyteller", "The Big Bang Theory", "Secret Diary of a Call Girl", "queensday", "game accessibility", "AnswerGarden.example", "Gluddle",
		"Earwurm.example", "cheese 'n tomato sandwiches", "books by Terry Pratchett", "music", "Tomas' espresso", "Jim Henson", "love", "magic ", "time travel",
		"Annelot", "Gremlins", "The Freggles", "colour", "Barcelona", "New York", "Amsterdam", "London", "Berlin", "furry animals", "cats", "dogs", "design",
		"summer", "spring", "wiskey souer", "spagetti bolognese", "chili con carne", "sushi", "thai food", "weird contraptions", "music", "laughing",
		"Indiana Jones", "The Goonies", "the singularity", "acting in impulse", "audio games", "enjoying life", "rat bikes", "creativity", "colour",
		"design", "happiness", "art", "pumpkin soup with goat cheese", "tomato soup", "Dutch liqorice", "clouds", "futurology", "Antwerp",
		"Dubilo.example", "Paris", "gardens", "Martin Margiela", "Rainer Maria Rilke quotes", "museums", "MOMA", "Simon Birch art", "Williamsburg",
		"unstable balance", "Ellen von Unwerth photography", "Helmut Newton photography", "Antanus Mockus", "Patch Adams", "simplicity", "liquids",
		"balloon constructions", "flying", "complexity", "lateral thinking puzzles", "letting go", "holding on", "paradoxes", " oops moments", "pesto",
		"you", "sweet love", "memories", "fantasies", "to hit the Trololo high note"
		}));
		CreditText += " ";
		CreditText += "and Tomas likes ";
		CreditText = CreditText + RandomTextUnlimited(new UnityScript.Lang.Array(new object[] {
		"dark chocolate", "pane pugliese", "the double bass", "John Scofield", "good espresso", "Marleen", "roller skating", "red wine",
		"FireFox", "gardening", "bread making", "limoncello", "hagelslag", "GigaGluddle", "Amsterdam bloemenmarkt", "Unity", "pianos",
		"green tea", "Italian icecream", "raspberries", "grape plants", "dishwashers", "Amsterdam", "Trololo", "Bill Evans", "Silly Beats",
		"OI", "Venice", "Florence", "Cape Verde", "Tito Paris", "BBQs", "picknicking", "jazz", "pumpkin risotto", "even more green tea",
		"FabFilter", "K-oZ Collective", "DiceForChange", "Stevie Wonder", "his neighbours", "Pieter", "fixing musical instruments",
		"Windows7", "MythBusters", "his parents", "Lindy Hop", "Jimmy Smith", "jazz organ", "Gluddle very much", "you", "making music",
		"Firefox", "Thunderbird", "homemade pesto", "Squeezebox", "Singel in Amsterdam", "Italian wine", "DiceForChange", "tomato",
		"Karma", "oregano", "friendliness", "whisky", "New York", "San Francisco", "black pianos", "peanut butter", "sushi", "elstar apples",
		"pumpkin soup", "risotto", "pasta", "slow food", "Tracktion 3", "arthouse films", "Wikipedia", "living in Amsterdam", "Oscar Peterson",
		"Oi", "OiOiOi", "baked potatoes", "Randy Dutch and Andy Rucker", "Dubilo.example", "otocinclus", "tulips", "analog synthesizers",
		"captivating sound", "quad skates", "3rd rock from the sun", "Wie is de Mol", "Jorismail.example", "candles", "Dam Square",
		"vinyl records", "lindy hop"
		}));
		CreditText += ". ";
		// Also writes the result to the Unity console.
		print(CreditText);
	}
	
	/// <summary>
	/// Returns one uniformly chosen element of the array as a string.
	/// </summary>
	public virtual string RandomTextUnlimited(UnityScript.Lang.Array texts)
	{
		// With int arguments the upper bound is exclusive, so the index runs from 0 to length-1.
		int index = UnityEngine.Random.Range(0, texts.length);
		string text = default(string);
		object value = texts[index];
		// Elements that are not already strings are converted through the Boo runtime before the
		// cast.
		if(!(value is string))
		value = Boo.Lang.Runtime.RuntimeServices.Coerce(value, typeof(string));
		text = (string)value;
		return text;
	}
	
	public virtual string RandomText(string text1, string text2, string text3, string text4, string text5, string text6, string text7, string text8)
	{
		// The int overload excludes 9, so rnd is 1 to 8 and each argument is equally likely; the
		// default case repeats the first.
		int rnd = UnityEngine.Random.Range(1, 9);
		string text = default(string);
		switch (rnd)
		{
		case 1:
		text = text1;
		break;
		
		case 2:
		text = text2;
		break;
		
		case 3:
		text = text3;
		break;
		
		case 4:
		text = text4;
		break;
		
		case 5:
		text = text5;
		break;
		
		case 6:
		text = text6;
		break;
		
		case 7:
		text = text7;
		break;
		
		case 8:
		text = text8;
		break;
		
		default:
		text = text1;
		break;
		}
		return text;
	}
	
	/// <summary>
	/// Only unpauses the global audio listener.
	/// </summary>
	public virtual void StopThis() 
	{
		AudioListener.pause = false;	
	}
	
	public virtual void AutoForward() 
	{
	}
	
	/// <summary>
	/// Makes the screen follow the device between the two landscape orientations; portrait or flat
	/// readings leave it unchanged, and the inequality checks avoid reassigning an orientation that
	/// already matches.
	/// </summary>
	public virtual void FixedUpdate()
	{	        
		if((Input.deviceOrientation == DeviceOrientation.LandscapeRight) && (Screen.orientation != ScreenOrientation.LandscapeRight))
	       	Screen.orientation = ScreenOrientation.LandscapeRight;
	    if((Input.deviceOrientation == DeviceOrientation.LandscapeLeft) && (Screen.orientation != ScreenOrientation.LandscapeLeft))
			Screen.orientation = ScreenOrientation.LandscapeLeft;
	}
	
	/// <summary>
	/// Copies the current screen size into the fields that size the two full-screen windows.
	/// </summary>
	public virtual void Main () 
	{
		ScreenWidth = Screen.width;
		ScreenHeight = Screen.height;
	}
}
