/*
 * Runs a scrollable IMGUI list of levels in the two level-select scenes. In any other scene it
 * runs an end-of-level panel that shows the just-played level's score, challenge badges, and
 * Restart and Next Level buttons. Awake reads PlayerPrefs and the screen size to pick the lite or
 * full level cap, the GUI style names and the scale factors; Start pulls level data from a
 * LevelTitles component and scrolls to the last played level. Update turns touches into scroll
 * movement plus a fling that eases out over inertiaDuration, and OnGUI/DoWindow draw only the rows
 * near ActiveButton. On the end panel the first draw computes the score once, saves a new record,
 * starts the ShowScore count-up and, a second later, reports totals and achievement progress;
 * Restart and Next wait for that report before calling into MainLevelScript.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.GameCenter;

public class GUITouchScroll : MonoBehaviour
{
	/// <summary>
	/// 0 means social features are used. Awake sets it to 1 on any platform other than iPhone, and
	/// the DisableGameCenter pref can also make it nonzero; every leaderboard button and report
	/// checks for 0.
	/// </summary>
	public int GameCenter=0;
	/// <summary>
	/// Set only by ProcessAuthentication after a successful login. ProcessGameCenter reports
	/// nothing while it is false, and TriggerNextNow and TriggerThis stop waiting when it is false.
	/// </summary>
	public bool GameCenterSucces=false;
	/// <summary>
	/// Set by the callback of the last ReportProgress call ("Occupy"), whether it succeeded or not,
	/// so it marks that the report batch has returned.
	/// </summary>
	public bool GCfinished=false;
	/// <summary>
	/// Counts the 0.1 s retries in TriggerNextNow and TriggerThis. Past 20 they go ahead without
	/// GCfinished, which caps the wait at about two seconds.
	/// </summary>
	public int WaitForGameCenterreporting=0;
	/// <summary>
	/// Read in Awake on the end panel; a value of 1 is reset to 0 in PlayerPrefs there.
	/// </summary>
	public int GluddleChallengeNow=0;
	public int TimeChallengeNow=0;
		
	/// <summary>
	/// Results of the last run, read from PlayerPrefs keyed by level number during the one-time
	/// score calculation. The oi and coin counts feed both TotalPointsNow and the ShowScore
	/// increments.
	/// </summary>
	public int numofbullast=0;
	public int numofoilast=0;
	public int coinslast=0;
	public int Gluddlepoints=0;
	/// <summary>
	/// Score of the last run: oi*11 + challenge bonus + coins*1000 + scenery + style. ShowScore
	/// snaps DisplayScore to it at the end.
	/// </summary>
	public int TotalPointsNow=0;
	/// <summary>
	/// Value drawn, rounded, in the score label; ShowScore raises it tick by tick from 0.
	/// </summary>
	public float DisplayScore=0;
	public int SceneryPoints=0;
	public int StylePoints=0;
	/// <summary>
	/// Caption above the score. "Final Score" also marks that the count-up is done, which gates the
	/// high-score badge; on the list it is set every frame.
	/// </summary>
	public string ScoreAnimationName;
	public int ShowBadgeCount=0;
	public bool HighScoreNow=false;
	public int HalfTimerForScore=0;
	public bool StopScoreCalculation=false;
	public int ScoreSpeed=0;

	
	public GUISkin optionsSkin;
	public GUIStyle rowSelectedStyle;
	/// <summary>
	/// -1 means no row. A touch that begins sets it from TouchToRowIndex; moving, cancelling or
	/// lifting every finger clears it.
	/// </summary>
	public int selected = -1;
	/// <summary>
	/// Fling value set when a dragged touch ends, clamped to ±4000, then eased to zero in Update.
	/// </summary>
	public float scrollVelocity = 0;
	public float timeTouchPhaseEnded;
	public float previousDelta = 0;
	/// <summary>
	/// Seconds over which the fling eases to zero; Start sets it to 5.
	/// </summary>
	public float inertiaDuration = 0f;

	/// <summary>
	/// Scroll offset of the list. Update's touch handling and GUI.BeginScrollView in DoWindow both
	/// write it; TouchToRowIndex and ActiveButton read it.
	/// </summary>
	public Vector2 scrollPosition;
	/// <summary>
	/// Rows in the level-select list: maxAllowedLevel after Start clamps it, so only unlocked
	/// levels are listed.
	/// </summary>
	public int numRows;
	public Vector2 rowSize;
	/// <summary>
	/// Subtracted in TouchToRowIndex before the touch height is divided into rows.
	/// </summary>
	public Vector2 windowMargin;
	public Vector2 listMargin;
	
	public bool ShowGUI=true;
	public bool ShowLoading=false;
	public bool Waiting=false;
	/// <summary>
	/// Set once Restart or Next Level is pressed. Both buttons are hidden after that, so a second
	/// press cannot queue another trigger.
	/// </summary>
	bool Waiting2=false;
	public Rect windowRect;
	/// <summary>
	/// Highest unlocked level from the MaxLevel pref, clamped in Start to 1..MaximumOfLevels.
	/// </summary>
	public int maxAllowedLevel=0;
	/// <summary>
	/// Scale factors against a 960x640 layout; GUI rects multiply their design coordinates by them.
	/// For example, a screen 1920 wide gives hcalc 2.
	/// </summary>
	public float hcalc=0;
	public float vcalc=0;
	/// <summary>
	/// Level n is build index leveloffset+n (Start sets 5). OpenLevel and Start's background switch
	/// rely on this.
	/// </summary>
	public int leveloffset=0;
	public AudioClip selectsound;
	public AudioClip oisound;
	public string siteData;
	
	public LevelTitles leveltitles;
	public int titleCount=0;
	public int challengetimeCount=0;
	public int challengenumberCount=0;
	
	/// <summary>
	/// Set in Start to LevelTitles' arrays and indexed directly by level number; a title is only
	/// read for indexes above 0.
	/// </summary>
	public UnityScript.Lang.Array levelnames2=new UnityScript.Lang.Array();
	public UnityScript.Lang.Array levelchallengetime2=new UnityScript.Lang.Array();
	public UnityScript.Lang.Array levelchallengearray1=new UnityScript.Lang.Array();
	public UnityScript.Lang.Array levelchallengearray2=new UnityScript.Lang.Array();
	public UnityScript.Lang.Array levelchallengearray3=new UnityScript.Lang.Array();
	/// <summary>
	/// Gluddle thresholds for the row being drawn, overwritten for each row in DoWindow, with
	/// defaults 1, 2, 3 when the level has no entry. Lower counts earn more: at or below number3
	/// earns all three badges.
	/// </summary>
	public int levelchallengenumber1=0;
	public int levelchallengenumber2=0;
	public int levelchallengenumber3=0;
	public string TheChosenLevel="";
	/// <summary>
	/// Recomputed for each row in DoWindow to skip rows outside the visible band.
	/// </summary>
	public bool Visible=false;
	public int LastPlayedLevel=0;
	
	public AudioClip menumusic;

	/// <summary>
	/// 1 selects the gen3 assets, caps the frame rate at 30 and routes scene changes through
	/// transfer_olddevice with the target in the GotoLevel pref.
	/// </summary>
	public int OldDevice=0;
	
	public Texture2D BadgeTimeTexture=null;
	public Texture2D BadgeCountTexture=null;
	public Texture2D BadgeHiScoreTexture=null;
	public Texture2D BadgeTexture1=null;
	public Texture2D BadgeTexture2=null;
	public Texture2D BadgeTexture3=null;
	public Texture2D BadgeTextureEmpty=null;
	
	/// <summary>
	/// Badges earned by the gluddle count of the row being drawn, recomputed for each row.
	/// </summary>
	public bool Badge1=false;
	public bool Badge2=false;
	public bool Badge3=false;
	/// <summary>
	/// Whether an earned badge is drawn in colour. On level select Awake sets all three true; on
	/// the end panel they start false and ShowScore turns each one on as its stage is reached.
	/// </summary>
	public bool UnlockBadge1=false;
	public bool UnlockBadge2=false;
	public bool UnlockBadge3=false;
	
	public int GluddleBonus=0;

	public int TotalScore=0;
	public AudioClip PlingSound1;
	public AudioClip PlingSound2;
	public AudioClip PlingSound5;
	public AudioClip BadgeSound1;
	public AudioClip BadgeSound2;
	public AudioClip BadgeSound3;
	public float Ping1Pitch=0;
	/// <summary>
	/// True in any scene other than the two level-select scenes, i.e. on the end-of-level panel;
	/// most branches in this class fork on it.
	/// </summary>
	public bool EndLevel2=false;
	
	/// <summary>
	/// Guards the one-time score calculation in DoWindow. Update clears it only in the level-select
	/// scenes, where that calculation does not run.
	/// </summary>
	public bool AlreadyCalculated=false;
	/// <summary>
	/// Makes ProcessGameCenter report only once.
	/// </summary>
	public bool AlreadyCalculated2=false;

	/// <summary>
	/// scrollSpeed is the absolute scroll change between two Update frames, and DoWindow derives
	/// ClickSuitable from it (8 or less).
	/// </summary>
	public float scrollPosPrev=0;
	public float scrollSpeed=0;

	public Texture2D GUIBackImage;
	public Color colorBlue;
	public Color colorPink;
	public Color colorGreen;
    public Color colorNormal;
    public Color colorGray;
    public string Whatsmedoing="";
	public string WhatsmedoingBegin="";
	public bool ClickSuitable=true;
	public bool TouchMoved=false;
	
	/// <summary>
	/// 21 in lite, 117 in full. The row at this index is a "to be continued" button rather than a
	/// level, and the counter in OnGUI shows MaximumOfLevels-1 as the total.
	/// </summary>
	public int MaximumOfLevels=0;
	/// <summary>
	/// Set to 0.104166664 of screen width, which is 100 px on the 960-wide layout; used for the
	/// square buttons and the scrollbar size.
	/// </summary>
	public float PauseButtonSize=0;
	/// <summary>
	/// Starts true. A touch that ends within 1.5 px of where it began clears it, which lets the row
	/// button open a level; any longer drag sets it again.
	/// </summary>
	public bool PreventOpenLevel=false;
	public bool PreventAndroidSlip=false;
	public int LiteVersion=0;
	/// <summary>
	/// sizer = (width/height)/1.5 scales vertical layout against a 3:2 design. For example,
	/// 1024x768 gives 1.333/1.5, about 0.889.
	/// </summary>
	public float DeviceRatio=0;
	public float offset=0;
	public float PicRatio=0;
	public float sizer=0;
	public float RatioNow=0;
	    public GameObject Launchpad2;
    public MainLevelScript MainLevelScript_Clone;
    public MusicScript musicScript;
	public float buttonh=0;
	public float buttonv=0;
	public float vcalc2=0;
	/// <summary>
	/// Index of the row at the top of the scroll view (scrollPosition.y / buttonv); DoWindow draws
	/// rows near it.
	/// </summary>
	public int ActiveButton=0;
	/// <summary>
	/// First and last row indexes DoWindow loops over: 1..numRows on level select, only
	/// LastPlayedLevel on the end panel.
	/// </summary>
	public int calcint=0;
	public int numRows2=0;
	public float buttonY=0;
	
	public Texture BG;
	/// <summary>
	/// Names of GUIStyles in the skin, chosen by Awake from the screen width.
	/// </summary>
	public string StyleTitle="";
	public string StyleNum="";
	public string StyleNum2="";
	public string StyleButton="";
	public string StyleLoading="";
	public string StyleInternetmessage="";
	public string StyleProgress="";
	public string StyleScore="";
	
	public float PreviousscrollVelocity=0;
	/// <summary>
	/// StartPos2 holds the touch y at Began; Ended compares against it to tell a tap from a drag.
	/// </summary>
	public float StartPos=0;
	public float StartPos2=0;
	public float EndPos=0;
	public float DragDifference=0;
	public float DragDifference2=0;
	public float DragDifferenceNew=0;
	/// <summary>
	/// True while dragging and until the ease clock runs out after release; it forces ClickSuitable
	/// false.
	/// </summary>
	public bool PreventSlippery=false;
	public bool HideMenu=false;
	
	public string RandomBull="";
	/// <summary>
	/// Turned on 0.4 s after Awake by WaitaSecToClearTouchBetweenLevels. Until then Update ignores
	/// touches and the Restart and Next buttons are not drawn.
	/// </summary>
	public bool ReadyForTouch=false;
	
	/// <summary>
	/// Stage of ShowScore's count-up: 0 setup, 1 to 4 base and badge stages, 5 coins, 7 oi, 8
	/// scenery, 9 style, 99 finish.
	/// </summary>
	public int ScoreDisplayState=0;
	/// <summary>
	/// Amount added per ShowScore tick and ticks left in the current stage; most stages run 10
	/// ticks, so an amount X is added as X/10 per tick. countHiscore holds the stored record from
	/// before this run.
	/// </summary>
	public float countInterval=0;
	public int countTimes=0;
	public int countHiscore=0;
	
	void Awake () 
	{
		OldDevice=PlayerPrefs.GetInt("OldDevice");
		// Height over width; DoWindow uses it for the end panel's vertical position. For example,
		// 640/960 = 0.667 places the panel at 100*vcalc, and 1080/1920 = 0.5625 places it at
		// 10*vcalc.
		RatioNow=Screen.height*1f/Screen.width;
		ReadyForTouch=false;
		PreventOpenLevel=true;
		// Social features run only on iPhone and only when the DisableGameCenter pref is 0.
		GameCenter=PlayerPrefs.GetInt("DisableGameCenter");
		if(Application.platform != RuntimePlatform.IPhonePlayer)
		GameCenter=1;
		if(GameCenter==0)
		Social.localUser.Authenticate (ProcessAuthentication);
		ScoreDisplayState=0;
		countInterval=0;
		countTimes=0;
		// Any scene other than the two level-select scenes is treated as the end-of-level panel.
		if(Application.loadedLevelName!="levelselect_final" && Application.loadedLevelName!="levelselect_final_gen3")
			EndLevel2=true;
		else
			EndLevel2=false;
		Ping1Pitch=1;
		ScoreAnimationName="Hi Score";

		colorBlue = new Color32(8, 97, 123, 255);
		colorPink = new Color32(232, 0, 108, 255);
		colorGreen = new Color32(96, 98, 7, 255);
        colorNormal = new Color32(253, 221, 131, 255);
        colorGray = new Color32(119, 122, 119, 255);
		
		if(EndLevel2==true)
		{
		TimeChallengeNow=PlayerPrefs.GetInt("TimeChallengeNow");

		GluddleChallengeNow=PlayerPrefs.GetInt("GluddleChallengeNow");
		print("GluddleChallengeNow "+GluddleChallengeNow);
		// A stored 1 is reset to 0 here, so later reads of the pref get 0.
		if(GluddleChallengeNow==1)
		{
			PlayerPrefs.SetInt("GluddleChallengeNow",0);
			print ("challenge for the first time");
		}



		}
		else
		{
		// On the level-select list earned badges are coloured at once; the end panel keeps them
		// grey until ShowScore reaches them.
		UnlockBadge1=true;
		UnlockBadge2=true;
		UnlockBadge3=true;
		}

		if(GameCenter==0)
		Social.localUser.Authenticate (ProcessAuthentication);

		ScoreSpeed=3;
		// On Android the lite flag comes from AndroidPurchases.HasPurchased and is written back to
		// prefs; other platforms only read the pref.
		if(Application.platform == RuntimePlatform.Android)
		{
		Debug.Log ("Give command AndroidPurchases.Load");
	    AndroidPurchases.Load();
			if(AndroidPurchases.HasPurchased("levelupg"))
			{
				LiteVersion=0;
				PlayerPrefs.SetInt("LiteVersion",0);
				print ("No liteversion - purchased!");
			}
			else
			{
				LiteVersion=1;
				PlayerPrefs.SetInt("LiteVersion",1);
				print ("Liteversion - not purchased!");
			}
		}
		else
		{
			LiteVersion=PlayerPrefs.GetInt("LiteVersion");
			print ("Get liteversion - different platform!");
		}


		print ("LiteVersion "+LiteVersion);
		// Start clamps maxAllowedLevel to this cap.
		if(LiteVersion==1)
		MaximumOfLevels=21;
		else
		MaximumOfLevels=117;
		Time.timeScale = 1;
		AudioListener.pause = false;
		HideMenu=false;
		DeviceRatio=(Screen.width+0f)/(Screen.height+0f);
		PicRatio=1.5f;
		float height3by2=(Screen.width+0f)*2/3f;
		float height4by3=(Screen.width+0f)*3/4f;
		offset=(height3by2-height4by3)/2;
		sizer=DeviceRatio/PicRatio;
		// Style sets by width: under 800 the small set; over 1500 the "2" set unless OldDevice is
		// 1; otherwise the big set.
		if(Screen.width<800)
		{
			StyleTitle="titlesmall";
			StyleNum="numberssmall";
			StyleNum2="numberssmallgrey";
			StyleButton="CustomButton";
			StyleLoading="loadingsmall";
			StyleInternetmessage="internetmessagefontsmall";
			StyleProgress="SmallNumber3G";
			StyleScore="ScoreSmall";
		}
		else if(Screen.width>1500)
		{
			if(OldDevice==1)
			{
			StyleTitle="titlebig";
			StyleNum="numbersbig";
			StyleNum2="numbersbiggrey";
			StyleButton="CustomButtonBig";
			StyleLoading="loadingbig";
			StyleInternetmessage="internetmessagefont";
			StyleProgress="SmallNumber";
			StyleScore="ScoreBig";
				
			}
			else
			{
				StyleTitle="titlebig2";
				StyleNum="numbersbig2";
				StyleNum2="numbersbiggrey2";
				StyleButton="CustomButtonBig2";
				StyleLoading="loadingbig2";
				StyleInternetmessage="internetmessagefont2";
				StyleProgress="SmallNumber2";
				StyleScore="ScoreBig2";
			}
		}
		else
		{
			StyleTitle="titlebig";
			StyleNum="numbersbig";
			StyleNum2="numbersbiggrey";
			StyleButton="CustomButtonBig";
			StyleLoading="loadingbig";
			StyleInternetmessage="internetmessagefont";
			StyleProgress="SmallNumber";
			StyleScore="ScoreBig";
		}
		
		// Touch input and the end-panel buttons stay off until this fires.
		Invoke("WaitaSecToClearTouchBetweenLevels",0.4f);
	}
	
	

	
	void Start () 
    {
		float oldDeviceFrameRate=30;
		// The score sounds are only needed on the end panel.
		if(EndLevel2==true)
		{
			PlingSound1 = (AudioClip) Resources.Load ("hiscore/pling1", typeof (AudioClip));
			PlingSound2 = (AudioClip) Resources.Load ("hiscore/pling2", typeof (AudioClip));
			PlingSound5 = (AudioClip) Resources.Load ("hiscore/pling5", typeof (AudioClip));
			BadgeSound1 = (AudioClip) Resources.Load ("hiscore/badge1", typeof (AudioClip));		
			BadgeSound2 = (AudioClip) Resources.Load ("hiscore/badge2", typeof (AudioClip));		
			BadgeSound3 = (AudioClip) Resources.Load ("hiscore/badge3", typeof (AudioClip));	
		
		}


		Waiting2=false;
		RandomBull="Bull1";
		PauseButtonSize=0.104166664f*Screen.width;
		// Outside level select a "Launchpad" object with a MainLevelScript is looked up, since
		// Restart, Next and ShowShade call into it.
		if(Application.loadedLevelName!="levelselect_final" && Application.loadedLevelName!="levelselect_final_gen3")
		{
			Launchpad2=GameObject.Find("Launchpad");
				MainLevelScript_Clone = (MainLevelScript) Launchpad2.GetComponent(typeof(MainLevelScript));
		}
		Visible=true;
		Time.timeScale = 1;
		ShowLoading=false;
		scrollPosPrev=0;
		LastPlayedLevel=PlayerPrefs.GetInt("LastPlayed");
		
		hcalc=Screen.width*(1f/960f);
		vcalc=Screen.height*(1f/640);
		maxAllowedLevel=PlayerPrefs.GetInt("MaxLevel");
		print ("Maxallowedlevel: "+maxAllowedLevel);
		// A missing MaxLevel pref reads as 0 and becomes 1, so at least the first level is listed.
		if(maxAllowedLevel<1 || maxAllowedLevel==null)
		{
			maxAllowedLevel=1;
		}
		
        // A stored 89 is raised to 90, so level 90 is listed as well.
        if(maxAllowedLevel==89)
			maxAllowedLevel=90;

        if (maxAllowedLevel > MaximumOfLevels)
        {
			maxAllowedLevel=MaximumOfLevels;
        }
		
		numRows=maxAllowedLevel;
		
		print("maxallowedlevel in GUItouch "+maxAllowedLevel);
 		leveloffset=5;
		siteData=PlayerPrefs.GetString("siteData");
		

		// LevelTitles is taken from this same GameObject. The counts taken here bound each per-row
		// title, time and threshold lookup in DoWindow.
		leveltitles = (LevelTitles) GetComponent(typeof(LevelTitles));
		titleCount=leveltitles.levelnames.length;
		levelnames2=leveltitles.levelnames;
		
		challengetimeCount=leveltitles.levelchallengetime.length;		
		levelchallengetime2=leveltitles.levelchallengetime;		
		
		challengenumberCount=leveltitles.levelchallengenumber1.length;		
		levelchallengearray1=leveltitles.levelchallengenumber1;
		levelchallengearray2=leveltitles.levelchallengenumber2;
		levelchallengearray3=leveltitles.levelchallengenumber3;

		scrollPosPrev=scrollPosition.y;
		inertiaDuration = 5f;
		if(Application.loadedLevelName!="levelselect_final" && Application.loadedLevelName!="levelselect_final_gen3")
		musicScript = (MusicScript) Camera.main.GetComponent(typeof(MusicScript));
		
		// PlayClip gives the music object this name and keeps it across scenes. Finding one
		// already present keeps a second copy from starting, and new music only starts on level
		// select.
		GameObject menuMusic = GameObject.Find("MenuMusic");
        if(menuMusic)
		{
			print ("music already playing!");
		}
		else
		{
			if (Application.loadedLevelName=="levelselect_final"  || Application.loadedLevelName=="levelselect_final_gen3")  
            {
				PlayClip(menumusic);
            }
		}
		
		// Each row is 750x380 in design units, with the height scaled by sizer. For example,
		// 960x640 gives sizer 1 and buttonv 380.
		buttonh=750*hcalc;
		buttonv=380*sizer*vcalc;
		vcalc2=sizer*vcalc;
		rowSize = new Vector2(buttonh,buttonv);
		
		
		
		print(buttonh+"-"+buttonv);
		// Level i sits at (i-1)*buttonv, so this puts the last played level at the top. For
		// example, level 5 at buttonv 380 scrolls to 1520.
		if(LastPlayedLevel>1)
		{
		scrollPosition.y=(LastPlayedLevel-1)*buttonv;
		print("goto lastlevel "+LastPlayedLevel);
		}
		else
		scrollPosition.y=0;
		
		if(OldDevice==1)
		Application.targetFrameRate = (int)oldDeviceFrameRate;
		
		// The scene's build index minus leveloffset gives the level number; levels 1 to 4 get a
		// different end-panel backdrop.
		if(EndLevel2==true)
		{
			switch (Application.loadedLevel-leveloffset)
			{
			case 1:
			case 2:
			case 3:
			case 4:
				if(OldDevice==1)
				{
				GUIBackImage = (Texture2D) Resources.Load ("tutorialcomplete_popup_gen3", typeof (Texture2D));
				print("Loading tutorialcomplete_popup_gen3"); 
				}
				else
				{
				GUIBackImage = (Texture2D) Resources.Load ("tutorialcomplete_popup", typeof (Texture2D));
				print("Loading tutorialcomplete_popup"); 
				}				
				break;
			default:
                if (OldDevice == 1)
                {
                    GUIBackImage = (Texture2D)Resources.Load("levelselectback_new_gen3", typeof(Texture2D));
                    print("Loading levelselectback_new_gen3");
                }
                else
                {
                    GUIBackImage = (Texture2D)Resources.Load("levelselectback_new", typeof(Texture2D));
                    print("Loading levelselectback_new");
                }
				break;
        }
		}
		print ("Maxallowedlevel: "+maxAllowedLevel);
	}

	

	void Update () 
	{
		if(ReadyForTouch==true)
		{
		// Top visible row, truncated. For example, y 1000 with buttonv 380 gives 2.
		if(scrollPosition.y!=0 || buttonv!=0)
		ActiveButton = (int)(scrollPosition.y/buttonv);
	// Calculate the map scroll velocity 
		
		scrollSpeed=Mathf.Abs(scrollPosPrev-scrollPosition.y);
		// Stored after scrollSpeed is computed, so the next frame measures movement since this
		// one.
		scrollPosPrev=scrollPosition.y;
		// Touch scrolling only runs on level select.
		if(Application.loadedLevelName=="levelselect_final" || Application.loadedLevelName=="levelselect_final_gen3")
		{
		
	// Compute with simple touches
		if(Input.touchCount > 0)
		{
			AlreadyCalculated=false;
			foreach (Touch touch in Input.touches)
			{	
				// A new touch stops any fling and records where it started; the row under it goes
				// into selected.
				if (touch.phase == TouchPhase.Began)
	        	{
					Whatsmedoing="began";
					
					selected = TouchToRowIndex(touch.position);
						TouchMoved=false;
						scrollSpeed=0;
						previousDelta = 0f;
						scrollVelocity = 0f;
						StartPos=touch.deltaPosition.y;
						StartPos2=touch.position.y;
						print ("StartPos "+StartPos);
						print ("StartPos2 "+StartPos2);
					
				}
				else if(touch.phase == TouchPhase.Canceled)
				{
					print ("Touch Canceled");
					TouchMoved=false;
					selected = -1;
					previousDelta = 0f;
				}
				else if (touch.phase == TouchPhase.Moved)
				{	
					previousDelta=touch.deltaPosition.y;
					selected = -1;
					
					Whatsmedoing="moved";
					scrollPosition.y += touch.deltaPosition.y;
					
					PreventSlippery=true;
				}
				else if (touch.phase == TouchPhase.Ended) 
				{
					EndPos=touch.deltaPosition.y;
					print ("EndPos "+EndPos);
					
					
					// Net drag since Began in screen pixels. A magnitude over 1.5 counts as a drag
					// and blocks opening a level; anything smaller is a tap.
					DragDifferenceNew=touch.position.y-StartPos2;
					
					DragDifference2=Mathf.Abs(DragDifferenceNew);
					
					print("DragDifference 2 "+DragDifference2);
					
					
					
					if(DragDifference2>1.5f) //did the touch really go from a to b and not just a jitter?
					PreventOpenLevel=true;
					else
					{
						print ("Not moved, apparently!");
						PreventOpenLevel=false;
						TouchMoved=false;
					}
					
					if(Whatsmedoing=="moved")
					{
						
						// Fling = total drag scaled by frame time over the touch's last delta
						// time, clamped to ±4000. For example, a 200 px drag with 0.016 s frames
						// and a 0.016 s touch delta gives 200.
						float flingVelocity = (DragDifferenceNew * Time.deltaTime)/touch.deltaTime;
						if(flingVelocity>4000)
						flingVelocity=4000;
						if(flingVelocity<-4000)
						flingVelocity=-4000;
						
						print("scrollVelocity2 op plek "+flingVelocity);
						scrollVelocity = flingVelocity;
						// Starts the ease clock that the no-touch branch below reads.
						timeTouchPhaseEnded=Time.time;
					}
					else if(Whatsmedoing=="began")
					{
						print ("Tap");
					}
				}
			}
		}
		else
		{
			Whatsmedoing="nothing";
			
			// With no finger down nothing is selected.
			selected = -1;
			
			if(DragDifference>0)
			{
				print("Dragdifference above 0");
			float t = ((Time.time - timeTouchPhaseEnded) / inertiaDuration);
				if(scrollVelocity==0)
				{
					print ("set scrollvelo to 1");
					scrollVelocity=0;
				}
				
				scrollPosition.y +=(scrollVelocity*DragDifferenceNew*Time.deltaTime);
				
				DragDifference=0;
				DragDifferenceNew=0;
			}
			else
			{
			// Linear ease from three times the fling down to 0 over inertiaDuration. For example,
			// a fling of 200 moves 600 per second at release and 300 per second at 2.5 s; Lerp
			// clamps t, so past 1 it adds nothing.
			float t = ((Time.time - timeTouchPhaseEnded) / inertiaDuration);
			float easedVelocity = Mathf.Lerp(scrollVelocity*3, 0f, t);
			scrollPosition.y += easedVelocity*Time.deltaTime;
			
				// PreventSlippery stays true until the ease clock passes inertiaDuration, and
				// clears only then.
				if (t >= 1)
				{
					scrollVelocity = 0f;
					
					PreventSlippery=false;

					print ("Stopped");
				}
				else
				{
					print ("Slow Down Over Time");
					PreventSlippery=true;
				}
			}
			
		}
		
		}
		}
	}
	
	public void ResetPrevScroll()
	{
	PreviousscrollVelocity = 0f;
	print ("resetscroll");
	}
	
	
	
	void OnGUI () 
	{
		GUI.skin = optionsSkin;
		// Sets the scrollbar sizes on the shared skin every GUI pass, so they apply anywhere
		// optionsSkin is used.
		GUI.skin.verticalScrollbarThumb.fixedWidth=PauseButtonSize;
		GUI.skin.verticalScrollbarThumb.fixedHeight=PauseButtonSize;
		GUI.skin.verticalScrollbar.fixedWidth=PauseButtonSize;
		
		if(HideMenu==false)
		{
			GUI.skin = optionsSkin;
			// A full-screen window hosts all content, drawn by DoWindow.
			windowRect=new Rect (0,0,Screen.width,Screen.height);
			GUI.Window(0, windowRect, DoWindow, ""); 
			int tempdisplay;
			// The counter shows the top row's level over MaximumOfLevels-1: top row 0 shows 1,
			// otherwise ActiveButton+2. For example, ActiveButton 3 in the full version shows
			// "5-116".
			if(ActiveButton==0)
			tempdisplay=ActiveButton+1;
			else
			tempdisplay=ActiveButton+2;
			int tempdisplay2=MaximumOfLevels-1;
			string tempstring=""+tempdisplay+"-"+tempdisplay2;
			if(Application.loadedLevelName=="levelselect_final"  || Application.loadedLevelName=="levelselect_final_gen3") 
				GUI.Label(new Rect(Screen.width-107*hcalc,Screen.height-50*vcalc2,80*hcalc,60*vcalc2),tempstring,StyleProgress);
		}
	
	}		// OnGUI

	
	     
	
	
	public  void InitVelo () 
    { 
       scrollVelocity=0; 
    }
	
	
	public void DoWindow(int windowID)
	{
		// ShowGUI turns false once a level is chosen. After that only the loading label (on level
		// select) and the back button are drawn.
		if(ShowGUI==true)
		{
		GUI.skin = optionsSkin;
		Vector2 temp=new Vector2(Screen.width,Screen.height);
		Rect background=new Rect (0,0,Screen.width,Screen.height);
		
		
		
			if(Application.loadedLevelName=="levelselect_final"  || Application.loadedLevelName=="levelselect_final_gen3") 
			{
				calcint=1;
				numRows2=numRows;
			}
			else
			{
				calcint=LastPlayedLevel;
				numRows2=LastPlayedLevel;
			}
		// On level select the social buttons are drawn before the scroll view, so they do not
		// scroll; on the end panel the same buttons come after the shade label.
		if(GameCenter==0 && EndLevel2==false)
			{
			if (GUI.Button(new Rect(15*hcalc, 200*vcalc2, PauseButtonSize, PauseButtonSize),"","LeaderBoardButton"))
            	{	
					// On old devices time is nearly frozen while the system overlay shows; the
					// Restart and Next buttons set it back to 1.
					if(OldDevice==1)
					Time.timeScale = 0.00000001f;
					audio.PlayOneShot(selectsound, 0.5f);
					Social.ShowLeaderboardUI ();
				}
			
			if (GUI.Button(new Rect(15*hcalc, 315*vcalc2, PauseButtonSize, PauseButtonSize),"","AchievementsButton"))
            	{	
					if(OldDevice==1)
					Time.timeScale = 0.00000001f;
					audio.PlayOneShot(selectsound, 0.5f);
					Social.ShowAchievementsUI ();
				}	
			}
		// The content height holds every row in the loop; on the end panel it is used only for the
		// rect, since no scroll view is begun there.
		Rect scrollContainer=new Rect(0,0,rowSize.x,numRows2*rowSize.y);
		if(Application.loadedLevelName=="levelselect_final" || Application.loadedLevelName=="levelselect_final_gen3") 
		scrollPosition=GUI.BeginScrollView(background, scrollPosition, scrollContainer,false,false);
		else
		GUI.Label(new Rect(0,0,Screen.width,Screen.height),"","bgshade");
		
		if(GameCenter==0 && EndLevel2==true )
			{
			if (GUI.Button(new Rect(15*hcalc, 200*vcalc2, PauseButtonSize, PauseButtonSize),"","LeaderBoardButton"))
            	{	
					if(OldDevice==1)
					Time.timeScale = 0.00000001f;
					audio.PlayOneShot(selectsound, 0.5f);
					Social.ShowLeaderboardUI ();
				}
			
			if (GUI.Button(new Rect(15*hcalc, 315*vcalc2, PauseButtonSize, PauseButtonSize),"","AchievementsButton"))
            	{	
					if(OldDevice==1)
					Time.timeScale = 0.00000001f;
					audio.PlayOneShot(selectsound, 0.5f);
					Social.ShowAchievementsUI ();
				}
				
			}
			
		Rect itemRect=new Rect(0,0,buttonh,buttonv);
		int i;
		for(i=calcint; i <= numRows2; i++)
		{
			// On level select row i sits at (i-1)*buttonv; the end panel uses a fixed offset
			// chosen by screen shape.
			if(Application.loadedLevelName=="levelselect_final" || Application.loadedLevelName=="levelselect_final_gen3")
				buttonY=buttonv*(i-1);
			else
			{
				if(RatioNow>=0.6f || RatioNow<=0)
					buttonY=100*vcalc;
				else
					buttonY=10*vcalc;
			}
			// Only levels ActiveButton to ActiveButton+4 are drawn. Since level i sits at
			// (i-1)*buttonv, this covers the row just above the top edge and the next four.
			if(i>ActiveButton+4 || i<ActiveButton)
				Visible=false;
			else
				Visible=true;
		if(Visible==true)
		{
			
			bool ChallengeAchieved=false;
			bool GluddleAchieved=false;
			// Per-level prefs keyed by level number; missing keys read as 0, and a best gluddle
			// count of 0 is treated as a level not yet completed.
			int lastGluddles=PlayerPrefs.GetInt("minlast"+i);
			int lastTime=PlayerPrefs.GetInt("mintimelast"+i);
			int bestGluddles=PlayerPrefs.GetInt("min"+i);
			int bestTime=PlayerPrefs.GetInt("mintime"+i);
		    string levelTitle=null;
			if(i<titleCount && i>0)
			levelTitle=(string) levelnames2[i];
			
			string numberstring=null;

			// The last row shows no number or title, only its own button.
			if(i==MaximumOfLevels)
		    numberstring=" ";
			else if(EndLevel2==true)
				numberstring=""+i+". "+levelTitle+" ";
			else
				numberstring=""+i+". "+levelTitle+" ";
			
			
			int challengeTime;
			if(i<challengetimeCount)
			challengeTime=(int) levelchallengetime2[i];
			else
			challengeTime=0;
				// Thresholds come from LevelTitles when the index is in range, otherwise 1, 2 and
				// 3.
				if(i<challengenumberCount)
			{
			levelchallengenumber1=(int) levelchallengearray1[i];
			levelchallengenumber2=(int) levelchallengearray2[i];
			levelchallengenumber3=(int) levelchallengearray3[i];
			}
			else
			{
			levelchallengenumber1=1;
			levelchallengenumber2=2;
			levelchallengenumber3=3;
			}
			
			if(bestTime<=challengeTime)
			ChallengeAchieved=true;
			else
			ChallengeAchieved=false;
			
			
			
			// Each row is a group centred horizontally, so the coordinates inside are relative to
			// the row.
			GUI.BeginGroup(new Rect((Screen.width-buttonh)/2, buttonY, buttonh, buttonv)); 
			GUI.contentColor = colorNormal;
			bool level=false;
			switch(i)
			{
				case 1:
				case 2:
				case 3:
				case 4:
				if(EndLevel2==false)
				{
					// Tutorial rows use the filled style once the level has been played
					// (lastGluddles above 0).
					if (lastGluddles>0)
					{
						level=GUI.Button(itemRect," ","Tutorial");
					}
					else
					{
						level=GUI.Button(itemRect," ","tutorialempty");
					}
				}
				else
				{
				GUI.DrawTexture(new Rect(0,0,750*hcalc, 380*sizer*vcalc), GUIBackImage, ScaleMode.StretchToFill, true, 1f);
				}
				
				
				break;
			default:
				
				// The final row leads to the more-levels scenes, with its own style in the
				// 21-level lite build.
				if(i==MaximumOfLevels)
				{
					if(MaximumOfLevels==21)
					{
					level=GUI.Button(itemRect," ","2Bcontinued-endad");
					}
					else
					{
					level=GUI.Button(itemRect," ","2Bcontinued");
					}
				}
				   
				else
				{
					// An unplayed level uses the RandomBull style ("Bull1", set in Start). On the
					// end panel a played level draws the backdrop texture instead of a button, so
					// level stays false there.
					if(bestGluddles==0)
					level=GUI.Button(itemRect," ",RandomBull);
					else if(EndLevel2==true)
					GUI.DrawTexture(new Rect(0,0,750*hcalc, 380*sizer*vcalc), GUIBackImage, ScaleMode.StretchToFill, true, 1f);
					else
					level=GUI.Button(itemRect," ");
				}
				break;
			}		
				// Derived from frame-to-frame scroll movement and forced false while
				// PreventSlippery is set.
				if(scrollSpeed<=8)
					ClickSuitable=true;
				else
					ClickSuitable=false;
				
				if(PreventSlippery==true)
					ClickSuitable=false;
				
				// On touch platforms a row opens only when the last touch ended as a tap; desktop
				// clicks below skip this check.
				if(PreventOpenLevel==false)				
				{
				if (level)
				
				{		
					if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
					{
						// The level name is stored under LoadedLevelName before the scene changes.
						TheChosenLevel=(string) levelnames2[i];
						
						PlayerPrefs.SetString("LoadedLevelName", TheChosenLevel);
						print ("Set Level name to "+TheChosenLevel);
						// Regular levels open and are remembered as LastPlayed; the final row goes
						// to the more-levels scene.
						if(i!=MaximumOfLevels)
						{
							OpenLevel(i);
							PlayerPrefs.SetInt("LastPlayed",i);
						}
						else
						{
							audio.PlayOneShot(selectsound, 0.5f);
							if(OldDevice==1)
							{
								PlayerPrefs.SetString("GotoLevel","askformorelevels2_gen3");
								Application.LoadLevel("transfer_olddevice");
							}
							else
							Application.LoadLevel("askformorelevels2");
						}
						ShowGUI=false;
						ShowLoading=true;
					}

				}
				}
				// On other platforms a click opens directly; ShowGUI turns off only on level
				// select, and LastPlayed is not written on this path.
				if(level && Application.platform != RuntimePlatform.Android && Application.platform != RuntimePlatform.IPhonePlayer)
				{
					TheChosenLevel=(string) levelnames2[i];
					if(i!=MaximumOfLevels)
					OpenLevel (i);
					else
					{
					print("OldDevice"+OldDevice);
					audio.PlayOneShot(selectsound, 0.5f);
						if(OldDevice==1)
						{
							PlayerPrefs.SetString("GotoLevel","askformorelevels_gen3");
							Application.LoadLevel("transfer_olddevice");
						}
						else
						Application.LoadLevel("askformorelevels");
					}
					if(EndLevel2==false)
					ShowGUI=false;
					
				}
			// The second pass draws the row's text over the button or backdrop drawn above.
			switch(i)
			{
				
				case 1:
				case 2:
				case 3:
				case 4:
				GUI.Label(new Rect(50*hcalc, 50*vcalc2, buttonh, buttonh/2), ""+numberstring+"",StyleTitle);
				break;
				default:
                    if (bestGluddles == 0)
                    {
                        GUI.Label(new Rect(50 * hcalc, 50 * vcalc2, buttonh, buttonh / 2), "" + numberstring + "", StyleTitle);
                    }
                    else if (LiteVersion != 0 && i == 21)
                    {

                    }
                    else
                    {
                        int lastSecs = lastTime % 60;
                        int lastMins = lastTime / 60;

                        GUI.Label(new Rect(50 * hcalc, 50 * vcalc2, buttonh, buttonh / 2), "" + numberstring + "", StyleTitle);
                        if (EndLevel2 == true)
                        {
							// Runs once per end panel: it computes the run's score, saves a new
							// record, and schedules the count-up and the social report.
							if(AlreadyCalculated==false && EndLevel2==true)
							{
								numofbullast=PlayerPrefs.GetInt("numofbulllast"+i);
								numofoilast=PlayerPrefs.GetInt("numofoilast"+i);
								coinslast=PlayerPrefs.GetInt("coinslast"+i);
								SceneryPoints=PlayerPrefs.GetInt("scenerypoints"+i);
								StylePoints=PlayerPrefs.GetInt("stylepoints"+i);
								
								int ChallengeBonus;
								// Challenge bonus from the run's gluddle count, checking the
								// lowest threshold first. For example, with thresholds 5/8/12
								// (number3/2/1), 7 gluddles gives 20000 and 13 gives 2500.
								if(lastGluddles<=levelchallengenumber3)
									ChallengeBonus=30000;
								else if(lastGluddles<=levelchallengenumber2)
									ChallengeBonus=20000;
								else if(lastGluddles<=levelchallengenumber1)
									ChallengeBonus=10000;
								else
									ChallengeBonus=2500;
								print("Bonus is "+ChallengeBonus);
								
								// For example, 50 oi, a 20000 bonus, 3 coins, 1500 scenery and 800
								// style give 550+20000+3000+1500+800 = 25850.
								TotalPointsNow=numofoilast*11+ChallengeBonus+coinslast*1000+SceneryPoints+StylePoints;
								int HighestScore=PlayerPrefs.GetInt("HighestScore"+i);
								countHiscore=HighestScore;
								// A new record is saved at once and TotalScore is recomputed over
								// all levels for the report.
								if(TotalPointsNow>HighestScore)
								{
									PlayerPrefs.SetInt("HighestScore"+i,TotalPointsNow);
									HighScoreNow=true;
									print("You have a hiscore, playerprefs written - TotalPointsnow "+TotalPointsNow+" HighestScore "+HighestScore);
									CalculateTotalScore();
								}
								if(HighestScore>0)
									DisplayScore=HighestScore;
								print("Total = "+TotalPointsNow);
								AlreadyCalculated=true;
								// A zero-delay Invoke runs CalculateScore on a later frame, which
								// restarts DisplayScore at 0. ProcessGameCenter runs 1 s later,
								// after TotalScore may have been updated above.
								Invoke("CalculateScore",0f);
								Invoke("ProcessGameCenter",1f);
							}
							
							// The high-score badge appears only once the count-up reaches its
							// final state.
							if(HighScoreNow==true && ScoreAnimationName=="Final Score")
							{
								print("Hiscorebadge now!");
								GUI.DrawTexture(new Rect(256*hcalc, 196*vcalc2, 128*hcalc,128*hcalc), BadgeHiScoreTexture,ScaleMode.ScaleToFit, true, 1f);
							}
							GUI.Label(new Rect(37*hcalc, 140*vcalc2, 335*hcalc, buttonh/2), ""+ScoreAnimationName+"",StyleNum+"");
                        }
						else
						{
							// On the list, rows always show the stored record under a "Hi Score"
							// caption.
							ScoreAnimationName="Final Score";
							int HighestScore=PlayerPrefs.GetInt("HighestScore"+i);
							GUI.Label(new Rect(37*hcalc, 140*vcalc2, 335*hcalc, buttonh/2), "Hi Score",StyleNum+"");
							DisplayScore=HighestScore;
						}
						GUI.Label(new Rect(380*hcalc, 140*vcalc2, 335*hcalc, buttonh/2), "Gluddle Challenge",StyleNum+"");
						float RoundedScore=Mathf.Round(DisplayScore);
						GUI.Label(new Rect(37*hcalc, 253*vcalc2, 335*hcalc, 50*vcalc2), ""+RoundedScore+"",StyleScore+"");
						
						// Badges are judged on the last run on the end panel and on the best run
						// on the list.
						int badgeGluddles;
						if(EndLevel2==true)
							badgeGluddles=lastGluddles;
						else
							badgeGluddles=bestGluddles;


						// Badges are cumulative: meeting a tighter threshold also earns every
						// looser one.
						if(badgeGluddles<=levelchallengenumber3)
						{
							Badge3=true;
							Badge2=true;
							Badge1=true;
						}
						else if(badgeGluddles<=levelchallengenumber2)
						{
							Badge3=false;
							Badge2=true;
							Badge1=true;
						}
						else if(badgeGluddles<=levelchallengenumber1)
						{
							Badge3=false;
							Badge2=false;
							Badge1=true;
						}
						else
						{
							Badge3=false;
							Badge2=false;
							Badge1=false;
						}
							
						// A badge is coloured only when it is both earned and unlocked. The
						// contentColor set here also tints the threshold number drawn next, in the
						// badge colour or grey.
						if(Badge1==true && UnlockBadge1==true)
						{
							GUI.DrawTexture(new Rect(381*hcalc, 188*vcalc2, 150*hcalc,150*hcalc), BadgeTexture1,ScaleMode.ScaleToFit, true, 1f);
							GUI.contentColor = colorBlue;
						}
						else
						{
							GUI.DrawTexture(new Rect(381*hcalc, 188*vcalc2, 150*hcalc,150*hcalc), BadgeTextureEmpty,ScaleMode.ScaleToFit, true, 1f);
							GUI.contentColor = colorGray;
						}
						GUI.Label(new Rect(426*hcalc, 255*vcalc2, 66*hcalc, 80*vcalc2),""+levelchallengenumber1+"",StyleNum);
							
						if(Badge2==true && UnlockBadge2==true)
						{
							GUI.DrawTexture(new Rect(475*hcalc, 188*vcalc2, 150*hcalc,150*hcalc), BadgeTexture2,ScaleMode.ScaleToFit, true, 1f);
							GUI.contentColor = colorPink;
						}
						else
						{
							GUI.DrawTexture(new Rect(475*hcalc, 188*vcalc2, 150*hcalc,150*hcalc), BadgeTextureEmpty,ScaleMode.ScaleToFit, true, 1f);
							GUI.contentColor = colorGray;
						}
						GUI.Label(new Rect(520*hcalc, 255*vcalc2, 66*hcalc, 80*vcalc2),""+levelchallengenumber2+"",StyleNum);
							
						if(Badge3==true && UnlockBadge3==true)
						{
							GUI.DrawTexture(new Rect(569*hcalc, 188*vcalc2, 150*hcalc,150*hcalc), BadgeTexture3,ScaleMode.ScaleToFit, true, 1f);
							GUI.contentColor = colorGreen;
						}
						else
						{
							GUI.DrawTexture(new Rect(569*hcalc, 188*vcalc2, 150*hcalc,150*hcalc), BadgeTextureEmpty,ScaleMode.ScaleToFit, true, 1f);
							GUI.contentColor = colorGray;
						}
						GUI.Label(new Rect(614*hcalc, 255*vcalc2, 66*hcalc, 80*vcalc2),""+levelchallengenumber3+"",StyleNum);

						//reset to correct color
						GUI.contentColor = colorNormal;
					}
				break;
				
				
			}
			
			GUI.EndGroup(); 
		}
		} 	
		
		
		// EndScrollView is called only where BeginScrollView was.
		if(Application.loadedLevelName=="levelselect_final" || Application.loadedLevelName=="levelselect_final_gen3")
		GUI.EndScrollView(); 
		else if(ReadyForTouch==true)
			{	
				GUI.skin = optionsSkin;
				if(Waiting2==false)
				{

	            	// Restart fades the audio and polls TriggerThis every 0.1 s until reporting is
	            	// done, then calls MainLevelScript.ThisLevelTrigger.
	            	if (GUI.Button(new Rect(126*hcalc, Screen.height-140*vcalc2, 330*hcalc, 100*vcalc), "Restart",StyleButton+""))
	            	{	
						if(OldDevice==1)
						Time.timeScale = 1;
						Waiting2=true;
						FadeOut();
						Invoke("TriggerThis",0.1f);
					}
	
					if (GUI.Button(new Rect(835*hcalc-330*hcalc, Screen.height-140*vcalc2, 330*hcalc, 100*vcalc), "Next Level...",StyleButton+""))
	            	{	
						print ("next level button");
	
						Time.timeScale = 1;
						
						// Here i is the loop's exit value, LastPlayedLevel+1 on the end panel, so
						// the name written is the next level's. For example, after level 7 it
						// stores levelnames2[8] when that index exists.
						if(i<titleCount)
						{
								if(i>0)
								PlayerPrefs.SetString("LoadedLevelName", (string) levelnames2[i]);

								print ("Set Level name to "+levelnames2[i]);
						}
						Waiting2=true;
						Invoke("TriggerNext",0.2f);
						audio.PlayOneShot(oisound, 0.5f);
					}
				}
			}
	}
		else
		{
		// After a level is chosen on level select, its name is shown as a loading label.
		if(ShowLoading==true)
		{
			
		if(Application.loadedLevelName=="levelselect_final" || Application.loadedLevelName=="levelselect_final_gen3")
		 
		{
				GUI.skin = optionsSkin;
				GUI.BeginGroup(new Rect((Screen.width/3)-400*hcalc,50*vcalc,800*hcalc,Screen.height)); 
				
				
                GUI.Label(new Rect(0, 40 * vcalc, 800 * hcalc, 400 * vcalc), "  " + TheChosenLevel, StyleLoading);

				GUI.EndGroup(); 
		}
			
		
		}
		}
			
			// Back goes to the start menu from level select and to level select from any other
			// scene, through transfer_olddevice with GotoLevel on old devices.
			if(ShowLoading==false)
			{
				if (GUI.Button(new Rect(0, 0, PauseButtonSize, PauseButtonSize), "", "BackButton"))
				{
					HideMenu=true;
					audio.PlayOneShot(selectsound, 0.5f);
					ShowLoading=true;
					if(Application.loadedLevelName=="levelselect_final"  || Application.loadedLevelName=="levelselect_final_gen3")
					{
						if(OldDevice==1)
						{
							PlayerPrefs.SetString("GotoLevel","startmenu_gen3");
							Application.LoadLevel("transfer_olddevice");
						}
						else
						Application.LoadLevel("startmenu");
					}
					else
					{
						if(OldDevice==1)
						{
							PlayerPrefs.SetString("GotoLevel","levelselect_final_gen3");
							Application.LoadLevel("transfer_olddevice");
						}
						else
						Application.LoadLevel("levelselect_final");
					}
				}
			}
	} // end window
	
	public void ProcessGameCenter()
	{
		if(GameCenter==0)
		{
			print("Use GameCenter");
			// Reports only once, and only after a successful login.
			if(GameCenterSucces==true && AlreadyCalculated2==false)
			{
			print("GameCenter works fine!");
			int TotalNumberOfOiStored=PlayerPrefs.GetInt("totalnumofoistored");
			int TotalNumberOfGluddleStored=PlayerPrefs.GetInt("totalnumofgluddlestored");	
			print ("Reporting Score to Game Center : Total Score "+TotalScore);
			// Each result callback is empty except for the last report's.
			Social.ReportScore (TotalScore, "Total",  result => {});

			print ("Reporting Score to Game Center : Total Oi "+TotalNumberOfOiStored);
			Social.ReportScore (TotalNumberOfOiStored, "Totaloi",  result => {});
			print ("Reporting Score to Game Center : Total Gluddle "+TotalNumberOfGluddleStored);
			Social.ReportScore (TotalNumberOfGluddleStored, "Totalgluddle",  result => {});
			
			int KillBullTotal=PlayerPrefs.GetInt("KillBullTotal");
			print ("Reporting Score to Game Center : Total Bull "+KillBullTotal);
			Social.ReportScore (KillBullTotal, "Totalbull",  result => {});
			
			int BreakingBack=PlayerPrefs.GetInt("BreakingBack");
			int DeepImpact=PlayerPrefs.GetInt("DeepImpact");
			int Avalanche=PlayerPrefs.GetInt("Avalanche");
			int Ballerina=PlayerPrefs.GetInt("Ballerina");
			int Occupy=PlayerPrefs.GetInt("Occupy");
			
			print("Reporting Progress to Game Center : BreakingBack "+BreakingBack);
			// Progress is a percentage capped at 100. For achievements with a target of 100, the
			// raw count is sent, so 37 reports 37.
			if(BreakingBack>99)
				Social.ReportProgress("BreakingBack",100,result => {});
			else
				Social.ReportProgress("BreakingBack",BreakingBack,result => {});
			
			print("Reporting Progress to Game Center : DeepImpact "+DeepImpact);
			if(DeepImpact>99)
				Social.ReportProgress("DeepImpact",100,result => {});
			else
				Social.ReportProgress("DeepImpact",DeepImpact,result => {});
			
			print("Reporting Progress to Game Center : EyesWideShut "+KillBullTotal);
			if(KillBullTotal>99)
				Social.ReportProgress("EyesWideShut",100,result => {});
			else
				Social.ReportProgress("EyesWideShut",KillBullTotal,result => {});
			
			// Demonstration uses count/10 and is full at 1000; for example, 450 oi reports 45.
			print("Reporting Progress to Game Center : Demonstration "+(TotalNumberOfOiStored/10f));
			if(TotalNumberOfOiStored>999)
				Social.ReportProgress("Demonstration",100,result => {});
			else
				Social.ReportProgress("Demonstration",(TotalNumberOfOiStored/10f),result => {});
			
			print("Reporting Progress to Game Center : Protest "+(TotalNumberOfOiStored/100f));
			// Protest is reported only past 999, as count/100, full at 10000; for example, 4500
			// reports 45.
			if(TotalNumberOfOiStored>999)
			{
				if(TotalNumberOfOiStored>9999)
					Social.ReportProgress("Protest",100,result => {});
				else
					Social.ReportProgress("Protest",(TotalNumberOfOiStored/100f),result => {});
			}
			
			
			print("Reporting Progress to Game Center : Outcry "+(TotalNumberOfOiStored/250.0f));
			// Outcry is reported only past 9999, as count/250, full at 25000; for example, 12500
			// reports 50.
			if(TotalNumberOfOiStored>9999)
			{
				if(TotalNumberOfOiStored>24999)
					Social.ReportProgress("Outcry",100,result => {});
				else
					Social.ReportProgress("Outcry",(TotalNumberOfOiStored/250f),result => {});
			}
			
			print("Reporting Progress to Game Center : Avalanche "+(Avalanche*2f));
			// Avalanche and Ballerina use count*2 and are full at 50; for example, 20 reports 40.
			if(Avalanche>49)
				Social.ReportProgress("Avalanche",100,result => {});
			else
				Social.ReportProgress("Avalanche",(Avalanche*2f),result => {});
			
			print("Reporting Progress to Game Center : Ballerina "+(Ballerina*2f));
			if(Ballerina>49)
				Social.ReportProgress("Ballerina",100,result => {});
			else
				Social.ReportProgress("Ballerina",(Ballerina*2f),result => {});
			
			print("Reporting Progress to Game Center : Occupy "+(Occupy));
			// The callback sets GCfinished on success and on failure alike, so the waits in
			// TriggerNextNow and TriggerThis end either way.
			if(Occupy>99)
			{
				Social.ReportProgress("Occupy",100,result => {
				if (result) GCfinished=true;	
				else GCfinished=true;
				});
			}
			else
			{
				Social.ReportProgress("Occupy",Occupy,result => {
				if (result) GCfinished=true;	
				else GCfinished=true;
				});
			}
			
			AlreadyCalculated2=true;
			}
			else
			{
			print("GameCenter Not Authenticated");
			}
		}
		else
		{
		print("Do not use GameCenter");
		}
	}

	
	/// <summary>
	/// Invoked 0.2 s after Next Level is pressed. It shows the shade after 0.05 s, starts the audio
	/// fade, and begins polling TriggerNextNow 0.2 s later.
	/// </summary>
	void TriggerNext()
	{
		Waiting2=true;
		Invoke("TriggerNextNow",0.2f);
		Invoke("ShowShade",0.05f);
		FadeOut();
	}

	void TriggerNextNow()
	{
		print ("Trigger NextLevelcheck");
		// Goes ahead when the reporting has returned, social features are off, no login happened,
		// or more than 20 retries have passed; otherwise it retries in 0.1 s.
		if(GCfinished==true || GameCenter!=0 || GameCenterSucces==false || WaitForGameCenterreporting>20)
		{
		MainLevelScript_Clone.NextLevelTrigger();
		print ("Trigger NextLevel");
		}
		else
		{
		Invoke("TriggerNextNow",0.1f);
		WaitForGameCenterreporting++;
		}
	}

		void ShowShade()
	{
		MainLevelScript_Clone.ShowShade();
	}

	
	/// <summary>
	/// Lowers the global listener volume by 0.2 and reschedules itself every 0.08 s, so from full
	/// volume it reaches about 0 after five steps, roughly 0.4 s.
	/// </summary>
	void FadeOut()
	{
		if (Debug.isDebugBuild)
			Debug.Log ("FadeOut");

		if(typeof(AudioListener)!=null)
		{
		if (AudioListener.volume > 0)
		AudioListener.volume -= 0.2f;
		if(Debug.isDebugBuild)
		Debug.Log ("Fadeout + volume"+AudioListener.volume);
		
		Invoke("FadeOut",0.08f);
		}
	}
	
	/// <summary>
	/// Same wait as TriggerNextNow, ending in MainLevelScript.ThisLevelTrigger.
	/// </summary>
	void TriggerThis()
	{
		
		print ("Trigger Same Level");
		
		if(GCfinished==true || GameCenter!=0 || GameCenterSucces==false || WaitForGameCenterreporting>20)
		{
		MainLevelScript_Clone.ThisLevelTrigger();
		print ("Trigger Same Level - do it!");
		}
		else
		{
		Invoke("TriggerThis",0.1f);
		WaitForGameCenterreporting++;
		}
	}
	
	
	
	/// <summary>
	/// Converts a screen touch to a 0-based row: flips y to GUI space, adds the scroll, subtracts
	/// the margins, divides by row height and caps at numRows. For example, height 640, touch y
	/// 500, scroll 760, no margins, row 380: (140+760)/380 gives 2.
	/// </summary>
	public int TouchToRowIndex(Vector2 touchPos)
	{
		float newscrollpos=scrollPosition.y;
		float invy = Screen.height - touchPos.y;
		invy += (newscrollpos);
		
		//This takes the localised view position within the scroll box to account for margin
		invy -= windowMargin.y;
		invy -= listMargin.y;
		
		//find the row at that position
		
		int index = (int)(invy / rowSize.y);
		index=Mathf.Min(index,numRows);
		return index;
	}

	/// <summary>
	/// Acts only on level select. Level 1 goes to the intro scene; levels 2 to 4 set a
	/// TutorialState equal to the level; all others set 10 and store the level name. Levels 2 and
	/// up load build index leveloffset+iRow, so level 12 loads index 17.
	/// </summary>
	public void OpenLevel(int iRow)
	{
		if(Application.loadedLevelName=="levelselect_final"  || Application.loadedLevelName=="levelselect_final_gen3") 
		{
			if(iRow==1)
			{

				PlayerPrefs.SetInt("TutorialState",1);
				print("open level "+iRow+" ");
				
				audio.PlayOneShot(selectsound, 0.5f);
				// Only level 1 has an old-device route; the other levels load by index directly.
				if(OldDevice==1)
				{
					PlayerPrefs.SetString("GotoLevel","intro_gen3");
					Application.LoadLevel("transfer_olddevice");
				}
				else
				Application.LoadLevel ("intro");
			}
			else if(iRow==2)
			{
				PlayerPrefs.SetInt("TutorialState",2);
				audio.PlayOneShot(selectsound, 0.5f);
				Application.LoadLevel (leveloffset+iRow);
			}
			else if(iRow==3)
			{
				PlayerPrefs.SetInt("TutorialState",3);
				audio.PlayOneShot(selectsound, 0.5f);
				Application.LoadLevel (leveloffset+iRow);
			}
			else if(iRow==4)
			{
				PlayerPrefs.SetInt("TutorialState",4);
				audio.PlayOneShot(selectsound, 0.5f);
				Application.LoadLevel (leveloffset+iRow);
			}
			else
			{
			PlayerPrefs.SetInt("TutorialState",10);
			bool ChosenLevel=true;
			TheChosenLevel=(string) levelnames2[iRow];
			
			PlayerPrefs.SetString("LoadedLevelName", TheChosenLevel);
			print ("Set Level name to "+TheChosenLevel);
			
			print ("open level "+iRow+" ");
			
			audio.PlayOneShot(selectsound, 0.5f);
			

			Application.LoadLevel (leveloffset+iRow);
			}
		}
	}

	/// <summary>
	/// Creates a looping "MenuMusic" object at volume 0.33 that survives scene loads. Start looks
	/// it up by that name, so the name has to match.
	/// </summary>
	public void PlayClip (AudioClip sound) 
	{
		GameObject musicObject = new GameObject("MenuMusic");
		AudioSource myAudio = (AudioSource)musicObject.AddComponent(typeof(AudioSource));
		myAudio.clip = sound;
		myAudio.volume = 0.33f;
		myAudio.priority = 1;   
		myAudio.Play();
		myAudio.loop = true;
		DontDestroyOnLoad(musicObject);
	}
	
	/// <summary>
	/// Callback from Authenticate in Awake; GameCenterSucces is the only state it sets.
	/// </summary>
	public void ProcessAuthentication (bool success) 
    {
		if (success) 
		{
			Debug.Log ("Authenticated, checking achievements");
			GameCenterSucces=true;
			GameCenterPlatform.ShowDefaultAchievementCompletionBanner (true);
		} 
		else
			Debug.Log ("Failed to authenticate");
	}
	
	void OnApplicationFocus()
	{	
	print ("OnapplicationFocus called!!!!!!!!!!!!!!!!!");
	}
	
	/// <summary>
	/// Only on level select: pausing nearly freezes time, pauses audio and runs a GC; resuming
	/// restores both. The end panel leaves pausing alone.
	/// </summary>
	void OnApplicationPause(bool pause)
	{
		if(EndLevel2==false)
		{
			if(pause)
			{
				Time.timeScale=0.00000001f;
				AudioListener.pause = true;
				System.GC.Collect();
				print ("Application Paused");
			}
			else
			{
				Time.timeScale=1f;
				AudioListener.pause = false;
				print ("Application Resumed");
			}
		}
	}
	
	/// <summary>
	/// Restarts the display at 0 and ticks ShowScore every 0.05 s after 0.1 s; ShowScore cancels
	/// itself at state 99.
	/// </summary>
	public void CalculateScore()
	{
		DisplayScore=0;
		ScoreAnimationName="Level Complete";
		InvokeRepeating("ShowScore",0.1f,0.05f);
	}
	/// <summary>
	/// Without a first badge, state 0 runs 10 ticks of 250 (2500). With badges it runs one empty
	/// tick, then 10 ticks of 1000 for each badge stage, so three badges add 30000, the same as
	/// ChallengeBonus.
	/// </summary>
	public void ShowScore()
	{
				
		switch(ScoreDisplayState)
		{
			case 0:
			if (Badge1==false)
			{
				countInterval=250f;
				countTimes=10;
				ScoreDisplayState=1;
			}
			else
			{
				countInterval=0f;
				countTimes=1;
				ScoreDisplayState=1;
			}
			break;
			
			case 1:
				DisplayScore+=countInterval;
				PlayPing1();
				countTimes--;
				if(countTimes==0)	
				{
					if(Badge1==true)
					{
						UnlockBadge1=true;
						audio.pitch = 1f;
						audio.PlayOneShot(BadgeSound1, 0.15f);
					countInterval=1000f;
					countTimes=10;
					ScoreDisplayState=2;
					}
					else
					{
					// The coin stage adds 1000*coins/10 per tick, e.g. 3 coins add 300 per tick.
					countInterval=1000.0f*coinslast/10.0f;
					countTimes=10;
					ScoreDisplayState=5;
					}
				}
			break;
			
			case 2:
				ScoreAnimationName="Blue Badge Score";
				DisplayScore+=countInterval;
				PlayPing1();
				countTimes--;
				if(countTimes==0)	
				{
					
					if(Badge2==true)
					{
						UnlockBadge2=true;
						audio.pitch = 1f;
						audio.PlayOneShot(BadgeSound2, 0.25f);
					countInterval=1000f;
					countTimes=10;
					ScoreDisplayState=3;
					}
					else
					{
					countInterval=1000.0f*coinslast/10.0f;
					countTimes=10;
					ScoreDisplayState=5;
					}
				}
			break;
			
			case 3:
				ScoreAnimationName="Pink Badge Score";
				DisplayScore+=countInterval;
				PlayPing1();
				countTimes--;
				if(countTimes==0)	
				{
					
					if(Badge3==true)
					{
						UnlockBadge3=true;
						audio.pitch = 1f;
						audio.PlayOneShot(BadgeSound3, 0.15f);
					countInterval=1000f;
					countTimes=10;
					ScoreDisplayState=4;
					}
					else
					{
					countInterval=1000.0f*coinslast/10.0f;
					countTimes=10;
					ScoreDisplayState=5;
					}
				}
			break;
			
			case 4:
				ScoreAnimationName="Green Badge Score";
				DisplayScore+=countInterval;
				PlayPing1();
				countTimes--;
				if(countTimes==0)	
				{
					countInterval=1000.0f*coinslast/10.0f;
					countTimes=10;
					ScoreDisplayState=5;
				}
			break;
		
			case 5:
				Debug.Log("start cOin! CoinsLast: "+coinslast+"");
				
				// A stage whose amount is 0 passes through in a single tick with no sound.
				if(coinslast>0)
				{
				ScoreAnimationName="Coin Bonus";
				DisplayScore+=countInterval;
				PlayPing1();
				countTimes--;
				if(countTimes==0)	
				{
					countInterval=(11.0f*numofoilast/10.0f);
					countTimes=10;
					ScoreDisplayState=7;
				}
			}
			else
			{
					countInterval=(11.0f*numofoilast/10.0f);
					countTimes=10;
					ScoreDisplayState=7;
					}
			
			break;
			
			case 7:
				if(numofoilast>0)
				{
			ScoreAnimationName="Oi Bonus";
			DisplayScore+=countInterval;
			PlayPing1();
			countTimes--;
			if(countTimes==0)	
			{
				countInterval=(SceneryPoints/10.0f);
				countTimes=10;
				ScoreDisplayState=8;
			}
			}
			else
			{
				countInterval=(SceneryPoints/10.0f);
				countTimes=10;
				ScoreDisplayState=8;
			}
			break;
			
			case 8:
			if(SceneryPoints>0)
			{
			ScoreAnimationName="Scenery Bonus";
			DisplayScore+=countInterval;
			PlayPing1();
			countTimes--;
			if(countTimes==0)	
			{
				countInterval=(StylePoints/10.0f);
				countTimes=10;
				ScoreDisplayState=9;
			}
			}
			else
			{
				countInterval=(StylePoints/10.0f);
				countTimes=10;
				ScoreDisplayState=9;
			}
			break;
			
			case 9:
			if(StylePoints>0)
			{
			ScoreAnimationName="Style Bonus";
			DisplayScore+=countInterval;
			PlayPing1();
			countTimes--;
			if(countTimes==0)	
			{
				ScoreDisplayState=99;
			}
			}
			else
			{
				ScoreDisplayState=99;
			}
			break;
			
			case 99:
			ScoreAnimationName="Final Score";
			print ("DisplayScore vs. TotalPointsNow = "+DisplayScore+" vs. "+TotalPointsNow);
			// Snaps to the exact total, since the per-tick float steps can round off; for example,
			// 33 style points add 3.3 per tick.
			DisplayScore=TotalPointsNow;
			// The high-score sound plays when the total beats the record read before this run.
			if(DisplayScore>countHiscore)	
			{
				HighScoreNow=true;
				PlayPing5();
			}
			//stop the display call
			CancelInvoke("ShowScore");
			break;
			
			default:
			
			break;
		}
	}

	/// <summary>
	/// The tick sound uses Ping1Pitch (1 from Awake); the badge sounds set audio.pitch to 1.
	/// </summary>
	public void PlayPing1()
	{
		audio.pitch = Ping1Pitch;
		audio.PlayOneShot(PlingSound1, 0.02f);
	}
	
	public void PlayPing2()
	{
		audio.pitch = 1f;
		audio.PlayOneShot(PlingSound2, 0.05f);
	}
	
	public void PlayPing5()
	{
		audio.pitch = 1f;
		audio.PlayOneShot(PlingSound5, 0.05f);
	}
	
	/// <summary>
	/// Sums the stored HighestScore for levels 1 through 89; missing keys count as 0.
	/// </summary>
	public void CalculateTotalScore()
	{
		TotalScore=0;
		
		for(int i=1;i<90;i++)
		{
			int Score=PlayerPrefs.GetInt("HighestScore"+i);
			TotalScore=TotalScore+Score;
		}
		
		print ("Totalscore "+TotalScore);
		
	}
	
	public void ResetAndroidSlip()
	{
		PreventAndroidSlip=false;
	}
	
	/// <summary>
	/// Invoked 0.4 s after Awake.
	/// </summary>
	public void WaitaSecToClearTouchBetweenLevels()
	{
		ReadyForTouch=true;
	}
}
