/*
 * Draws the start menu: after a half-second delay, OnGUI shows a logo, a quit button on platforms
 * other than iPhone, and Play, Social and Credits buttons that each play a select sound and load a
 * scene. Awake reads the OldDevice and LiteVersion flags, starts the persistent menu music if none
 * is playing, and derives layout values in proportion to the screen; unlike in the settings
 * screen, these are computed only once. On screens under 800 pixels wide the buttons always take
 * the gen3 scenes, while wider screens choose between gen3 and regular scenes by OldDevice. Start
 * sends the stored counters, the highest level reached and a device identifier in a request URL,
 * and clears the counters when a non-empty reply arrives.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.GameCenter;
using System;
using System.Collections;
using Boo.Lang.Runtime;

[System.Serializable]
public class startmenuscript : MonoBehaviour {
	
	public int GameCenter;
	public int nomRows;
	public int nomCols;
	public int n;
	public int maxAllowedLevel;
	public int i;
	public int j;
	public Texture EmptyTexture;
	public Texture EmptyTexture2;
	public GUISkin PauseSkin;
	public Texture2D Logo;
	public Font Font2;
	public float width;
	public float height;
	
	public Texture LockTexture;
	public Texture NextButtonTexture;
	public Texture PreviousButtonTexture;
	public bool ButtonTouch;
	
	public float ScreenWidth;
	public float ScreenHeight;
	
	public Rect PauseMenuRect;
	
	public bool PauseMenuOn;
	
	public float PauseLeft;
	public float PauseTop;
	public float PauseTop2;
	public float PauseVspacer;
	public float PauseButtonWidth;
	public float PauseButtonHeight;
	public float PauseButtonSize;
	public float scaled2;
	public float scaled3;

	
	public bool PlayBool;
	public bool InstructionsBool;
	public bool MoreBool;

	
	public bool Waiting = true;
	
	// AUDIO INFO
	public AudioClip menumusic;
	public AudioClip selectsound;
	public AudioClip oisound;
	
	public string siteData;
	public int numofgluddlestored;
	public int numofbullstored;
	
	public string StyleLoading;

	public float hcalc;
	public float vcalc;
	public float vcalc2;

	public int OldDevice;
	public int LiteVersion;
	
	public startmenuscript() {
		// ScreenWidth and ScreenHeight are still 0 at construction, so this rect starts with zero
		// size.
		PauseMenuRect = new Rect(0,0,ScreenWidth,ScreenHeight);
	}
	
	public virtual void Awake () {
		
		// OldDevice is written by the settings screen. A missing key reads 0, which takes the
		// regular-scene branches below.
		OldDevice = PlayerPrefs.GetInt ("OldDevice");
		LiteVersion = PlayerPrefs.GetInt ("LiteVersion");
		
		
		print (Application.loadedLevelName);
		if(Screen.width < 800){
			StyleLoading = "loadingsmall";
		}else{
			StyleLoading = "loadingbig";
		}
		PlayBool = false;
		InstructionsBool = false;
		MoreBool = false;
		
		// A MenuMusic object left over from an earlier scene keeps playing, so a second one is
		// started only when none exists.
		GameObject existingMusic = GameObject.Find("MenuMusic");
		if (existingMusic){
		}else{
			PlayClip (menumusic);
		}
			
			
		int newScreenWidth = Screen.width;
		int newScreenHeight = Screen.height;
		
		
			
		// These use the same screen proportions as the settings screen. Here they are computed
		// only once, in Awake, and no method in this class recomputes them.
		PauseLeft = 0.25f* newScreenWidth;
		PauseTop = 0.203125f * newScreenHeight;
		PauseTop2 = 0.05f * newScreenHeight;
		PauseButtonWidth = 0.5f * newScreenWidth;
		PauseButtonHeight = 0.15f*newScreenHeight;
		PauseButtonSize = 0.104166666f * newScreenWidth;
		scaled2 = 0.003125f * newScreenHeight;
		scaled3 = 0.0046875f * newScreenHeight;
	
	
		numofgluddlestored = PlayerPrefs.GetInt ("numofgluddlestored");
		numofbullstored = PlayerPrefs.GetInt ("numofbullstored");
		
		// Both equal 1 at 960x640: hcalc is width/960 and vcalc is height/640.
		hcalc = 0.001041666666667f * Screen.width;
		vcalc = 0.0015625f * Screen.height;
	
	
		// this variable lets you scale the box while keeping the aspect ratio
    	// 1. get the screen aspect ratio
    	float sWidth = Screen.width + 0;
    	float sHeight = Screen.height + 0;
    	float screenAspectRatio = sWidth/sHeight;
    	// 2. set your ideal aspect ratio
    	float idealAspectRatio = 1.5f;
    	// 3. calculate the scale adjustment factor
    	float scaleSelectValue = screenAspectRatio/idealAspectRatio;
		
		// On a 1280x720 screen this is about 1.185 × 1.125 ≈ 1.33, so the logo's top margin grows
		// on screens wider than 3:2.
		vcalc2 = scaleSelectValue * vcalc;
	
	}
	
	public virtual void Start ()
	{
		// A missing key reads 0, so sign-in runs by default.
		GameCenter = PlayerPrefs.GetInt ("DisableGameCenter");
		print ("GameCENTER = "+GameCenter);
		
		if (GameCenter == 0){
			Social.localUser.Authenticate (ProcessAuthentication);
			GameCenterPlatform.ShowDefaultAchievementCompletionBanner(true);
		}
		
		audio.volume = 0.33f;
		audio.PlayOneShot(oisound);
		
		// Awake has already loaded the counters that this request includes.
		StartCoroutine(GetSiteData());
		
		nomRows = 6;
		nomCols = 4;
		n = 1;
		maxAllowedLevel = 21;
		i = 0;
		j = 0;
		// These settings are global and survive scene loads, so a paused or frozen earlier scene
		// is undone here.
		AudioListener.pause = false;
		AudioListener.volume = 1;
		Time.timeScale = 1;
		
		// Nothing is drawn until this timer clears Waiting.
		Invoke ("Resetwaiting", 0.5f);

	}
	
	public virtual void Resetwaiting(){
		Waiting = false;	
	}
	
	
	public virtual void PlayClip (AudioClip sound) {
		// The name MenuMusic is what Awake searches for in later scenes to avoid starting a second
		// player.
		GameObject musicObject = new GameObject("MenuMusic");
		AudioSource musicSource = musicObject.AddComponent<AudioSource>();
		musicSource.clip = sound;
		musicSource.priority = 1;
		musicSource.volume = 0.33f;
		musicSource.Play();
		musicSource.loop = true;
		DontDestroyOnLoad(musicObject);
	}

	public virtual void OnGUI() {
		if (!Waiting){
			GUI.skin = PauseSkin;
			// The quit button is shown everywhere except on iPhone.
			if (Application.platform != RuntimePlatform.IPhonePlayer){
				if ( GUI.Button (new Rect (0, 0, PauseButtonSize, PauseButtonSize), string.Empty, "QuitButton")){ 
					Application.Quit(); 
				}
			}
			// Height over width: 1280x720 gives 0.5625, which lies between 0 and 0.6, so the logo
			// is drawn at 80 % size; 960x640 gives 0.667 and draws it at full size.
			float aspectRatio = Screen.height*1.0f / Screen.width;
			

			
			if(!(aspectRatio >=0.6f || aspectRatio<= 0)){
				// The logo is centred on ScreenWidth, which only Main sets, rather than on
				// Screen.width. At hcalc 1 it measures 387x189.
				GUI.DrawTexture (new Rect (ScreenWidth/2-193*hcalc*.8f, 38*vcalc2*.8f, 387*hcalc*.8f, 189*hcalc*.8f), Logo, ScaleMode.StretchToFill, true, 1);
			}else{
				GUI.DrawTexture (new Rect (ScreenWidth/2-193*hcalc, 38*vcalc2, 387*hcalc, 189*hcalc), Logo, ScaleMode.StretchToFill, true, 1);
			}
			
			GUI.Box(new Rect(PauseLeft,PauseTop,PauseButtonWidth,PauseButtonHeight), string.Empty);
			if (PlayBool==true || InstructionsBool==true || MoreBool==true){
				
				if (PlayBool==true){
						//This is to keep buttons from moving around, now apparently buttons are drawn based on their internal size
						GUI.skin = PauseSkin; // initialise GUI for group
						// Start new group
						GUI.BeginGroup (new Rect (Screen.width/2 - 400*hcalc, Screen.height/2.1f, 800*hcalc, Screen.height ) );
			    		
			    		// End the group we started above.
						// This is very important to remember!
						GUI.EndGroup ();
		
					}else if (InstructionsBool==true){
						GUI.skin = PauseSkin; // initialise GUI for group
						// Start new group
						GUI.BeginGroup (new Rect (Screen.width/2 - 400*hcalc, Screen.height/2.1f, 800*hcalc, Screen.height ) );
						
						// End the group we started above.
						// This is very important to remember!
						GUI.EndGroup ();
					}else if (MoreBool==true){
					
					}
			}else{

				// On narrow screens every button goes to a gen3 scene regardless of OldDevice.
				if (Screen.width<800){
					if (GUI.Button (new Rect (PauseLeft, PauseTop2+PauseTop+PauseButtonHeight, PauseButtonWidth, PauseButtonHeight), "Play", "CustomButton")){ //Play
						PlayBool=true;
						audio.PlayOneShot(selectsound);
						// Play stores GotoLevel first, then loads the transfer scene.
						PlayerPrefs.SetString("GotoLevel", "levelselect_final_gen3");
						Application.LoadLevel ("transfer_olddevice");
					}
					
					if (GUI.Button (new Rect (PauseLeft, PauseTop+2*PauseTop2+2*PauseButtonHeight, PauseButtonWidth, PauseButtonHeight), "Social", "CustomButton")){
						audio.PlayOneShot(selectsound);
						Time.timeScale=1;
						InstructionsBool=true;
						AudioListener.pause = false;
						Application.LoadLevel ("moremenu_social_gen3");
					}		
						
						
					if (GUI.Button (new Rect (PauseLeft, PauseTop+3*PauseTop2+3*PauseButtonHeight, PauseButtonWidth, PauseButtonHeight), "Credits", "CustomButton")){
						audio.PlayOneShot(selectsound);
						MoreBool=true;
						Time.timeScale=1;
						Application.LoadLevel ("moremenu_credits_gen3");
					}
				}else{
					// Setting the font on GUI.skin changes the assigned skin for every control
					// drawn with it.
					if (Screen.width >1500){
						GUI.skin.font = Font2; 
					}
					
					if (GUI.Button (new Rect (PauseLeft, PauseTop+PauseTop2+PauseButtonHeight, PauseButtonWidth, PauseButtonHeight), "Play")){ //Play
						PlayBool=true;
						audio.PlayOneShot(selectsound);
						// Old devices go through the transfer scene; others load the level select
						// directly.
						if (OldDevice == 1){
							PlayerPrefs.SetString("GotoLevel", "levelselect_final_gen3");
							Application.LoadLevel ("transfer_olddevice");
						}else{
							Application.LoadLevel ("levelselect_final");
						}
					}
					
					if (GUI.Button (new Rect (PauseLeft, PauseTop+2*PauseTop2+2*PauseButtonHeight, PauseButtonWidth, PauseButtonHeight), "Social")){
						InstructionsBool=true;
						audio.PlayOneShot(selectsound);
						Time.timeScale=1;
						AudioListener.pause = false;
						if (OldDevice == 1){
							Application.LoadLevel ("moremenu_social_gen3");
						}else{
							Application.LoadLevel ("moremenu_social");
						}
						
					}		
						
						
					if (GUI.Button (new Rect (PauseLeft, PauseTop+3*PauseTop2+3*PauseButtonHeight, PauseButtonWidth, PauseButtonHeight), "Credits")){
						MoreBool=true;
						audio.PlayOneShot(selectsound);
						Time.timeScale=1;
						if (OldDevice == 1){
							Application.LoadLevel ("moremenu_credits_gen3");
						}else{
							Application.LoadLevel ("moremenu_credits");
						}
					}
				}
			}
		}					
	}

	public virtual void StopThis () {
		AudioListener.pause = false;
	}
	
	public virtual void AutoForward(){
	}
	
	/// <summary>
	/// On iPhone the fixed text IOS is sent instead of deviceUniqueIdentifier. A missing MaxLevel
	/// reads as 0.
	/// </summary>
	public virtual IEnumerator GetSiteData() {
		string Device;
		
		if (Application.platform != RuntimePlatform.IPhonePlayer){
			Device = SystemInfo.deviceUniqueIdentifier;
		}else{
			Device = "IOS";
		}
		
		int MaxLevel = PlayerPrefs.GetInt("MaxLevel");
		
		string urly;
		
		// Unlike the settings screen, this always appends both counts, even when they are 0.
		if (LiteVersion == 1){
			urly = "http://messages.example/gamedata/internetmessage2.php?d=97786763gn"+numofgluddlestored+"xb44bn"+numofbullstored+"&maxlevel="+MaxLevel+"&dev=69-87-CH"+Device+"CH-87-CH";
		}else{
			urly = "http://messages.example/gamedata/internetmessage.php?d=97786763gn"+numofgluddlestored+"xb44bn"+numofbullstored+"&maxlevel="+MaxLevel+"&dev=69-87-CH"+Device+"CH-87-CH";
		}

		WWW www = new WWW(urly);
		
		
		
		yield return www;
		
		siteData = www.text;
		
		// A non-empty reply resets both counters and stores the reply text; an empty one leaves
		// them for the next launch.
		if(siteData != null && siteData != String.Empty)
		{
			PlayerPrefs.SetInt("numofgluddlestored",0);
			PlayerPrefs.SetInt("numofbullstored",0);
			PlayerPrefs.SetString("siteData",siteData);
		}
	}

	/// <summary>
	/// The Authenticate callback from Start; it only logs the result.
	/// </summary>
	public virtual void ProcessAuthentication (bool success) {
 	 if (success)
         Debug.Log ("Authenticated, checking achievements");
     else
         Debug.Log ("Failed to authenticate");
     }	
    
    /// <summary>
    /// Logs the achievement count, treating an empty array as an error.
    /// </summary>
    public virtual void ProcessLoadedAchievements (IAchievement[] achievements) {
     if (achievements.Length == 0)
         Debug.Log ("Error: no achievements found");
     else
         Debug.Log ("Got " + achievements.Length + " achievements");
    }
    
    /// <summary>
    /// The logo position in OnGUI depends on this having set ScreenWidth.
    /// </summary>
    public virtual void Main(){
    	ScreenWidth = Screen.width;
		ScreenHeight = Screen.height;
    }
}
