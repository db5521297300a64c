/*
 * Runs a first-launch settings screen that picks a graphics quality level and flags slow devices,
 * then lets the player adjust the level before moving on. On the first run, Awake chooses a
 * quality level from the screen width and flags low-memory devices, storing both in PlayerPrefs;
 * on every run it reapplies the stored level. Awake also computes layout values in proportion to
 * the screen, and UpdateScreen recomputes them every 0.3 seconds. Once Resetwaiting clears
 * Waiting, half a second after Start, OnGUI draws a label and three buttons: Increase, Decrease
 * and Continue. Each button first calls EvalOldDevice to recompute the OldDevice flag, and
 * Continue loads one of two intro scenes by that flag. Start also launches a coroutine that sends
 * stored counters in a request URL and clears them once a non-empty reply arrives.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.GameCenter;
using System;
using System.Collections;
using Boo.Lang.Runtime;

[System.Serializable]
public class AndroidSettingsScript : MonoBehaviour {
	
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
	public int CurrentLevel;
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
	public int SetQualityOnAndroid;
	
	public int hasPlayed;
	
	public AndroidSettingsScript() {
		// ScreenWidth and ScreenHeight still hold their default 0 when the constructor runs, so
		// this rect starts with zero size.
		PauseMenuRect = new Rect(0,0,ScreenWidth,ScreenHeight);
	}
	
	public virtual void Awake () {

		// UpdateScreen first runs 0.3 s after Awake and then every 0.3 s, so layout values follow
		// resolution or orientation changes without reloading the scene.
		InvokeRepeating ("UpdateScreen", 0.3f, 0.3f);
	
		// GetInt returns 0 for a missing key, so a fresh install reads hasPlayed as 0 and takes
		// the first-run branch below.
		hasPlayed = PlayerPrefs.GetInt ("HasPlayed");
		OldDevice = PlayerPrefs.GetInt ("OldDevice");
		LiteVersion = PlayerPrefs.GetInt ("LiteVersion");
	
		// Only the first run chooses a level. The width bounds are exclusive: a 720-pixel-wide
		// screen fails the first test and passes the second, so it gets level 3 and a
		// masterTextureLimit of 1, which drops the top mipmap of every texture.
		if (hasPlayed == 0){
			PlayerPrefs.SetInt ("HasPlayed", 1);
			if (Screen.width < 641){
				QualitySettings.masterTextureLimit = 2;
				QualitySettings.SetQualityLevel (2, true);
				PlayerPrefs.SetInt ("SetQualityOnAndroid", 2);
			}else if (Screen.width < 801){
				QualitySettings.masterTextureLimit = 1;
				QualitySettings.SetQualityLevel (3, true);
				PlayerPrefs.SetInt ("SetQualityOnAndroid", 3);
			}else if (Screen.width < 1281){
				QualitySettings.SetQualityLevel (4, true);
				PlayerPrefs.SetInt ("SetQualityOnAndroid", 4);
			}else if (Screen.width < 2100){
				QualitySettings.SetQualityLevel (5, true);
				PlayerPrefs.SetInt ("SetQualityOnAndroid", 5);
			}else{
				QualitySettings.SetQualityLevel (5, true);
				PlayerPrefs.SetInt ("SetQualityOnAndroid", 5);
			}
			
			// systemMemorySize is reported in megabytes. Only the stored key is written here; the
			// OldDevice field keeps the value read above until EvalOldDevice refreshes it.
			if (SystemInfo.systemMemorySize < 300){
				PlayerPrefs.SetInt ("OldDevice", 1);
			}else{
				PlayerPrefs.SetInt ("OldDevice", 0);
			}
			
		}else{
			OldDevice = PlayerPrefs.GetInt ("OldDevice");
			print ("OldDevice at start = "+OldDevice);
		}
		
		// This runs after both branches, so first and later launches alike apply whatever level is
		// stored.
		SetQualityOnAndroid = PlayerPrefs.GetInt ("SetQualityOnAndroid");
		QualitySettings.SetQualityLevel (SetQualityOnAndroid);
			
		print (Application.loadedLevelName);
		// StyleLoading names a GUI style: screens under 800 pixels wide get the small one.
		if(Screen.width < 800){
			StyleLoading = "loadingsmall";
		}else{
			StyleLoading = "loadingbig";
		}
		PlayBool = false;
		InstructionsBool = false;
		MoreBool = false;
		
		// The MenuMusic object survives scene loads (see PlayClip). Finding one means music is
		// already playing, and skipping PlayClip avoids a second overlapping player.
		GameObject existingMusic = GameObject.Find("MenuMusic");
		if (existingMusic){
		}else{
			PlayClip (menumusic);
		}
				
		int newScreenWidth = Screen.width;
		int newScreenHeight = Screen.height;
			
		// Layout is proportional to the screen. On 960x640 this gives PauseLeft 240, PauseTop 130,
		// PauseTop2 32, a 480x96 button (centred horizontally) and PauseButtonSize 100.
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
		
		// hcalc is width/960 and vcalc is height/640, so both equal 1 on a 960x640 screen.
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
		
		// vcalc2 scales vcalc by the screen aspect divided by 1.5. For example, 1280x720 gives
		// 1.778/1.5 ≈ 1.185 times a vcalc of 1.125, about 1.33.
		vcalc2 = scaleSelectValue * vcalc;
	
		CurrentLevel = QualitySettings.GetQualityLevel ();
	
	}
	
	public virtual void Start ()
	{	
		// A missing key reads 0, so sign-in is attempted unless DisableGameCenter holds a nonzero
		// value.
		GameCenter = PlayerPrefs.GetInt ("DisableGameCenter");
		
		if (GameCenter == 0){
			Social.localUser.Authenticate (ProcessAuthentication);
			GameCenterPlatform.ShowDefaultAchievementCompletionBanner(true);
		}
		
		// The one-shot sound plays through the AudioSource component on this GameObject.
		audio.volume = 0.33f;
		audio.PlayOneShot(oisound);
	
		nomRows = 6;
		nomCols = 4;
		n = 1;
		maxAllowedLevel = 21;
		i = 0;
		j = 0;
		AudioListener.pause = false;
		AudioListener.volume = 1;
		// Pause, listener volume and timeScale are global and persist across scene loads, so
		// resetting them here undoes any pause or freeze left by an earlier scene.
		Time.timeScale = 1;
		
		// The request runs over several frames. Resetwaiting fires 0.5 s later whether or not the
		// request has finished.
		StartCoroutine(GetSiteData());
		Invoke ("Resetwaiting", 0.5f);
		

	}
	
	/// <summary>
	/// Until this runs, OnGUI draws nothing, so touches during the first half second cannot press a
	/// button.
	/// </summary>
	public virtual void Resetwaiting(){
		Waiting = false;	
	}
	
	/// <summary>
	/// Creates a looping music player that persists across scene loads. Its name, MenuMusic, is
	/// what Awake searches for, so changing it would start duplicate music each time a menu loads.
	/// </summary>
	public virtual void PlayClip (AudioClip sound) {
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
				// CurrentLevel is re-read on every GUI pass, so the label and the
				// Increase/Decrease bounds use the level actually in effect.
				CurrentLevel = QualitySettings.GetQualityLevel ();

				if (Screen.width<800){
					// The level number indexes QualitySettings.names to show the level's name
					// beside its number.
					GUI.Label(new Rect(PauseLeft,PauseTop/2, PauseButtonWidth, PauseButtonHeight) , "Welcome to the Gluddle Beta! Set quality level if you like: "+ CurrentLevel +" " + QualitySettings.names[CurrentLevel], "internetmessagefontsmall");
					if (GUI.Button (new Rect (PauseLeft, PauseTop+PauseTop2+PauseButtonHeight, PauseButtonWidth, PauseButtonHeight), "Increase", "CustomButton")){
						// EvalOldDevice runs before the level changes, so it judges by the level
						// shown before this press.
						EvalOldDevice ();
							// The target level is stored before it is applied, so the next launch
							// reapplies it. From level 4, this stores and requests level 5.
							if(CurrentLevel<=4){
								PlayerPrefs.SetInt ("SetQualityOnAndroid", CurrentLevel+1);
								QualitySettings.IncreaseLevel(false);
							}
					}
					
					if (GUI.Button (new Rect (PauseLeft, PauseTop+2*PauseTop2+2*PauseButtonHeight, PauseButtonWidth, PauseButtonHeight), "Decrease", "CustomButton")){
						EvalOldDevice ();
						// At level 0 nothing is stored or changed.
						if (CurrentLevel>0){
							PlayerPrefs.SetInt ("SetQualityOnAndroid", CurrentLevel-1);
							QualitySettings.DecreaseLevel(false);
						}
					}		
						
						
					if (GUI.Button (new Rect (PauseLeft, PauseTop+3*PauseTop2+3*PauseButtonHeight, PauseButtonWidth, PauseButtonHeight), "Continue", "CustomButton")){
						EvalOldDevice ();
						// Uses the OldDevice value that EvalOldDevice has just refreshed.
						if (OldDevice == 1){
							Application.LoadLevel ("theintro_gen3");
						}else{
							Application.LoadLevel ("theintro");
						}
					}
				}else{
					if (Screen.width >1500){
						GUI.skin.font = Font2;
					}
					
					// On wider screens the buttons use the skin's default button style, and the
					// label uses the larger message style.
					GUI.Label(new Rect(PauseLeft,PauseTop/2, PauseButtonWidth, PauseButtonHeight) , "Welcome to the Gluddle Beta! Set quality level if you like: "+ CurrentLevel +" " + QualitySettings.names[CurrentLevel], "internetmessagefont");
					if (GUI.Button (new Rect (PauseLeft, PauseTop+PauseTop2+PauseButtonHeight, PauseButtonWidth, PauseButtonHeight), "Increase")){
						EvalOldDevice ();
							if(CurrentLevel<=4){
								PlayerPrefs.SetInt ("SetQualityOnAndroid", CurrentLevel+1);
								QualitySettings.IncreaseLevel(false);
							}
					}
					
					if (GUI.Button (new Rect (PauseLeft, PauseTop+2*PauseTop2+2*PauseButtonHeight, PauseButtonWidth, PauseButtonHeight), "Decrease")){
						EvalOldDevice ();
						if (CurrentLevel>0){
							// Here the level is lowered before the key is written. The stored
							// value is still CurrentLevel-1, because CurrentLevel was read earlier
							// in this pass.
							QualitySettings.DecreaseLevel(false);
							PlayerPrefs.SetInt ("SetQualityOnAndroid", CurrentLevel-1);
						}
					}		
						
						
					if (GUI.Button (new Rect (PauseLeft, PauseTop+3*PauseTop2+3*PauseButtonHeight, PauseButtonWidth, PauseButtonHeight), "Continue")){
						EvalOldDevice ();
						if (OldDevice == 1){
							Application.LoadLevel ("theintro_gen3");
						}else{
							Application.LoadLevel ("theintro");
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
	/// With no stored counts the bare address is requested; otherwise both counts are appended to
	/// the query. A LiteVersion of 1 selects the alternate endpoint.
	/// </summary>
	public virtual IEnumerator GetSiteData() {
		string urly;
		
		if (numofgluddlestored == 0){
			if (LiteVersion == 1){
				urly = "http://messages.example/gamedata/internetmessage2.php";
			}else{
				urly = "http://messages.example/gamedata/internetmessage.php";
			}
		}else{
			if (LiteVersion == 1){
				urly = "http://messages.example/gamedata/internetmessage2.php?d=97786763gn"+numofgluddlestored+"xb44bn"+numofbullstored;
			}else{
				urly = "http://messages.example/gamedata/internetmessage.php?d=97786763gn"+numofgluddlestored+"xb44bn"+numofbullstored;
			}
		}
		
		
		
		WWW www = new WWW(urly);
		
		yield return www;
		
		// Only a non-empty reply resets both counters and stores the reply text, so an empty reply
		// leaves the counts to be sent on the next run.
		siteData = www.text;
		
		if(siteData != null && siteData != String.Empty)
		{
			PlayerPrefs.SetInt("numofgluddlestored",0);
			PlayerPrefs.SetInt("numofbullstored",0);
			PlayerPrefs.SetString("siteData",siteData);
		}
	}

	/// <summary>
	/// Passed to Authenticate in Start; it only logs the outcome.
	/// </summary>
	public virtual void ProcessAuthentication (bool success) {
 	 if (success)
         Debug.Log ("Authenticated, checking achievements");
     else
         Debug.Log ("Failed to authenticate");
     }	
    
    /// <summary>
    /// An empty array is logged as an error; otherwise the count is logged.
    /// </summary>
    public virtual void ProcessLoadedAchievements (IAchievement[] achievements) {
     if (achievements.Length == 0)
         Debug.Log ("Error: no achievements found");
     else
         Debug.Log ("Got " + achievements.Length + " achievements");
    }
    
    /// <summary>
    /// Flags the device as old when the quality level is below 2 or the width is under 645 pixels.
    /// For example, level 3 on a 640-wide screen still counts as old. The flag is written to
    /// PlayerPrefs and read back, so the field and the stored key agree.
    /// </summary>
    public virtual void EvalOldDevice(){
    	
    	if (CurrentLevel < 2 || Screen.width<645){
  			PlayerPrefs.SetInt ("OldDevice", 1);
  			print ("Olddevice on!!!!");
  		}else{
  			PlayerPrefs.SetInt ("OldDevice", 0);
  			print ("Olddevice off!");
  		}
  		OldDevice = PlayerPrefs.GetInt ("OldDevice");
    }
    
    
    /// <summary>
    /// Repeats Awake's layout calculations so the values track the current resolution.
    /// </summary>
    public virtual void UpdateScreen(){
    	
		int newScreenWidth = Screen.width;
		int newScreenHeight = Screen.height;
			
		PauseLeft = 0.25f* newScreenWidth;
		PauseTop = 0.203125f * newScreenHeight;
		PauseTop2 = 0.05f * newScreenHeight;
		PauseButtonWidth = 0.5f * newScreenWidth;
		PauseButtonHeight = 0.15f*newScreenHeight;
		PauseButtonSize = 0.104166666f * newScreenWidth;
		scaled2 = 0.003125f * newScreenHeight;
		scaled3 = 0.0046875f * newScreenHeight;
		
		hcalc = 0.001041666666667f * Screen.width;
		vcalc = 0.0015625f * Screen.height;
		
		float sWidth = Screen.width + 0;
    		float sHeight = Screen.height + 0;
    		float screenAspectRatio = sWidth/sHeight;
    		// 2. set your ideal aspect ratio
    		float idealAspectRatio = 1.5f;
    		// 3. calculate the scale adjustment factor
    		float scaleSelectValue = screenAspectRatio/idealAspectRatio;
		
		vcalc2 = scaleSelectValue * vcalc;
		//updated for different res screens
    }
    
    /// <summary>
    /// Copies the current screen size into ScreenWidth and ScreenHeight.
    /// </summary>
    public virtual void Main(){
    	ScreenWidth = Screen.width;
		ScreenHeight = Screen.height;
    }
}
