/*
 * Draws a message screen whose text and buttons depend on the LiteVersion flag and the platform: a
 * store link, Android purchase, restore and ad options, or a completion message with a share
 * button. Awake reads flags and counters from PlayerPrefs and works out scale factors and GUI
 * style names from the screen size. OnGUI then places every control by multiplying positions laid
 * out for a 960x640 screen by those factors. Start makes sure one persistent looping music object
 * exists, builds a random credit string, and starts a coroutine that sends stored counters in a
 * web request and caches up to five pipe-separated replies in PlayerPrefs.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class askformorelevels2  : MonoBehaviour 
{

	public int nomRows;									//amount of rows in the list
	public int nomCols;									//amount of columns in the list
	public int n;									//amount of levels
	public int maxAllowedLevel;								//amount of levels
	
	public int i;													//used in calculation
	public int j;													//used in calculation
	public Texture EmptyTexture;
	public Texture EmptyTexture2;

	public GUISkin PauseSkin;
	public GUISkin PauseSkin2;

	public bool BackVar = false;
	
	/// <summary>
	/// Scale factors for a 960x640 layout, filled in Awake; OnGUI multiplies its reference pixel
	/// positions by them.
	/// </summary>
	public float hcalc;
	public float vcalc;
	public float vcalc2;

	public int OldDevice;
	public int LiteVersion;


	public float width;
	public float height;

	public Texture LockTexture;
	public Texture NextButtonTexture;
	public Texture PreviousButtonTexture;
	public bool ButtonTouch = false;

	public float ScreenWidth;
	public float ScreenHeight;
	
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

	public bool ShowMenu4;
	public bool ShowMenu5;

	public string StyleTitle;
	public string StyleNum;
	public string StyleNum2;
	public string StyleButton;
	public string StyleLoading;
	public string StyleInternetmessage;
	public string StyleRatePlease;

	
	/// <summary>
	/// Holds the raw reply from GetSiteData, then is replaced by one randomly chosen cached
	/// message.
	/// </summary>
	public string siteData;
	
	/// <summary>
	/// Counters read from PlayerPrefs in Awake; GetSiteData puts the gluddle and oi counts into its
	/// request URL and zeroes them in PlayerPrefs after a non-empty reply.
	/// </summary>
	public int numofgluddlestored;
	public int numofbullstored;
	public int numofoistored;
	
	public float DeviceRatio;
	public float offset;
	public float PicRatio;
	public float sizer;
	
	public string CreditText; 											//store the credits text so the randomly generated text on the background doesn't change while this is the creditsscreen
	
	/// <summary>
	/// Set when the back button is clicked, so OnGUI draws nothing more while the next scene loads,
	/// which also stops a second click from starting another load.
	/// </summary>
	public bool HideMenu = false;

	public AudioClip[] BounceSounds;

	/// <summary>
	/// Runs before Awake, when ScreenWidth and ScreenHeight still hold their default 0, so the rect
	/// starts as 0x0; Main is what copies the real screen size into those fields.
	/// </summary>
	public askformorelevels2()
	{
		PauseMenuRect = new Rect(0,0,ScreenWidth,ScreenHeight);
	}

	public void Awake () {
		OldDevice = PlayerPrefs.GetInt("OldDevice");
		LiteVersion = PlayerPrefs.GetInt("LiteVersion");

		BackVar = false;
		// Adding 0f forces float division: on 960x640 the ratio is 1.5, where integer division
		// would give 1.
		DeviceRatio = (Screen.width+0f)/(Screen.height+0f);
		PicRatio = 1.3333334f;
		
		// offset comes to minus width/24: on a 960-wide screen left is 640, right is 720 and
		// offset is -40.
		float left = ((Screen.width+0f) * 0.6666666666666f);
		float right =  ((Screen.width+0f) * 0.75f);
		offset = (left - right)/2;
		
		//this screen captures 133,3% of vertical area = 1 - (DeviceRatio/PicRatio), so we should scale down the pic by the same proportion, so DeviceRatio/PicRatio!
		
		sizer = DeviceRatio/PicRatio;   //so its less stretched on devices with a wider aspect ratio than the pic's
		
		
		// hcalc is width/960 and vcalc is height/640, so both are 1 on a 960x640 screen and 0.5 on
		// 480x320; vcalc2 also applies sizer, which is 1.5/1.3333 = 1.125 on that 960x640 screen.
		hcalc = 0.0010416666666f * Screen.width;
		vcalc = 0.0015625f * Screen.height;
		vcalc2 = sizer * vcalc;
		
		int hpixels = Screen.width;
		int vpixels = Screen.height;
		
		 // Layout in screen fractions: on 960x640 PauseLeft is 240, PauseTop 130 and
		 // PauseButtonSize 100 pixels, the last being the side of the square back button in OnGUI.
		 PauseLeft = 0.25f * hpixels;
		 PauseTop = 0.203125f * vpixels;
		 PauseTop2 = 0.05f * vpixels;
		
		 PauseButtonWidth = 0.5f * hpixels;
		 PauseButtonHeight = 0.15f * vpixels;
		 PauseButtonSize = 0.104166664f * hpixels;
		 
		 scaled2 = 0.003125f * vpixels; //use in GenericGluddleMenu to audit current screen scaling
		 scaled3 = 0.0046875f * vpixels; //use in Rect Screenrect to calculate screen scaling, 1:2, not standard size
		
		numofgluddlestored = PlayerPrefs.GetInt("numofgluddlestored");
		numofbullstored =  PlayerPrefs.GetInt("numofbullstored");
		numofoistored = PlayerPrefs.GetInt("numofoistored");
		
			
		
		// Picks GUISkin style names by width: under 800 gets the small set, over 1500 on a device
		// not flagged OldDevice gets the second big set, and everything else, such as 1024 wide or
		// any OldDevice, gets the default big set.
		if(Screen.width < 800)
		{
			StyleTitle = "titlesmall";
			StyleNum = "numberssmall";
			StyleNum2 = "numberssmallgrey";
			
			StyleButton = "CustomButton";
			StyleLoading = "loadingsmall";
			StyleInternetmessage = "internetmessagefontsmall";
			StyleRatePlease = "emptybuttonsmall";
		}
		else if(Screen.width > 1500 && OldDevice != 1)	//ipad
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
		
		// Called in Awake, so it has run before any OnGUI click can reach PurchaseItem or
		// RestoreTransactions.
		AndroidPurchases.Load();
		
	}
	
	public void Start()
	{
	
		// Undoes any audio pause or time freeze left from a previous scene, since both settings
		// are global and persist across LoadLevel.
		AudioListener.pause = false; //menumusic is playing 100% of the time
		AudioListener.volume = 1.0f; //menumusic is playing 100% of the time
		
		Time.timeScale = 1.0f;
		
		// PlayClip names its object MenuMusic and keeps it across scene loads, so finding one
		// means music from an earlier scene is still looping and a second copy would overlap it.
		GameObject existingMusic = GameObject.Find("MenuMusic");
		if (existingMusic)
		{
		print ("music already playing!");
		} 
		else
		{
			PlayClip(menumusic);
		}
	
	RefreshText();
	
	// Sets this object's own AudioSource, which plays the selectsound one-shots in OnGUI.
	audio.volume=0.33f;
		
		nomRows = 6;
		nomCols = 4;
		
		n = 1;
		maxAllowedLevel=21;
		i = 0;																				//used in calculation
		j =0;
		
		ShowMenu5 = true;
		
		// Runs alongside the scene; siteData stays unset until the request completes.
		StartCoroutine(GetSiteData());
	}
	
	/// <summary>
	/// The object's name is what Start looks up; loop is set after Play but still takes effect, and
	/// priority 1 sits near the top of Unity's 0 to 256 range, where lower is more important.
	/// </summary>
	public void PlayClip(AudioClip sound) {
        GameObject musicObject= new GameObject("MenuMusic");
        AudioSource source = musicObject.AddComponent<AudioSource>();
        source.clip = sound;
        source.priority = 1;
        source.volume=0.33f;
        source.Play();
        source.loop = true;
        DontDestroyOnLoad(musicObject);
    }
	
	
	/// <summary>
	/// Immediate-mode GUI that can run several times per frame; GUI.Button returns true only on the
	/// event that completes a click, so each button's block runs once per click.
	/// </summary>
	public void OnGUI(){
	
		GUI.skin = PauseSkin;
		
		if(HideMenu == false)
		{
			if(GUI.Button (new Rect (0,0,PauseButtonSize,PauseButtonSize), "", "BackButton")) 
			{
				audio.PlayOneShot(selectsound);
				HideMenu = true;
				
				// Old devices go through an intermediate scene, with the real target scene name
				// stored under GotoLevel in PlayerPrefs before the load.
				if(OldDevice == 1)
				{
					PlayerPrefs.SetString("GotoLevel","moremenu_credits_gen3");
					
					Application.LoadLevel("transfer_olddevice");
				}
				else
				{
					Application.LoadLevel("moremenu_credits");
				}
				
				
			}
			
			// Backdrop height is scaled by sizer, so on a 1.5 ratio screen it reaches 1.125 times
			// the screen height.
			GUI.Box(new Rect(0,0,Screen.width,Screen.height*sizer),"","CreditRect");
			
			// Three variants: the lite build off Android shows a store link, the lite build on
			// Android offers buy, restore and an ad-supported option, and any other case shows the
			// completion message with a share button.
			if(LiteVersion == 1 && Application.platform != RuntimePlatform.Android)
			{
				// x = width/2 - 200*hcalc with a width of 400*hcalc centers the box: on a 960-wide
				// screen it spans 280 to 680.
				GUI.Box(new Rect(Screen.width/2 - 200*hcalc,180*vcalc,400*hcalc,700*vcalc),"Do you like Gluddle? \n \nEnjoy 116 levels in the \n full version for only $0.99! \n \n Thanks so much!",StyleInternetmessage);
	  			
	  			if(GUI.Button (new Rect (120*hcalc,Screen.height - 100*vcalc,714*hcalc,90*vcalc), "Go to Gluddle in the Appstore!", StyleRatePlease)) 
	  			{
	    			Application.OpenURL("http://itunes.apple.com/app/gluddle/idYOUR_APP_ID?mt=8");
	    			audio.PlayOneShot(selectsound);
	  			}
  			}
  			else if(LiteVersion == 1 && Application.platform == RuntimePlatform.Android)
			{
				GUI.Box(new Rect(Screen.width/2 - 200*hcalc,80*vcalc,400*hcalc,700*vcalc),"Do you like Gluddle? \n \nPay once and play all 116 levels in the full version or play with ads. \n Thanks so much!",StyleInternetmessage);
				
	  			if(GUI.Button (new Rect (110*hcalc,Screen.height - 200*vcalc,720*hcalc,90*vcalc), "Buy Full Version!", StyleRatePlease)) 
	  			{
	  				// Starts a purchase for the product id levelupg; nothing here checks the
	  				// result.
	  				AndroidPurchases.PurchaseItem("levelupg");
	    			audio.PlayOneShot(selectsound);
	  			}
	  			
	  			// Restore and Play with ads sit side by side, each 350 reference pixels wide,
	  			// spanning 120 to 470 and 470 to 820.
	  			if(GUI.Button (new Rect (120*hcalc,Screen.height - 100*vcalc,350*hcalc,90*vcalc), "Restore", StyleRatePlease)) 
	  			{
	    			AndroidPurchases.RestoreTransactions();
	  			}
	  			
	  			if(GUI.Button (new Rect (470*hcalc,Screen.height - 100*vcalc,350*hcalc,90*vcalc), "Play with ads", StyleRatePlease)) 
	  			{
	    			Application.OpenURL("http://play.google.com/store/apps/details?id=YOUR_PACKAGE_ID");
	  			}
  			}
  			else 
  			{
  				GUI.Box(new Rect(Screen.width/2 - 200*hcalc,180*vcalc,400*hcalc,700*vcalc),"Congratulations! \n \n You've defeated \n The Supervision... \n \n ...for now!",StyleInternetmessage);
	  			
	  			if(GUI.Button (new Rect (120*hcalc,Screen.height - 100*vcalc,714*hcalc,90*vcalc), "Tweet and request more levels!", StyleRatePlease)) 
	  			{
	    			Application.OpenURL("https://twitter.com/intent/tweet?text=Oi!+I+just+completed+all+levels+in+Gluddle+-+it%27s+awesome!+%40brightmakers%3a+please+make+more+levels!+http%3a%2f%2fgluddle.example");
	    			audio.PlayOneShot(selectsound);
	  			}
  			}
		}
	}
	
	/// <summary>
	/// Builds CreditText from fixed sentence parts plus random picks, so each call can give a
	/// different text; the middle part depends on whether this object is named questionmark.
	/// </summary>
	public void RefreshText(){ 
	
	//Stories begin
	
	CreditText = "";
	CreditText +="Gluddle is a creation by Sam Jansen and Tom Berg ";
	
	CreditText += RandomTextUnlimited(new UnityScript.Lang.Array(new object[] {"who try to dent the universe a little. ","who try to create something beautiful every day. ","who try to make people laugh. ","who try to surprise you. Boo! ","who like to hear more of themselves. ","who are Bright Makers. ","who try to save the universe. ","who sing Trololo every day. ", "who try to understand quantum mechanics. ","who know how to make a bad joke last. ", "who know The Secret of The Gluddle. ","and their espresso machine. ","who both live in Amsterdam in The Netherlands. ","who really enjoyed making Gluddle. ","who hope you really enjoyed playing Gluddle. ","who also created DiceForChange and AnswerGarden. ","who both are not really game designers at all. ","who enjoy world peace like everybody else! ","who both enjoy rollerskating in the Vondelpark. ","who also wrote these credits (press refresh!). " } ) ) ;
	
	  if ( gameObject.name == "questionmark"){
	  	CreditText +="Please note that we are not websites that we link to! ";
	  	CreditText += "For better times, check out ";
	    CreditText += RandomText("DiceForChange: http://www.dice.example ","Google: http://www.google.com","Wikipedia: http://en.wikipedia.org","bit.ly: http://bit.ly/hUv5FG","http://www.gluddle.example","http://artist.example/work/videos.php","http://www.gluddle.example/blog","http://www.dice.example");
	   CreditText +=". ";
	   	  }
	   	  else{
		  	CreditText +="Tom likes "; 
  					
  					CreditText +=RandomTextUnlimited(new UnityScript.Lang.Array(new object[] {"Charlotte Gainsbourg","Metric","Micheline","The XX","The Pains of Being Pure at Heart","Florence and the Machine","Light Asylum","Mike Patton","Nina Simone", "Roisin Murphy","stars","The Twilight Singers","David Bowie","Henri Salvador","Imogen Heap","Joan As Police Woman","Elvis Presley","Hollywood, Mon Amour","Nouvelle Vague","Nine Inch Nails","Grace Jones", "Patrick Wolf","Dave Grohl","zeitgeist","Massive Attack","Zane Lowe radio","Jaques Brel","BitterSweet","Trentemoller","robots","mashups","Radiohead","Pearl Jam", "Johnette Napolitano","Emily Haines","Norwegian Wood","Kafka on the Shore","Terry Pratchetts Discworld","The Unbearable Lightness of Being","Pinoccio","Liefde in Tijden Van Eenzaamheid","Paul Verhaeghe","The Solitude of Prime Numbers","American Gods","The Extraordinary Adventures of Adele Blanc-Sec", "Euclid's Elements", "Story by Robert McKee", "It's Not Easy Being Green and Other Things to Consider", "Ignore Everybody", "Journey by Moonlight", "The Principles of Uncertainty", "The Time Traveller's Wife","Les Regrets","The Informers", "The Libertine", "Tous les Soleils", "the future", "Les Bien-Aimis", "Donnie Darko", "Where the Wild Things Are", "The Diving Bell and the Butterfly", "Brilliant Love", "The Solitude of Prime Numbers", "Les Amours Imaginaires", "Labyrinth", "I Am Love", "Hideous Kinky", "Belle de Jour", "The Matrix", "Close Encounters of the Third Kind", "Melancholia", "Primer", "Das Parfum", "The Neverending Story","La Cite des Enfants Perdus","The Persuit of Happyness","MirrorMask","La habitation de Fermat","Into the Wild","Magnolia","Memento","Inception","Back to the Future Trilogy", "Fight Club","Labyrinth","The Dark Crystal", "Enter The Void", "South Park", "Wie is de Mol", "Twin Peaks", "The Joy of Painting with Bob Ross", "The Storyteller", "The Big Bang Theory", "Secret Diary of a Call Girl", "queensday", "game accessibility", "answers.example","Gluddle","earworm.example","cheese 'n tomato sandwiches","books by Terry Pratchett","music","Sams espresso","Jim Henson","love","magic ","time travel","Juliette","Gremlins","The Freggles","colour","Barcelona","New York","Amsterdam","London","Berlin","furry animals","cats","dogs","design", "summer","spring","wiskey souer","spagetti bolognese", "chili con carne","sushi","thai food","weird contraptions","music","laughing","Indiana Jones","The Goonies","the singularity","acting in impulse","audio games","enjoying life","rat bikes","creativity", "colour","design","happiness","art", "pumpkin soup with goat cheese", "tomato soup","Dutch liqorice","clouds","futurology","Antwerp","pictures.example","Paris","gardens","Martin Margiela","Rainer Maria Rilke quotes","museums","MOMA","Simon Birch art","Williamsburg","unstable balance","Ellen von Unwerth photography","Helmut Newton photography", "Antanus Mockus","Patch Adams","simplicity","liquids", "balloon constructions","flying","complexity","lateral thinking puzzles","letting go","holding on","paradoxes"," oops moments","pesto","you","sweet love","memories","fantasies"}));
  		CreditText +=" ";
  		CreditText +="and Sam likes ";
  			
  			CreditText +=RandomTextUnlimited(new UnityScript.Lang.Array(new object[] {"dark chocolate","pane pugliese","the double bass","John Scofield","good espresso","Barbara","roller skating","red wine","FireFox","gardening","bread making","limoncello","hagelslag","GigaGluddle","Amsterdam bloemenmarkt","Unity","pianos","green tea","Italian icecream","raspberries","grape plants","dishwashers","Amsterdam","Trololo","Bill Evans","Silly Beats","OI","Venice","Florence","Cape Verde","Tito Paris","BBQs","picknicking","jazz","pumpkin risotto","even more green tea","FabFilter","K-oZ Collective", "DiceForChange","Stevie Wonder","his neighbours","Tom","fixing musical instruments","Windows7","MythBusters","his parents","Lindy Hop","Jimmy Smith","jazz organ","Gluddle very much","you","making music","Firefox","Thunderbird","homemade pesto","Squeezebox", "Singel in Amsterdam","Italian wine","DiceForChange","tomato","Karma","oregano","friendliness","whisky","New York","San Francisco","black pianos","peanut butter","sushi","elstar apples","pumpkin soup","risotto","pasta","slow food","Tracktion 3","arthouse films","Wikipedia","living in Amsterdam", "Oscar Peterson","Oi","OiOiOi","someone.example","baked potatoes","Randy Dutch and Andy Rucker","pictures.example","otocinclus","tulips","analog synthesizers","captivating sound","quad skates","3rd rock from the sun","Wie is de Mol","candles","Dam Square","vinyl records","lindy hop"}));
  			
  			CreditText +=". ";
  			
  			}
  			
  			print(CreditText);
	//Story Ends
	
	}
	
	/// <summary>
	/// The int overload of Random.Range excludes the upper bound, so pick runs from 0 to length-1;
	/// entries that are not strings are turned into text with ToString.
	/// </summary>
	public string RandomTextUnlimited(UnityScript.Lang.Array texts)
	{
		int pick = Random.Range(0,texts.length);
		
		string pickedText = null;
			      
		object picked = texts[pick] ;
		     
		if(picked  is string)
		{
		 pickedText = (string)picked  ;
		}
		else
		{
		  pickedText = picked  .ToString() ;
		}
		
		return pickedText;
	}
	
	
	/// <summary>
	/// The int overload of Random.Range excludes 9, so pick is 1 to 8 and each argument has an
	/// equal chance; the default case keeps returnValue definitely assigned for the compiler.
	/// </summary>
	public string RandomText(string text1, string text2, string text3, string text4, string text5, string text6, string text7, string text8){
			int pick = Random.Range(1, 9);
			
			string returnValue;
			switch (pick){
				case 1:
					returnValue = text1;
					break;
				case 2:
					returnValue = text2;
					break;
				case 3:
					returnValue = text3;
					break;
				case 4:
					returnValue = text4;
					break;
				case 5:
					returnValue = text5;
					break;
				case 6:
					returnValue = text6;
					break;
				case 7:
					returnValue = text7;
					break;
				case 8:
					returnValue = text8;
					break;
				
				default:
					returnValue = text1;
					break;				
			}
			return returnValue;
	}
	
	//if internetmessage.php is available, we will get a reply from it. 
	
	public IEnumerator GetSiteData() {
	
	// With no stored gluddle count the bare URL is requested; otherwise both counters are placed
	// inside the d query value between fixed text pieces.
	string url;
	if(numofgluddlestored == 0)
	{
	url = "http://gluddle.example/gamedata/internetmessage.php";
	}
	else
	{
	url = "http://gluddle.example/gamedata/internetmessage.php?d=97786763gn"+numofgluddlestored+"xb44bn"+numofoistored+"tyr5";
	}
	
	WWW www = new WWW(url);
	
	// Suspends the coroutine until the download finishes or fails.
	yield return www;
	
	siteData =  www.text; 
	
	// An empty reply, as from a failed request, skips storage and leaves the counters in
	// PlayerPrefs for the next attempt.
	if(siteData != string.Empty)
	{
	// Only PlayerPrefs is zeroed; the fields read in Awake keep their old values for the rest of
	// this scene.
	PlayerPrefs.SetInt("numofgluddlestored",0);
	PlayerPrefs.SetInt("numofoistored",0);
	// "|"[0] is the char '|'. For the reply a|b||d, siteData0 is a, siteData1 is b, siteData2 is
	// skipped and keeps any earlier value, and siteData3 is d; pieces past the fifth are ignored.
	string[] siteDataArray  =  siteData.Split("|"[0]);
	 
	for (int index  =  0;index < 5 && index < siteDataArray.Length;index++){
	 
	 	if(siteDataArray[index] != null && siteDataArray[index] != string.Empty)
	 	{
	 		PlayerPrefs.SetString("siteData"+index+"",siteDataArray[index]);
			print("siteData= "+siteDataArray[index] + " "+ index );
	 	}
	 	
	 	}
	 }
	 
	 // Picks slot 0 to 4 whether or not the download worked; a slot never written returns the
	 // PlayerPrefs default of an empty string, so siteData can end up empty.
	 int messageIndex = Random.Range(0,5);
	 
	 siteData = PlayerPrefs.GetString("siteData"+messageIndex+""); 

			print("end getting sitedata, sitedata: "+siteData);
	 }
	
	/// <summary>
	/// Clears only the global audio pause.
	/// </summary>
	public void StopThis (){
	
		AudioListener.pause = false;
	}
	
	public void AutoForward ()
	{
	}
	
	/// <summary>
	/// Lets the screen follow the device between the two landscape sides; other device orientations
	/// such as portrait or face up change nothing, and the checks avoid reassigning an orientation
	/// already in effect.
	/// </summary>
	public void FixedUpdate ()
	{
		if(Input.deviceOrientation == DeviceOrientation.LandscapeLeft && Screen.orientation != ScreenOrientation.LandscapeLeft)
			Screen.orientation = ScreenOrientation.LandscapeLeft;
			
		if(Input.deviceOrientation == DeviceOrientation.LandscapeRight && Screen.orientation != ScreenOrientation.LandscapeRight)
			Screen.orientation = ScreenOrientation.LandscapeRight;
	}
	
	
		//a function to play sounds
	public void PlayBounceSound(AudioClip sound, float randomPitch, float randomVolume) {
		// Each call makes its own temporary object, so overlapping sounds do not cut each other
		// off; it is destroyed 0.2 s after the clip ends, at 1.7 s for a 1.5 s clip.
		GameObject soundObject= new GameObject("Oi! (Sound)");
        AudioSource source = soundObject.AddComponent<AudioSource>();
        source.clip = sound;
        source.pitch = randomPitch;
        source.volume = randomVolume;
        // Assigning a tag missing from the project's tag list throws, so gluddlesound must be
        // defined there.
        soundObject.tag = "gluddlesound";
        // Priority 20 ranks below the music's 1, so Unity drops these first when voices run short.
        source.priority = 20;
        
        source.Play();
        Destroy(soundObject, sound.length+0.2f);
		}
		
		
		/// <summary>
		/// Copies the current screen size into ScreenWidth and ScreenHeight; PauseMenuRect is not
		/// updated here.
		/// </summary>
		public void Main () {
			
			ScreenWidth = Screen.width;
			ScreenHeight = Screen.height;
		}
}
