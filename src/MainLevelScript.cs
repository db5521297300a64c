/*
 * Runs one level of a ball-launching physics game. Awake reads saved preferences and scene objects
 * while time is nearly stopped, and Start resets per-level counters, builds the aiming dots,
 * spawns the first gluddle and restores time. Each frame, Update moves, zooms and shakes the
 * orthographic camera and turns mouse or touch input into aiming, selecting, launching, freezing
 * or pickup actions; LateUpdate turns the camera and gravity during a gravity shift. When the last
 * bullseye goes, CheckEndLevel, SetScore, timed popups and ToggleEndMenu run in turn. Shared flags
 * (state, the *Catch booleans, pinch, Endlevel) and static fields, plus Invoke timers called by
 * method name, set the order.
 */
using System;
using System.Collections.Generic;
using UnityScript.Lang;

[Serializable]
public class MainLevelScript : UnityEngine.MonoBehaviour
{
	public bool CamDebug;
	public bool StaticCamera;
	public bool CamFollowY;
	public bool CamFollowX;
	public bool CamCanZoomBig;
	/// <summary>
	/// How far past CamSize the camera zooms out while ZoomBigNow is set and CamCanZoomBig allows
	/// it; Update eases the orthographic size toward CamSize + CamZoomDepthBig with a 2 second
	/// smooth time.
	/// </summary>
	public float CamZoomDepthBig;
	public bool DramaticZoomInAllowed;
	/// <summary>
	/// How far below CamSize the camera zooms in while ZoomInNow2 is set and DramaticZoomInAllowed
	/// is true; DramaticZoom clears the request again after DramaticZoomInReturnTime seconds
	/// through ResetZoom.
	/// </summary>
	public float DramaticZoomInDepth;
	public float DramaticZoomInReturnTime;
	/// <summary>
	/// Subtracted from a border box dimension in Awake to get PinchZoom, and from the observed
	/// range in CalcMaxPos to get PinchZoom2, so a larger value leaves the fully pinched-out view
	/// tighter.
	/// </summary>
	public float ManualPinchModifier;
	/// <summary>
	/// When set at Start the level opens zoomed out: the background shrinks, pinch is set and
	/// Unpinch is invoked after 4 seconds. Update eases toward the border box centre and PinchZoom
	/// while it stays set.
	/// </summary>
	public bool StartPinch;
	private UnityEngine.Vector2 curMiddlePoint;
	private UnityEngine.Vector2 prevMiddlePoint;
	/// <summary>
	/// Fixed at 0.05 in Awake. Three-finger drag multiplies the first finger's pixel delta by minus
	/// this value, so a 20 px swipe to the right moves the camera 1 world unit to the left in that
	/// frame.
	/// </summary>
	private float dragFactor;
	/// <summary>
	/// Per-frame camera offset from three-finger dragging, consumed in Update and zeroed when a
	/// pinch ends or the application pauses.
	/// </summary>
	private UnityEngine.Vector2 camDrag;
	public bool threefingerdrag;
	public bool threefingerActive;
	/// <summary>
	/// Counts consecutive touch frames with no active finger, starting from 0 again as soon as a
	/// finger is down. Frames 1 to 5 only count up to 5; the sixth empty frame in a row clears
	/// threefingerActive, so a brief gap in touch reports does not end a drag.
	/// </summary>
	public int PreventZeroFingersMistake;
	public float CamZoomSpeed;
	public float CamFollowSpeed;
	public float CamFollowSpeedZoomOut;
	public float CamXYFollowSpeed;
	public float CamZoomBackTime;
	public float CamZoomDepth;
	/// <summary>
	/// When set, after the level ends Update eases the camera toward CamEndPos (keeping its z) and
	/// the orthographic size toward CamEndZoomin, and CheckEndLevel waits longer before
	/// MoveGluddle.
	/// </summary>
	public bool CamEndMove;
	public UnityEngine.Vector3 CamEndPos;
	/// <summary>
	/// Integer delay in seconds used by CheckEndLevel and ToggleEndMenu. CheckEndLevel halves it
	/// with integer division, so a value of 3 gives 0.1 + 1 = 1.1 seconds before MoveGluddle.
	/// </summary>
	public int EndMenuDelay;
	public int CamEndZoomin;
	public bool CamLaunchpadCenter;
	/// <summary>
	/// Camera start position cut to whole units in Awake, for example 2.7 becomes 2 and -1.5
	/// becomes -1. Screen shake jitters around these values on any axis the camera does not follow.
	/// </summary>
	public int CamX;
	public int CamY;
	public bool CamLaunchpadReturn;
	public bool CamLaunchpadReturnX;
	public bool CamLaunchpadReturnY;
	public bool CamLaunchpadReturnZoom;
	public bool CamSlowMove;
	public int CamSlowMoveModifier;
	public float CamWaitTime;
	public UnityEngine.Vector3 ActiveBullPos;
	public bool CamLaunchpadCenterNow;
	public bool ZoomOutWhenShooting;
	public UnityEngine.Transform myTransform;
	/// <summary>
	/// SmoothDamp velocity state for the camera's x and y; it is carried across frames so following
	/// and zooming back ease smoothly instead of restarting each frame.
	/// </summary>
	private UnityEngine.Vector2 CamVelocity;
	public float CamSizeVel;
	/// <summary>
	/// SmoothDamp velocity state used only when Update smooths the gluddle's speed into
	/// GluddleSpeed.
	/// </summary>
	public float GluddleDamp;
	public bool BorderReached;
	/// <summary>
	/// Largest orthographic size a pinch or scroll may reach, set once in Awake from the border
	/// box. A 60 by 30 box counts as wide (60 is more than 1.5 × 30) and gives 60/3 = 20 minus
	/// ManualPinchModifier; a 30 by 30 box gives 30/2 = 15 minus the modifier. Both results are
	/// truncated to int.
	/// </summary>
	public int PinchZoom;
	/// <summary>
	/// Pinch limit computed by CalcMaxPos from how far the gluddle has travelled; it is capped at
	/// PinchZoom.
	/// </summary>
	public int PinchZoom2;
	public bool scrollwheeling;
	public UnityEngine.Vector3 BorderBoxSize;
	public UnityEngine.Vector3 Gravity;
	public bool GravityShift;
	[NonSerialized]
	public static int GravityTransfer;
	[NonSerialized]
	public static bool ChangeGravity;
	[NonSerialized]
	public static bool GotoZero;
	[NonSerialized]
	public static bool GotoMinus180;
	[NonSerialized]
	public static int GravityY;
	public float GluddlePower;
	public float startAngle;
	public float extraPower;
	public UnityEngine.GameObject Bullet;
	public UnityEngine.GameObject Hinge;
	/// <summary>
	/// Toggles between 0 and 1 so that the body of FixedUpdate runs only on every second physics
	/// step.
	/// </summary>
	public int Halfrate;
	/// <summary>
	/// Toggles between 0 and 1 in Update: one frame reads the camera corners, the next compares
	/// them with the border limits.
	/// </summary>
	public int Halfrate2;
	public int Halfrate44;
	public float CamMainPosX;
	public float CamMainPosY;
	public float CamMainPosOSize;
	[NonSerialized]
	public static float DeltaTime;
	public bool GluddleSick;
	[NonSerialized]
	public static bool GluddleExcited;
	public bool InSpace;
	/// <summary>
	/// Flow state. SpawnGluddle and RespawnGluddle set 1 while the gluddle sits on the launchpad
	/// for aiming, LaunchGluddle sets 2 once it flies, and CheckEndLevel or the Menu button set 3.
	/// OnGUI shows the pause toggle only when it is not 0.
	/// </summary>
	public int state;
	public float ScreenWidth;
	public float ScreenHeight;
	public bool arrowdrag;
	public bool mousearrowdrag;
	public float rotatespeed;
	public UnityEngine.Vector3 shootangle;
	public UnityEngine.GameObject ArrowCircle;
	public UnityEngine.GameObject CamMain;
	public int OldDevice;
	public int LiteVersion;
	public float AutoGrowTime;
	public bool PreventAndroidSlip;
	/// <summary>
	/// Bit flags for end-of-level popups. SetScore adds 1 for a new best launch count and 2 for a
	/// new best time, giving 0 to 3. The switches here also accept 5, 7, 10, 11 and 15, whose extra
	/// parts add ShowGluddleChallenge (value 4) or ShowTimeChallenge (value 8).
	/// </summary>
	public int showhicheck;
	public int rotatedir;
	public int rotateaxis;
	public bool rotatelock;
	public UnityEngine.Rigidbody gluddle;
	public UnityEngine.Rigidbody gluddleClone;
	public UnityEngine.Material[] gluddletypes;
	public float MaxPosX;
	public float MinPosX;
	public float MaxPosY;
	public float MinPosY;
	public UnityEngine.GameObject sticker;
	/// <summary>
	/// Switch balls counted at Start. CheckSwitchBalls compares this with SwitchBallOnCount to
	/// decide whether all are lit.
	/// </summary>
	public int SwitchBallCount;
	public int SwitchBallOnCount;
	/// <summary>
	/// Colour index of the previous gluddle. SpawnGluddle rolls the static newColor until it
	/// differs from this one, so two gluddles in a row never share a material.
	/// </summary>
	public int lastColor;
	[NonSerialized]
	public static int newColor;
	public int stars;
	/// <summary>
	/// Level number: the loaded build index minus LevelOffset (5), or 56 when that result is not
	/// positive. nextlevel is one more, and NextLevelTrigger adds the offset back to load the next
	/// scene.
	/// </summary>
	public int thislevel;
	public int maxAllowedLevel;
	public int LevelOffset;
	public int nextlevel;
	public string NameOfThisLevel;
	[NonSerialized]
	public static bool onPC;
	public int TutorialState;
	public UnityEngine.GameObject FoundTension;
	public bool GluddleGlued;
	public bool GluddleJustUnglued;
	public bool CamWait;
	public bool RelaunchBool;
	public UnityEngine.GameObject hit;
	public bool gluddleTouch;
	public bool bulltouch;
	public bool bulltouchflag;
	public UnityEngine.GameObject touchedGluddle;
	public UnityEngine.GameObject gluddleSelection;
	public UnityEngine.GameObject gluddleSelection_clone;
	public bool gluddleRemoving;
	public UnityEngine.AudioClip[] FreezeSounds;
	public UnityEngine.AudioClip[] ExcitedSounds2;
	public int ExcitedNumber;
	public UnityEngine.AudioClip[] FreezeVoiceSounds;
	public UnityEngine.AudioClip[] LaunchSounds;
	public UnityEngine.AudioClip[] ImpatientSounds;
	public UnityEngine.AudioClip[] TouchGluddleSounds;
	public UnityEngine.AudioClip[] EasterEgg;
	public UnityEngine.AudioClip[] BullTouchSounds;
	public bool justlaunched;
	public UnityEngine.GUISkin PauseSkin;
	public bool Restarted;
	public UnityEngine.Texture EmptyTexture;
	public bool ButtonTouch;
	public UnityEngine.Rect PauseMenuRect;
	public bool PauseMenuOn;
	public float PauseLeft;
	public float PauseTop;
	public float PauseVspacer;
	public float PauseButtonWidth;
	public float PauseButtonHeight;
	public float PauseButtonSize;
	public float LeftSpacer;
	public float hratio;
	public float wratio;
	public float hcalc;
	public float vcalc;
	public float endbuttonh;
	public float endbuttonw;
	public bool TouchEnded;
	public float PrevGluddleSpeed;
	public float GluddleSpeed;
	[NonSerialized]
	public static int Ammo;
	public bool Endlevel;
	public int BullFlaggy;
	public UnityEngine.ParticleAnimator freezeburst;
	public UnityEngine.ParticleAnimator disappear;
	public int RotateGluddleCount;
	public UnityEngine.GameObject FingerCircle;
	public UnityEngine.Material[] FingerSkins;
	public int BullsEyeCounter;
	public bool EndMenuToggle;
	/// <summary>
	/// Best launch count saved for this level. Awake replaces a missing value (0) with 999, so the
	/// first clear with fewer than 999 launches counts as a record.
	/// </summary>
	public int PersonalRecord;
	public int BouncesPerSecond;
	public bool BounceCheck;
	/// <summary>
	/// Launches made this level. LaunchGluddle adds one, RespawnGluddle removes one, and SetScore
	/// stores at least 1.
	/// </summary>
	public int NumOfGluddles;
	[NonSerialized]
	public static int NumOfOis;
	[NonSerialized]
	public static int NumOfCoins;
	[NonSerialized]
	public static int BreakingBackThislevel;
	[NonSerialized]
	public static int DeepImpactThislevel;
	[NonSerialized]
	public static int DemonstrationThislevel;
	[NonSerialized]
	public static int AvalancheThislevel;
	[NonSerialized]
	public static int BallerinaThislevel;
	[NonSerialized]
	public static int OccupyThislevel;
	public int NumOfRevivedGluddle;
	public bool interAction;
	/// <summary>
	/// Input locks. downCatch and launchcatchcatch each swallow one release instead of launching;
	/// launchCatch and spawncatch block another spawn; clickCatch, stickerCatch and
	/// freezeclickcatch block launching and touch handling. MakeActive clears them 0.2 seconds
	/// after a spawn.
	/// </summary>
	public bool downCatch;
	public bool clickCatch;
	public bool launchCatch;
	public bool stickerCatch;
	public bool InPortal;
	public bool gluddleRoto;
	public bool doubleclickcatch;
	public bool launchcatchcatch;
	public bool freezeclickcatch;
	public bool spawncatch;
	/// <summary>
	/// Counts releases while the gluddle is off screen. The mouse path launches on the third such
	/// release (0, 1, then 2) and the touch path on the second; an on-screen launch sets it back to
	/// 0.
	/// </summary>
	public int NotOnScreenClick;
	/// <summary>
	/// Set to 5 in Awake. With 5, pressing on the arrow object counts as touching the cursor, and a
	/// touch end clears cursortouch.
	/// </summary>
	public int controlMethod;
	public bool cursortouch;
	public UnityEngine.Transform objecthit;
	public UnityEngine.Transform touchedBull;
	public MusicScript musicScript;
	public GluddleScript gluddleScript;
	public ArrowScript arrowScript;
	public UnityEngine.GameObject levelSelectmenu;
	public UnityEngine.GameObject levelSelectmenu_Clone;
	public int TimeStartoffset;
	public int HiTime;
	public string PausebuttonStyle;
	public LevelTitles leveltitles;
	/// <summary>
	/// Challenge data copied from LevelTitles at Start. levelchallengetime2 is indexed with
	/// thislevel, so it must have at least thislevel + 1 entries, which is 57 when the level falls
	/// back to 56.
	/// </summary>
	public UnityScript.Lang.Array levelchallengetime2;
	public UnityScript.Lang.Array levelchallengenumber2;
	public int levelchallenge_number;
	public int levelchallenge_time;
	public UnityEngine.GameObject BestNewGluddle;
	public UnityEngine.GameObject BestNewTime;
	public UnityEngine.GameObject GluddleChallenge;
	public UnityEngine.GameObject TimeChallenge;
	public bool ZoomNow;
	[NonSerialized]
	public static bool ZoomInNow2;
	[NonSerialized]
	public static bool ZoomOutNow;
	public bool ZoomBigNow;
	public UnityEngine.Transform mouseobjecthit;
	public float CamSize;
	public int InBullRange;
	public UnityEngine.GameObject BorderBox;
	/// <summary>
	/// World-space border box edges, set in Awake only for following cameras. A box centred at x 0
	/// with x scale 40 gives CamLeftMax -20 and CamRightMax 20.
	/// </summary>
	public float CamLeftMax;
	public float CamRightMax;
	public float CamTopMax;
	public float CamBottomMax;
	public bool LeftBorderReached;
	public bool RightBorderReached;
	public bool TopBorderReached;
	public bool BottomBorderReached;
	public float CamWidthHalf;
	public float CamHeightHalf;
	public UnityEngine.Vector3 Camlefttop;
	public UnityEngine.Vector3 Camrightbottom;
	public float Cheight;
	public float Cwidth;
	public UnityEngine.Camera CamMain2;
	public UnityEngine.GameObject Launchpad;
	public UnityEngine.GameObject Background;
	public backgroundcamscript backgroundScript;
	public UnityEngine.LineRenderer Line;
	public UnityEngine.LineRenderer sightLine1;
	/// <summary>
	/// Number of points simulatePath computes for the aiming trajectory, 10 by default.
	/// segmentScale is the world distance between two points.
	/// </summary>
	public int numVertices;
	public int maxnumofvertices;
	public float segmentScale;
	private UnityEngine.GameObject pathHitObject;
	private UnityEngine.Vector3[] pathPositions;
	public UnityEngine.GameObject Dot;
	/// <summary>
	/// Aiming dot objects. Start writes 10 dots into this array, so the array assigned in the
	/// inspector must hold at least 10 entries.
	/// </summary>
	public UnityEngine.GameObject[] Dots;
	public bool ThereArePortals;
	private UnityEngine.Vector3 dVec;
	private float minDist;
	private float maxDist;
	private float moveFactor;
	public bool pinch;
	public bool pinchblock;
	/// <summary>
	/// Touch count kept as a boxed object and cast back to int each time it is compared.
	/// </summary>
	private object nTouch;
	private UnityEngine.Touch touch1;
	private UnityEngine.Touch touch2;
	private UnityEngine.Touch touch3;
	private UnityEngine.Vector2 curDist;
	private UnityEngine.Vector2 prevDist;
	/// <summary>
	/// Zoom direction for scroll and pinch: positive zooms out and negative zooms in. For a pinch
	/// it is the previous finger distance minus the current one, so fingers moving together give a
	/// positive value.
	/// </summary>
	private float slide;
	private float mag;
	public bool OverridePauseButton;
	public bool LightPauseButton;
	public bool RestartWaiting;
	/// <summary>
	/// Bullseyes counted in Awake. ExcitedNumber starts at numBull - 1, and LoadExcitedSounds fills
	/// that many entries of ExcitedSounds2.
	/// </summary>
	public int numBull;
	public int SceneryPoints;
	/// <summary>
	/// Position of the latest bullseye rebound. RaiseStyleScore only shows a new rebound badge when
	/// this differs from PreviousBullReboundSpot.
	/// </summary>
	public UnityEngine.Vector3 BullReboundSpot;
	public UnityEngine.Vector3 PreviousBullReboundSpot;
	public int StylePoints;
	/// <summary>
	/// Hit chain bookkeeping: each bullseye hit raises both values, and SetBullScoreMultiplayer
	/// awards multiplier × hits × 1000 style points and then zeroes them.
	/// </summary>
	public int BullscoreMultiplyer;
	public int BullhitCounter;
	public UnityEngine.GameObject BullBadge;
	private UnityEngine.Vector3 camEndVelocity;
	public int ShowChallengePopups;
	public int DisableCameraShake;
	public UnityEngine.Font Font2;
	public int HiResPref;
	[NonSerialized]
	public static bool EnableSlowMode;
	public bool ForceSlowMode;
	[NonSerialized]
	public static float shakeInt;
	public float decrease;
	public float magnitude;

	/// <summary>
	/// Start values for fields. For public serialized fields these are only defaults that values
	/// saved with the scene replace on load.
	/// </summary>
	public MainLevelScript()
	{
		PauseMenuRect = new UnityEngine.Rect(0f, 0f, ScreenWidth, ScreenHeight);
		BounceCheck = true;
		levelchallengetime2 = new UnityScript.Lang.Array();
		levelchallengenumber2 = new UnityScript.Lang.Array();
		numVertices = 10;
		segmentScale = 3f;
		camEndVelocity = UnityEngine.Vector3.zero;
		decrease = 8f;
		magnitude = 2f;
	}
	public virtual void Awake()
	{
		HiResPref = UnityEngine.PlayerPrefs.GetInt("HiRes");
		// Time runs at a near-zero scale until Start sets it back to 1, so physics and timers
		// barely advance while the level is being set up.
		UnityEngine.Time.timeScale = 0.0000000001f;
		DisableCameraShake = UnityEngine.PlayerPrefs.GetInt("DisableCameraShake");
		ShowChallengePopups = UnityEngine.PlayerPrefs.GetInt("ShowChallengePopups");
		// The stored preference is overwritten here, so SetScore always clears showhicheck and
		// only schedules ToggleEndMenu after 2 seconds.
		ShowChallengePopups = 0;
		// ForceSlowMode wins over the saved preference. EnableSlowMode is static and is read by
		// the power, gravity and jump calculations across the level.
		if (!ForceSlowMode)
		{
			if (UnityEngine.PlayerPrefs.GetInt("EnableSlowMode") == 1)
			{
				EnableSlowMode = true;
			}
			else
			{
				EnableSlowMode = false;
			}
		}
		else
		{
			EnableSlowMode = true;
		}
		Invoke("LoadExcitedSounds", 0.5f);
		OldDevice = UnityEngine.PlayerPrefs.GetInt("OldDevice");
		// Used only to log the number of loaded game objects in debug builds.
		UnityScript.Lang.Array allGameObjects = (UnityScript.Lang.Array)(System.Array)(UnityEngine.GameObject[])UnityEngine.Resources.FindObjectsOfTypeAll(typeof(UnityEngine.GameObject));
		if (UnityEngine.Debug.isDebugBuild)
		{
			UnityEngine.Debug.Log("num of gameobjects " + allGameObjects.length);
		}
		useGUILayout = false;
		myTransform = transform;
		// Awake runs once per instance, so the inspector value is doubled exactly once per level
		// load.
		CamZoomDepth *= 2;
		// Outside slow mode gravity is set to -50 on y. The vector is written to the global
		// Physics.gravity, and later gravity shifts scale from this stored value.
		if (!EnableSlowMode)
		{
			Gravity.y = -50f;
		}
		UnityEngine.Physics.gravity = Gravity;
		// Clones named "BullDestroy(Clone)" are removed at load; other objects with the same tag
		// stay.
		UnityEngine.GameObject[] bullDestroyers = UnityEngine.GameObject.FindGameObjectsWithTag("BullDestroy");
		for (int i = 0; i < bullDestroyers.Length; i++)
		{
			if (bullDestroyers[i].name == "BullDestroy(Clone)")
			{
				UnityEngine.Object.Destroy(bullDestroyers[i]);
				if (UnityEngine.Debug.isDebugBuild)
				{
					UnityEngine.Debug.Log("Bulldestroy in this level! Removed for You!");
				}
			}
		}
		if (UnityEngine.GameObject.Find("GravityshiftBall"))
		{
			GravityShift = true;
		}
		numBull = UnityEngine.GameObject.FindGameObjectsWithTag("bullseye").Length;
		if (UnityEngine.Debug.isDebugBuild)
		{
			UnityEngine.Debug.Log("numBull " + numBull);
		}
		ExcitedNumber = numBull - 1;
		CamMain2 = UnityEngine.Camera.main;
		Launchpad = UnityEngine.GameObject.Find("Launchpad");
		Background = UnityEngine.GameObject.Find("Background");
		backgroundScript = (backgroundcamscript)Background.GetComponent(typeof(backgroundcamscript));
		// Only following cameras read the border box. Cheight and Cwidth are the visible world
		// height (twice the orthographic size) and width (height × aspect).
		if (CamFollowY || CamFollowX)
		{
			CamLaunchpadCenter = true;
			Cheight = 2 * UnityEngine.Camera.main.orthographicSize;
			Cwidth = Cheight * UnityEngine.Camera.main.aspect;
			BorderBox = UnityEngine.GameObject.Find("BorderBox");
		    BorderBoxSize = BorderBox.transform.localScale;
		    CamLeftMax = BorderBox.transform.position.x - (BorderBoxSize.x * 0.5f);
		    CamRightMax = BorderBox.transform.position.x + (BorderBoxSize.x * 0.5f);
		    CamBottomMax = BorderBox.transform.position.y - (BorderBoxSize.y * 0.5f);
		    CamTopMax = BorderBox.transform.position.y + (BorderBoxSize.y * 0.5f);
		}
		// A box is treated as wide when x is more than 1.5 × y; a static camera without a border
		// box reads a zero size and takes the second branch.
		if (!(BorderBoxSize.x <= BorderBoxSize.y + BorderBoxSize.y / 2f))
		{
			PinchZoom = (int)(BorderBoxSize.x / 3f - ManualPinchModifier);
			if (UnityEngine.Debug.isDebugBuild)
			{
				UnityEngine.Debug.Log("BorderBoxX>Y");
			}
		}
		else
		{
			PinchZoom = (int)(BorderBoxSize.y / 2f - ManualPinchModifier);
			if (UnityEngine.Debug.isDebugBuild)
			{
				UnityEngine.Debug.Log("BorderBoxY>X");
			}
		}
		if (UnityEngine.Debug.isDebugBuild)
		{
			UnityEngine.Debug.Log("PinchZoom " + PinchZoom);
		}
		CamZoomSpeed /= 2;
		interAction = false;
		if (OverridePauseButton)
		{
			if (LightPauseButton)
			{
				PausebuttonStyle = "Pausebuttonlight";
			}
			else
			{
				PausebuttonStyle = "Pausebuttondark";
			}
		}
		else if (backgroundcamscript.PausebuttonImg == 1)
		{
			PausebuttonStyle = "Pausebuttondark";
		}
		else
		{
			PausebuttonStyle = "Pausebuttonlight";
		}
		LevelOffset = 5;
		// Gameplay scenes start after five other scenes in the build, so build index 12 becomes
		// level 7 with nextlevel 8. An index of 5 or lower falls through to the standard level 56.
		thislevel = UnityEngine.Application.loadedLevel - LevelOffset;
		if (UnityEngine.Debug.isDebugBuild)
		{
			UnityEngine.Debug.Log("The loaded level is " + UnityEngine.Application.loadedLevel);
		}
		NameOfThisLevel = UnityEngine.PlayerPrefs.GetString("LoadedLevelName");
		if (UnityEngine.Debug.isDebugBuild)
		{
			UnityEngine.Debug.Log(NameOfThisLevel);
		}
		nextlevel = thislevel + 1;
		if (thislevel > 0)
		{
			int lastPlayed = UnityEngine.PlayerPrefs.GetInt("LastPlayed");
			int lastPlayed2 = UnityEngine.PlayerPrefs.GetInt("LastPlayed2");
			// LastPlayed2 still holds the level from the previous load when it is compared, so
			// loading the same level twice in a row marks this play as a restart.
			if (lastPlayed2 == thislevel)
			{
				Restarted = true;
				if (UnityEngine.Debug.isDebugBuild)
				{
					UnityEngine.Debug.Log("This is a restarted play!");
				}
			}
			else
			{
				Restarted = false;
			}
			UnityEngine.PlayerPrefs.SetInt("LastPlayed2", thislevel);
			UnityEngine.PlayerPrefs.SetInt("LastPlayed", thislevel);
		}
		else
		{
			thislevel = 56;
			if (UnityEngine.Debug.isDebugBuild)
			{
				UnityEngine.Debug.Log("standardlevel 56");
			}
		}
		// Levels up to 55, and any level that follows neither axis, use a static camera, which
		// skips the whole camera block in Update and blocks pinch and three-finger drag.
		if (thislevel <= 55)
		{
			if (UnityEngine.Debug.isDebugBuild)
			{
				UnityEngine.Debug.Log("below or equal to 55, staticCam!");
			}
			StaticCamera = true;
		}
		if (!CamFollowX && !CamFollowY)
		{
			StaticCamera = true;
		}
		if (UnityEngine.Application.loadedLevelName != "tutorial" && UnityEngine.Application.loadedLevelName != "levelselect_final")
		{
			TutorialState = UnityEngine.PlayerPrefs.GetInt("TutorialState");
			if (TutorialState == 0)
			{
				TutorialState = 1;
			}
		}
		PersonalRecord = UnityEngine.PlayerPrefs.GetInt("min" + thislevel);
		if (PersonalRecord == 0)
		{
			PersonalRecord = 999;
		}
		maxAllowedLevel = UnityEngine.PlayerPrefs.GetInt("MaxLevel");
		if (maxAllowedLevel == 0)
		{
			maxAllowedLevel = 1;
		}
		UnityEngine.Screen.sleepTimeout = 0;
		// Only an exact device model string of "iPad" gets the larger view size and the raised
		// camera.
		if (UnityEngine.SystemInfo.deviceModel == "iPad")
		{
			CamMain2.orthographicSize = 11.3f;
			UnityEngine.Vector3 position = CamMain2.transform.position;
			position.y = 1f;
			CamMain2.transform.position = position;
		}
		CamX = (int)UnityEngine.Camera.main.transform.position.x;
		CamY = (int)UnityEngine.Camera.main.transform.position.y;
		if (UnityEngine.Debug.isDebugBuild)
		{
			UnityEngine.Debug.Log("This level is " + thislevel);
		}
		ScreenWidth = UnityEngine.Screen.width;
		ScreenHeight = UnityEngine.Screen.height;
		if (OldDevice == 1)
		{
			UnityEngine.Application.targetFrameRate = 45;
		}
		else
		{
			UnityEngine.Application.targetFrameRate = 60;
		}
		// These equal ScreenWidth/960 and ScreenHeight/640.
		hcalc = 0.0010416667f * ScreenWidth;
		vcalc = 0.0015625f * ScreenHeight;
		float ratio = ScreenHeight / ScreenWidth;
		if (UnityEngine.Debug.isDebugBuild)
		{
			UnityEngine.Debug.Log("RATIO " + ratio);
		}
		if (!(ratio > 0.6f))
		{
			if (UnityEngine.Debug.isDebugBuild)
			{
				UnityEngine.Debug.Log("Probably 16:9 device - " + ratio);
			}
			PauseButtonHeight = 0.1875f * ScreenHeight;
			PauseVspacer = 0.055520833f * ScreenWidth;
		}
		else
		{
			PauseButtonHeight = 0.1875f * ScreenHeight;
			PauseVspacer = 0.055520833f * ScreenWidth;
		}
		// Pause layout in pixels as fractions of the screen. On a 960 by 640 screen the box starts
		// at x 87, buttons are 800 wide (drawn at half, 400), they start at x 278.4, and the pause
		// toggle is 100 px square.
		PauseLeft = 0.090625f * ScreenWidth;
		PauseTop = 0.05546875f * ScreenHeight;
		PauseButtonWidth = 0.8333333f * ScreenWidth;
		PauseButtonSize = 0.104166664f * ScreenWidth;
		LeftSpacer = 0.29f * ScreenWidth;
		// endbuttonh and endbuttonw scale fixed pixel sizes by these ratios; a 1280 px high screen
		// gives hratio 0.5 and an 80 × 0.5 = 40 px button height.
		hratio = 640f / ScreenHeight;
		if (hratio == 0)
		{
			hratio = 1f;
		}
		wratio = 960f / ScreenHeight;
		if (wratio == 0)
		{
			wratio = 1f;
		}
		endbuttonh = 80f * hratio;
		endbuttonw = 120f * wratio;
		InPortal = false;
		controlMethod = 5;
		EndMenuToggle = false;
		RotateGluddleCount = 0;
		clickCatch = false;
		launchCatch = false;
		stickerCatch = false;
		gluddleTouch = false;
		gluddleRoto = false;
		doubleclickcatch = false;
		launchcatchcatch = false;
		freezeclickcatch = false;
		GluddleGlued = false;
		rotatespeed = 24f;
		cursortouch = false;
		// One selection marker is created per level and parked far off screen at x -500;
		// ShowSelection moves it onto a selected gluddle.
		gluddleSelection_clone = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(gluddleSelection, new UnityEngine.Vector3(-500f, 0f, 3f), UnityEngine.Quaternion.identity);
		InBullRange = 0;
		gluddleRemoving = false;
		ArrowCircle = UnityEngine.GameObject.Find("Arrow");
		arrowScript = (ArrowScript)ArrowCircle.GetComponent(typeof(ArrowScript));
		if (UnityEngine.GameObject.Find("Portal_Orange") != null)
		{
			ThereArePortals = true;
		}
		pinch = false;
	    dVec = UnityEngine.Vector3.zero;
		minDist = 10f;
		maxDist = 30f;
		moveFactor = 1f;
		dragFactor = 0.05f;
		// An object named "AntiGravity" marks the level as in space: the pointer is shown instead
		// of the dotted line, and end-of-level gluddles do not fall.
		if (UnityEngine.GameObject.Find("AntiGravity"))
		{
			InSpace = true;
			if (UnityEngine.Debug.isDebugBuild)
			{
				UnityEngine.Debug.Log("we're in space!");
			}
		}
		shakeInt = 0f;
	}
	public virtual void Start()
	{
		if (!EnableSlowMode)
		{
			// Outside slow mode launch power is raised by the same 1.65 factor applied to
			// extraPower and to the air jump, to match the stronger gravity set in Awake.
			GluddlePower *= 1.65f;
		}
		TouchEnded = true;
		// Static counters survive scene loads, so each level zeroes them here before play.
		BreakingBackThislevel = 0;
		DeepImpactThislevel = 0;
		DemonstrationThislevel = 0;
		AvalancheThislevel = 0;
		BallerinaThislevel = 0;
		OccupyThislevel = 0;
		SceneryPoints = 0;
		StylePoints = 0;
		BullscoreMultiplyer = 0;
		BullhitCounter = 0;
		GotoMinus180 = false;
		GotoZero = false;
		GravityTransfer = 0;
		ChangeGravity = false;
		GravityY = (int)UnityEngine.Physics.gravity.y;
		// Used as the SmoothDamp smooth time when following the gluddle; scaled down once here
		// from the inspector value.
		CamXYFollowSpeed *= 0.1f;
		LiteVersion = UnityEngine.PlayerPrefs.GetInt("LiteVersion");
		if (UnityEngine.Debug.isDebugBuild)
		{
			UnityEngine.Debug.Log("LiteVersion from MLS" + LiteVersion);
		}
		CamSize = UnityEngine.Camera.main.orthographicSize;
		hit = UnityEngine.GameObject.Find("Arrow");
		// Any platform other than iPhone and Android takes the mouse path in Update; those two
		// take the touch path.
		if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.IPhonePlayer)
		{
			onPC = false;
		}
		else if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.Android)
		{
			onPC = false;
		}
		else
		{
			onPC = true;
		}
		musicScript = (MusicScript)UnityEngine.Camera.main.GetComponent(typeof(MusicScript));
		UnityEngine.AudioListener.volume = 1f;
		shootangle = new UnityEngine.Vector3(0f, 0f, startAngle);
		UnityEngine.GameObject.Find("Arrow").transform.eulerAngles = shootangle;
		BounceCheck = true;
		downCatch = false;
		// Counted again at Start; CheckEndLevel decreases it once per removed bullseye and ends
		// the level when it reaches 0.
		BullsEyeCounter = UnityEngine.GameObject.FindGameObjectsWithTag("bullseye").Length;
		SwitchBallCount = UnityEngine.GameObject.FindGameObjectsWithTag("switchball").Length;
		SwitchBallOnCount = 0;
		NumOfGluddles = 0;
		NumOfOis = 0;
		NumOfCoins = 0;
		Ammo = 0;
		leveltitles = (LevelTitles)GetComponent(typeof(LevelTitles));
		levelchallengetime2 = leveltitles.levelchallengetime;
		levelchallenge_time = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(levelchallengetime2[thislevel]);
		pathPositions = new UnityEngine.Vector3[numVertices];
		// The line renderer is created off screen and kept disabled; the path is shown through the
		// Dots.
		sightLine1 = (UnityEngine.LineRenderer)UnityEngine.Object.Instantiate(Line, new UnityEngine.Vector3(-100f, -100f, 3f), UnityEngine.Quaternion.identity);
		sightLine1.renderer.enabled = false;
		// Dot opacity fades along the path: with the dark pause style from 0.8 down to 0.08 in
		// steps of 0.08, otherwise from 0.5 down to 0.05.
		for (int dotIndex = 0; dotIndex < 10; dotIndex++)
		{
			UnityEngine.GameObject dot = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(Dot, new UnityEngine.Vector3(-100f, -100f, 3f), UnityEngine.Quaternion.identity);
			dot.gameObject.transform.Rotate(-90f, 0f, 0f);
			UnityEngine.Color color = dot.renderer.material.color;
			if (PausebuttonStyle == "Pausebuttondark")
			{
				color.a = 0.8f - dotIndex * 0.08f;
			}
			else
			{
				color.a = 0.5f - dotIndex * 0.05f;
			}
			dot.renderer.material.color = color;
			Dots[dotIndex] = dot.gameObject;
		}
		if (InSpace)
		{
			HideLine();
		}
		// The coroutine runs synchronously up to its first yield, so the colour loop may finish in
		// a later frame and state becomes 1 only then.
		StartCoroutine_Auto(SpawnGluddle());
		// The gluddle's travel extents start at the camera border limits; CalcMaxPos widens them
		// and three-finger drag keeps the camera inside them.
		MaxPosX = CamRightMax;
		MinPosX = CamLeftMax;
		MaxPosY = CamTopMax;
		MinPosY = CamBottomMax;
		if (CamLaunchpadCenter)
		{
			CamLaunchpadCenterNow = true;
		}
		else
		{
			CamLaunchpadCenterNow = false;
		}
		if (StartPinch)
		{
			backgroundScript.SmallerBG();
			pinch = true;
			Invoke("Unpinch", 4f);
		}
		UnityEngine.AudioListener.pause = false;
		UnityEngine.Time.timeScale = 1f;
		justlaunched = true;
		// Clears the input locks straight away for the first spawn; SpawnGluddle also schedules
		// its own MakeActive after 0.2 seconds.
		MakeActive();
	}
	public virtual void Unpinch()
	{
		// pinchblock stops the delayed StartPinch release from resetting a view the player is
		// still controlling.
		if (pinch && !pinchblock)
		{
			StartPinch = false;
			pinch = false;
			backgroundScript.LargerBGNOW();
		}
	}
	public virtual void ShowPauseMenu(int windowID)
	{
		// Runs on every GUI pass while the window is open, so time stays near-stopped and audio
		// stays paused for as long as the menu shows.
		UnityEngine.Time.timeScale = 0.00000001f;
		UnityEngine.AudioListener.pause = true;
		// Screens narrower than 800 px use the "Custom" styles; wider screens use default style
		// names and, with the hi-res preference, Font2.
		if (UnityEngine.Screen.width < 800)
		{
			UnityEngine.GUI.Box(new UnityEngine.Rect(PauseLeft, PauseTop, PauseButtonWidth, PauseButtonHeight + 20f), "Level " + thislevel + "\n" + NameOfThisLevel + string.Empty, "CustomBox");
			UnityEngine.GUI.skin = PauseSkin;
			if (!RestartWaiting)
			{
				// Buttons stack downward as (n + 1) × PauseTop + n × PauseButtonHeight. At 640 px
				// height PauseTop is 35.5 and the button height 120, so Resume, Restart and Menu
				// sit at y 191, 346.5 and 502.
				if (UnityEngine.GUI.Button(new UnityEngine.Rect(LeftSpacer, 2f * PauseTop + PauseButtonHeight, PauseButtonWidth / 2f, PauseButtonHeight), "Resume", "CustomButton"))
				{
					System.GC.Collect();
					UnityEngine.Time.timeScale = 1f;
					UnityEngine.AudioListener.pause = false;
					PauseMenuOn = false;
					// justlaunched is true from Start until the first launch and for 0.3 seconds
					// after each launch; in those windows resuming puts the gluddle back on the
					// launchpad. RespawnGluddle does nothing while a spawn is in progress or in
					// state 3.
					if (justlaunched)
					{
						RespawnGluddle();
					}
				}
				if (UnityEngine.GUI.Button(new UnityEngine.Rect(LeftSpacer, 3f * PauseTop + 2f * PauseButtonHeight, PauseButtonWidth / 2f, PauseButtonHeight), "Restart", "CustomButton"))
				{
					// RestartWaiting hides the buttons on the passes that remain before the
					// reload. Gravity statics and the camera roll are reset because statics carry
					// over into the reloaded scene.
					RestartWaiting = true;
					StoreStats();
					GravityTransfer = 0;
					GotoMinus180 = false;
					GotoZero = false;
					UnityEngine.Camera.main.transform.rotation = UnityEngine.Quaternion.Euler(0f, 0f, 0f);
					UnityEngine.Application.LoadLevel(UnityEngine.Application.loadedLevel);
				}
				if (UnityEngine.GUI.Button(new UnityEngine.Rect(LeftSpacer, 4f * PauseTop + 3f * PauseButtonHeight, PauseButtonWidth / 2f, PauseButtonHeight), "Menu", "CustomButton"))
				{
					StoreStats();
					musicScript.MusicState = 5;
					PauseMenuOn = false;
					state = 3;
					// Old devices go through a transfer scene, which reads the target scene name
					// from the GotoLevel preference.
					if (OldDevice == 1)
					{
						UnityEngine.PlayerPrefs.SetString("GotoLevel", "levelselect_final_gen3");
						UnityEngine.Application.LoadLevel("transfer_olddevice");
					}
					else
					{
						System.GC.Collect();
						UnityEngine.Application.LoadLevel("levelselect_final");
					}
				}
			}
		}
		else
		{
			if (HiResPref == 1)
			{
				UnityEngine.GUI.skin.font = Font2;
			}
			UnityEngine.GUI.Box(new UnityEngine.Rect(PauseLeft, PauseTop, PauseButtonWidth, PauseButtonHeight + 20f), "Level " + thislevel + "\n" + NameOfThisLevel + string.Empty);
			UnityEngine.GUI.skin = PauseSkin;
			if (!RestartWaiting)
			{
				if (UnityEngine.GUI.Button(new UnityEngine.Rect(LeftSpacer, 2f * PauseTop + PauseButtonHeight, PauseButtonWidth / 2f, PauseButtonHeight), "Resume"))
				{
					System.GC.Collect();
					UnityEngine.Time.timeScale = 1f;
					UnityEngine.AudioListener.pause = false;
					PauseMenuOn = false;
					if (justlaunched)
					{
						RespawnGluddle();
					}
				}
				if (UnityEngine.GUI.Button(new UnityEngine.Rect(LeftSpacer, 3f * PauseTop + 2f * PauseButtonHeight, PauseButtonWidth / 2f, PauseButtonHeight), "Restart"))
				{
					RestartWaiting = true;
					StoreStats();
					GotoMinus180 = false;
					GotoZero = false;
					UnityEngine.Camera.main.transform.rotation = UnityEngine.Quaternion.Euler(0f, 0f, 0f);
					GravityTransfer = 0;
					if (OldDevice == 1)
					{
						UnityEngine.Application.LoadLevel(UnityEngine.Application.loadedLevel);
					}
					else
					{
						System.GC.Collect();
						UnityEngine.Application.LoadLevel(UnityEngine.Application.loadedLevel);
					}
				}
				if (UnityEngine.GUI.Button(new UnityEngine.Rect(LeftSpacer, 4f * PauseTop + 3f * PauseButtonHeight, PauseButtonWidth / 2f, PauseButtonHeight), "Menu"))
				{
					StoreStats();
					musicScript.MusicState = 5;
					PauseMenuOn = false;
					state = 3;
					if (OldDevice == 1)
					{
						UnityEngine.PlayerPrefs.SetString("GotoLevel", "levelselect_final_gen3");
						UnityEngine.Application.LoadLevel("transfer_olddevice");
					}
					else
					{
						System.GC.Collect();
						UnityEngine.Application.LoadLevel("levelselect_final");
					}
				}
			}
		}
	}
	public virtual void OnGUI()
	{
		if (PauseMenuOn)
		{
			// ButtonTouch marks the input as taken by the GUI, so the following release does not
			// launch the gluddle.
			ButtonTouch = true;
			useGUILayout = true;
			UnityEngine.GUI.skin = PauseSkin;
			// After the level ends, the window draws only through DoWindow0, which is empty,
			// leaving a full-screen shade without buttons.
			if (!Endlevel)
			{
                UnityEngine.GUI.Window(0, new UnityEngine.Rect(0f, 0f, ScreenWidth, ScreenHeight), new UnityEngine.GUI.WindowFunction(ShowPauseMenu), EmptyTexture);
			}
			else
			{
                UnityEngine.GUI.Window(0, new UnityEngine.Rect(0f, 0f, ScreenWidth, ScreenHeight), new UnityEngine.GUI.WindowFunction(DoWindow0), EmptyTexture);
				if (UnityEngine.Debug.isDebugBuild)
				{
					UnityEngine.Debug.Log("show shade from menu");
				}
			}
		}
		else if (!Endlevel && state != 0)
		{
			UnityEngine.GUI.skin = PauseSkin;
			// GUI.Toggle returns the new state, so tapping the top-left button sets PauseMenuOn
			// and the menu appears on the next GUI pass.
			PauseMenuOn = UnityEngine.GUI.Toggle(new UnityEngine.Rect(0f, 0f, PauseButtonSize, PauseButtonSize), PauseMenuOn, string.Empty, PausebuttonStyle);
		}
	}
	public virtual void DoWindow0(int windowID)
	{
	}
	public virtual void FixedUpdate()
	{
		DeltaTime = UnityEngine.Time.deltaTime;
		// Only every second physics step clears ChangeGravity at either end of the roll range and
		// samples GravityY.
		if (Halfrate == 1)
		{
			Halfrate = 0;
			if (GravityShift)
			{
				if (GravityTransfer >= 0 || GravityTransfer <= -180)
				{
					ChangeGravity = false;
				}
				GravityY = (int)UnityEngine.Physics.gravity.y;
			}
		}
		else
		{
			Halfrate++;
		}
	}
	/// <summary>
	/// Sets camera return and centre requests for a fresh spawn; it does nothing while the player
	/// is pinching, so a manual zoom is not overridden.
	/// </summary>
	public virtual void ReturnToInnocence()
	{
		if (!pinch)
		{
			if (UnityEngine.Debug.isDebugBuild)
			{
				UnityEngine.Debug.Log("ReturnToInnocence");
			}
			if (CamCanZoomBig)
			{
				CamLaunchpadReturn = true;
				CamLaunchpadReturnX = false;
				CamLaunchpadReturnY = false;
				CamLaunchpadReturnZoom = false;
			}
			else
			{
				CamLaunchpadReturnX = false;
				CamLaunchpadReturnY = false;
				CamLaunchpadReturnZoom = false;
			}
			if (CamLaunchpadCenter)
			{
				CamLaunchpadCenterNow = true;
			}
			else
			{
				CamLaunchpadReturn = true;
				CamLaunchpadReturnX = false;
				CamLaunchpadReturnY = false;
				CamLaunchpadReturnZoom = false;
				InBullRange = 0;
				ZoomNow = false;
				ZoomBigNow = false;
				ZoomOutNow = false;
			}
		}
	}
	public virtual void CamWaitTrue()
	{
		if (UnityEngine.Debug.isDebugBuild)
		{
			UnityEngine.Debug.Log("CamWait");
		}
		CamWait = true;
		// Each call schedules its own CamWaitFalse, so with overlapping calls the earliest timer
		// ends the wait. While CamWait is set, Update skips gluddle following.
		Invoke("CamWaitFalse", CamWaitTime);
	}
	public virtual void CamWaitFalse()
	{
		CamWait = false;
	}
	public virtual void ZoomIn2()
	{
		if (!pinch)
		{
			ZoomInNow2 = true;
		}
	}
	public virtual void ZoomOut2()
	{
		if (!pinch)
		{
			ZoomInNow2 = false;
		}
	}
	public virtual void ZoomIn()
	{
		if (!pinch)
		{
			ZoomOutNow = false;
		}
	}
	public virtual void ZoomGluddle()
	{
		if (!pinch)
		{
			ZoomOutNow = false;
		}
	}
	public virtual void ZoomOut()
	{
		if (!pinch)
		{
			ZoomNow = false;
		}
	}
	public virtual void CalculateBullRange()
	{
	}
	public virtual void DeZoom()
	{
		if (!CamFollowY && !CamFollowX && !pinch)
		{
			ZoomOutNow = true;
		}
	}
	public virtual void StartWakeThem()
	{
		// Cancelling first keeps a single repeating timer, which wakes every rigidbody every 0.1
		// seconds until LateUpdate cancels it at the end of a gravity shift.
		CancelInvoke("Wake");
		InvokeRepeating("Wake", 0.1f, 0.1f);
	}
	public virtual void StopWakeThem()
	{
		CancelInvoke("Wake");
	}
	public virtual void Wake()
	{
		UnityEngine.Rigidbody[] bodies = UnityEngine.Object.FindObjectsOfType(typeof(UnityEngine.Rigidbody)) as UnityEngine.Rigidbody[];
		for (int i = 0; i < bodies.Length; i++)
		{
			bodies[i].WakeUp();
		}
	}
	public virtual void LateUpdate()
	{
		if (GravityShift)
		{
			if (ChangeGravity)
			{
				// Camera roll follows GravityTransfer while the shift runs.
				UnityEngine.Camera.main.transform.rotation = UnityEngine.Quaternion.Euler(0f, 0f, GravityTransfer);
			}
			// Each frame moves the roll one degree, so a full shift takes 180 frames.
			if (GotoMinus180)
			{
				if (GravityTransfer <= -180)
				{
					ChangeGravity = false;
					CancelInvoke("Wake");
				}
				else
				{
					ChangeGravity = true;
					GravityTransfer--;
				}
				// Gravity rises by Gravity.y / 180 × 2 per frame. With Gravity.y -50 that is about
				// 0.556 per frame, taking gravity from -50 toward +50 and stopping once the
				// sampled GravityY goes above 50.
				if (!(GravityY > UnityEngine.Mathf.Abs(Gravity.y)))
				{
					float newGravityY = UnityEngine.Physics.gravity.y - Gravity.y / 180f * 2f;
					UnityEngine.Vector3 gravity = UnityEngine.Physics.gravity;
					gravity.y = newGravityY;
					UnityEngine.Physics.gravity = gravity;
				}
			}
			if (GotoZero)
			{
				if (GravityTransfer >= 0)
				{
					ChangeGravity = false;
					CancelInvoke("Wake");
				}
				else
				{
					ChangeGravity = true;
					GravityTransfer++;
				}
				// The reverse step lowers gravity by the same amount until the sampled GravityY
				// drops below Gravity.y, which is -50 outside slow mode.
				if (!(GravityY < Gravity.y))
				{
					float newGravityY = UnityEngine.Physics.gravity.y + Gravity.y / 180f * 2f;
					UnityEngine.Vector3 gravity = UnityEngine.Physics.gravity;
					gravity.y = newGravityY;
					UnityEngine.Physics.gravity = gravity;
				}
			}
		}
	}
	public virtual void DramaticZoom()
	{
		// Repeated calls each schedule ResetZoom, so the earliest timer ends the zoom.
		if (!ZoomInNow2)
		{
			ZoomInNow2 = true;
		}
		Invoke("ResetZoom", DramaticZoomInReturnTime);
	}
	public virtual void ResetZoom()
	{
		ZoomInNow2 = false;
		ZoomBigNow = false;
	}
	public virtual void Update()
	{
		// Shake is skipped when the player disabled it and once the end menu has started.
		if (DisableCameraShake == 0 && !EndMenuToggle)
		{
			if (!(shakeInt >= 0))
			{
				shakeInt = 0f;
			}
			if (shakeInt != 0f)
			{
				// Exponential decay: at 60 frames per second and decrease 8 the strength shrinks
				// to about 0.87 of itself each frame, so a shake of 1 falls to about 0.014 after
				// half a second.
				shakeInt -= 1f * decrease * shakeInt * UnityEngine.Time.deltaTime;
			}
			UnityEngine.Transform camTransform = CamMain2.transform;
			if (!(shakeInt <= 0))
			{
				// On a followed axis the jitter is added to the current position and the follow
				// smoothing pulls it back; on a fixed axis it jitters around CamX or CamY, so the
				// camera comes back to its rest position.
				if (CamFollowX)
				{
					float shakeX = camTransform.position.x + UnityEngine.Random.Range(-magnitude * shakeInt, magnitude * shakeInt);
					UnityEngine.Vector3 shakePosition = camTransform.position;
					shakePosition.x = shakeX;
					camTransform.position = shakePosition;
				}
				else
				{
					float shakeX = CamX + UnityEngine.Random.Range(-magnitude * shakeInt, magnitude * shakeInt);
					UnityEngine.Vector3 shakePosition = camTransform.position;
					shakePosition.x = shakeX;
					camTransform.position = shakePosition;
				}
				if (CamFollowY)
				{
					float shakeY = camTransform.position.y + UnityEngine.Random.Range(-magnitude * shakeInt, magnitude * shakeInt);
					UnityEngine.Vector3 shakePosition = camTransform.position;
					shakePosition.y = shakeY;
					camTransform.position = shakePosition;
				}
				else
				{
					float shakeY = CamY + UnityEngine.Random.Range(-magnitude * shakeInt, magnitude * shakeInt);
					UnityEngine.Vector3 shakePosition = camTransform.position;
					shakePosition.y = shakeY;
					camTransform.position = shakePosition;
				}
			}
		}
		if (!Endlevel)
		{
			if (!StaticCamera)
			{
				// Snapshots of position and size are used as SmoothDamp start values throughout
				// this frame.
				CamMainPosX = CamMain2.transform.position.x;
				CamMainPosY = CamMain2.transform.position.y;
				CamMainPosOSize = CamMain2.orthographicSize;
				if (Halfrate2 == 1)
				{
					Halfrate2 = 0;
					// Top-left and bottom-right screen corners in world space; the next frame
					// compares them with the border limits, so the border flags lag by one frame.
					Camlefttop = CamMain2.ScreenToWorldPoint(new UnityEngine.Vector3(0f, CamMain2.pixelHeight, 0f));
					Camrightbottom = CamMain2.ScreenToWorldPoint(new UnityEngine.Vector3(CamMain2.pixelWidth, 0f, 0f));
				}
				else
				{
					if (CamFollowX)
					{
						if (!(Camlefttop.x >= CamLeftMax))
						{
							LeftBorderReached = true;
						}
						else
						{
							LeftBorderReached = false;
						}
						if (!(Camrightbottom.x <= CamRightMax))
						{
							RightBorderReached = true;
						}
						else
						{
							RightBorderReached = false;
						}
					}
					if (CamFollowY)
					{
						if (!(Camlefttop.y <= CamTopMax))
						{
							TopBorderReached = true;
						}
						else
						{
							TopBorderReached = false;
						}
						if (!(Camrightbottom.y >= CamBottomMax))
						{
							BottomBorderReached = true;
						}
						else
						{
							BottomBorderReached = false;
						}
					}
					Halfrate2++;
				}
				if (StartPinch)
				{
					// Negative slide means the player zoomed in, so the view returns to CamSize
					// and the gluddle; StartPinch ends once the size is within 0.2 of CamSize. At
					// slide 0, as at level start, the view zooms out to PinchZoom centred on the
					// border box.
					if (!(slide >= 0))
					{
						if (!(CamMainPosOSize > CamSize + 0.2f))
						{
							StartPinch = false;
						}
						else
						{
							CamMain2.orthographicSize = UnityEngine.Mathf.SmoothDamp(CamMainPosOSize, CamSize, ref CamSizeVel, 0.2f);
						}
						float newX = UnityEngine.Mathf.SmoothDamp(CamMainPosX, GluddleScript.GluddlePos.x, ref CamVelocity.x, CamZoomBackTime * DeltaTime);
						UnityEngine.Vector3 position = CamMain2.transform.position;
						position.x = newX;
						CamMain2.transform.position = position;
						float newY = UnityEngine.Mathf.SmoothDamp(CamMainPosY, GluddleScript.GluddlePos.y, ref CamVelocity.y, CamZoomBackTime * DeltaTime);
						position = CamMain2.transform.position;
						position.y = newY;
						CamMain2.transform.position = position;
						backgroundScript.LargerBG();
					}
					else
					{
						float newX = UnityEngine.Mathf.SmoothDamp(CamMainPosX, BorderBox.transform.position.x, ref CamVelocity.x, CamZoomBackTime * DeltaTime);
						UnityEngine.Vector3 position = CamMain2.transform.position;
						position.x = newX;
						CamMain2.transform.position = position;
						float newY = UnityEngine.Mathf.SmoothDamp(CamMainPosY, BorderBox.transform.position.y, ref CamVelocity.y, CamZoomBackTime * DeltaTime);
						position = CamMain2.transform.position;
						position.y = newY;
						CamMain2.transform.position = position;
						CamMain2.orthographicSize = UnityEngine.Mathf.SmoothDamp(CamMainPosOSize, PinchZoom, ref CamSizeVel, 0.4f);
						backgroundScript.SmallerBG();
					}
				}
				else if (threefingerdrag || (pinch && scrollwheeling))
				{
					if (threefingerdrag && threefingerActive)
					{
						float dragX = CamMain2.transform.position.x + camDrag.x;
						float dragY = CamMain2.transform.position.y + camDrag.y;
						// Each axis moves only if the new position stays strictly inside the
						// gluddle's travel extents, so dragging stops at the edge instead of
						// overshooting.
						if (!(dragX >= MaxPosX) && !(dragX <= MinPosX))
						{
							UnityEngine.Vector3 position = CamMain2.transform.position;
							position.x = dragX;
							CamMain2.transform.position = position;
						}
						if (!(dragY >= MaxPosY) && !(dragY <= MinPosY))
						{
							UnityEngine.Vector3 position = CamMain2.transform.position;
							position.y = dragY;
							CamMain2.transform.position = position;
						}
					}
					if (pinch && scrollwheeling)
					{
						// Scroll and pinch change the size 0.8 per frame: out while it is at most
						// PinchZoom, in while it is at least CamSize + 0.2. With CamSize 10,
						// zooming in stops below 10.2 and the pinch ends.
						if (!(slide <= 0) && !(CamMain2.orthographicSize > PinchZoom))
						{
							CamMain2.orthographicSize += 0.8f;
							backgroundScript.SmallerBG();
						}
						if (!(slide >= 0))
						{
							if (!(CamMain2.orthographicSize < CamSize + 0.2f))
							{
								CamMain2.orthographicSize -= 0.8f;
								backgroundScript.LargerBG();
							}
							else
							{
								pinch = false;
							}
						}
					}
				}
				else if (!CamWait)
				{
					// Camera speed from the gluddle velocity, smoothed, scaled by 0.1 and kept at
					// 1 or more. For cameras that follow only y, this runs on the border-check
					// frames, when Halfrate2 has just become 1.
					if (CamFollowX || (CamFollowY && Halfrate2 == 1))
					{
						GluddleSpeed = UnityEngine.Mathf.SmoothDamp(PrevGluddleSpeed, GluddleScript.Gluddlevelo, ref GluddleDamp, DeltaTime) * 0.1f;
						if (!(GluddleSpeed >= 1))
						{
							GluddleSpeed = 1f;
						}
					}
					if (CamFollowY)
					{
						float followY = UnityEngine.Mathf.SmoothDamp(CamMainPosY, GluddleScript.GluddlePos.y, ref CamVelocity.y, CamXYFollowSpeed);
						// At the top border only a downward step is taken, and at the bottom only
						// an upward one, so the camera can leave a border but not pass it.
						if (TopBorderReached)
						{
							if (!(followY >= CamMainPosY))
							{
								UnityEngine.Vector3 position = CamMain2.transform.position;
								position.y = followY;
								CamMain2.transform.position = position;
							}
						}
						else if (BottomBorderReached)
						{
							if (!(followY <= CamMainPosY))
							{
								UnityEngine.Vector3 position = CamMain2.transform.position;
								position.y = followY;
								CamMain2.transform.position = position;
							}
						}
						else
						{
							UnityEngine.Vector3 position = CamMain2.transform.position;
							position.y = followY;
							CamMain2.transform.position = position;
						}
						// A glued gluddle, or a smoothed speed of 3 or more (about 30 in raw
						// velocity), requests the wide zoom; slower movement drops it.
						if (GluddleGlued)
						{
							if (!ZoomBigNow)
							{
								ZoomBigNow = true;
							}
						}
						else if (!(GluddleSpeed >= 3f))
						{
							ZoomBigNow = false;
						}
						else if (!ZoomBigNow)
						{
							ZoomBigNow = true;
						}
					}
					if (CamFollowX)
					{
						float followX = UnityEngine.Mathf.SmoothDamp(CamMainPosX, GluddleScript.GluddlePos.x, ref CamVelocity.x, CamXYFollowSpeed);
						if (LeftBorderReached)
						{
							if (!(followX <= CamMainPosX))
							{
								UnityEngine.Vector3 position = CamMain2.transform.position;
								position.x = followX;
								CamMain2.transform.position = position;
							}
						}
						else if (RightBorderReached)
						{
							if (!(followX >= CamMainPosX))
							{
								UnityEngine.Vector3 position = CamMain2.transform.position;
								position.x = followX;
								CamMain2.transform.position = position;
							}
						}
						else
						{
							UnityEngine.Vector3 position = CamMain2.transform.position;
							position.x = followX;
							CamMain2.transform.position = position;
						}
						// Cameras that follow both axes already decided on zooming in the y block
						// above.
						if (!CamFollowY)
						{
							if (GluddleGlued)
							{
								if (!ZoomBigNow)
								{
									ZoomBigNow = true;
								}
							}
							else if (!(GluddleSpeed >= 3f))
							{
								ZoomBigNow = false;
							}
							else if (!ZoomBigNow)
							{
								ZoomBigNow = true;
							}
						}
					}
					if (CamFollowX || CamFollowY)
					{
						// The raw velocity is kept as the next frame's SmoothDamp start value.
						PrevGluddleSpeed = GluddleScript.Gluddlevelo;
					}
				}
				// Zoom priority: wide zoom first, then the dramatic zoom-in, then a return to
				// CamSize, and none of them while pinching. The wide zoom clears itself at its
				// target, but the follow code can set it again on the next frame.
				if (ZoomBigNow && !pinch)
				{
					BorderReached = false;
					if (CamCanZoomBig)
					{
						if (!(CamMain2.orthographicSize < CamSize + CamZoomDepthBig))
						{
							ZoomBigNow = false;
						}
						else
						{
							CamMain2.orthographicSize = UnityEngine.Mathf.SmoothDamp(CamMainPosOSize, CamSize + CamZoomDepthBig, ref CamSizeVel, 2f);
						}
					}
				}
				else if (ZoomInNow2 && !pinch)
				{
					if (DramaticZoomInAllowed)
					{
						CamMain2.orthographicSize = UnityEngine.Mathf.SmoothDamp(CamMainPosOSize, CamSize - DramaticZoomInDepth, ref CamSizeVel, 0.2f);
					}
				}
				else if (!ZoomBigNow && !pinch)
				{
					CamMain2.orthographicSize = UnityEngine.Mathf.SmoothDamp(CamMainPosOSize, CamSize, ref CamSizeVel, 0.2f);
				}
			}
		}
		else if (CamEndMove)
		{
			CamMain2.transform.position = UnityEngine.Vector3.SmoothDamp(CamMain2.transform.position, new UnityEngine.Vector3(CamEndPos.x, CamEndPos.y, CamMain2.transform.position.z), ref camEndVelocity, 0.3f);
			CamMain2.orthographicSize = UnityEngine.Mathf.SmoothDamp(CamMain2.orthographicSize, CamEndZoomin, ref CamSizeVel, 0.2f);
		}
		if (onPC)
		{
			UnityEngine.Vector2 mousePosition = new UnityEngine.Vector2(UnityEngine.Input.mousePosition.x, UnityEngine.Input.mousePosition.y);
			UnityEngine.Vector3 mouseWorldPosition = CamMain2.ScreenToWorldPoint(mousePosition);
			UnityEngine.Vector3 arrowScreenPosition = CamMain2.WorldToScreenPoint(hit.transform.position);
			UnityEngine.Vector2 arrowScreenPoint = new UnityEngine.Vector2(arrowScreenPosition.x, arrowScreenPosition.y);
			if (state == 1)
			{
				// Atan2(x, y) measures clockwise from straight up, and the result is turned into
				// counter-clockwise from the right. Mouse to the right gives 90 then 0 degrees;
				// mouse above gives 0 then 90; mouse to the left gives -90, then 270, then -180.
				UnityEngine.Vector2 direction = mousePosition - arrowScreenPoint;
				float angle = UnityEngine.Mathf.Atan2(direction.x, direction.y) * UnityEngine.Mathf.Rad2Deg;
				if (!(angle >= 0))
				{
					angle += 360f;
				}
				angle = angle * -1f + 90f;
				hit.transform.eulerAngles = new UnityEngine.Vector3(0f, 0f, angle);
				shootangle = hit.transform.eulerAngles;
				if (gluddleClone)
				{
					gluddleClone.transform.eulerAngles = shootangle;
				}
				// Extra launch power grows with steepness. With gravity down, aiming between 0 and
				// 180 degrees adds the angle up to 90 and 180 minus the angle beyond, so 60 and
				// 120 both add 60. With gravity up the same is done for 180 to 360, with a peak at
				// 270.
				extraPower = 0f;
				if (gluddleClone)
				{
					float angleZ = gluddleClone.transform.eulerAngles.z;
					if (!(UnityEngine.Physics.gravity.y <= 0))
					{
						if (!(angleZ <= 180) && !(angleZ >= 360))
						{
							if (!(angleZ <= 270))
							{
								extraPower = angleZ * -1f + 360f;
							}
							else
							{
								extraPower = angleZ - 180f;
							}
						}
					}
					else if (!(UnityEngine.Physics.gravity.y >= 0))
					{
						if (!(angleZ <= 0) && !(angleZ >= 180))
						{
							if (!(angleZ <= 90))
							{
								extraPower = angleZ * -1f + 180f;
							}
							else
							{
								extraPower = angleZ;
							}
						}
					}
				}
				else if (UnityEngine.Debug.isDebugBuild)
				{
					UnityEngine.Debug.Log("no gluddleClone yet!");
				}
				if (!EnableSlowMode)
				{
					// Outside slow mode a straight-up 90 becomes 148.5.
					extraPower *= 1.65f;
				}
				simulatePath();
			}
			if (CamFollowY || CamFollowX)
			{
				// Scrolling only pinches on following cameras; a non-zero wheel value keeps
				// scrollwheeling set for that frame.
				if (UnityEngine.Input.GetAxis("Mouse ScrollWheel") != 0)
				{
					slide = UnityEngine.Input.GetAxis("Mouse ScrollWheel");
					pinch = true;
					scrollwheeling = true;
				}
				else
				{
					scrollwheeling = false;
				}
			}
			if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Mouse0))
			{
				// A new press stops the impatient animation timer and clears the rotation and
				// cursor state from the previous press.
				CancelInvoke("GluddleImpatient");
				rotatedir = 0;
				rotateaxis = 0;
				rotatelock = false;
				cursortouch = false;
				ButtonTouch = false;
				if (state == 1)
				{
					// While aiming, a press first looks for an object under the cursor; CheckTouch
					// returns this object's own transform when nothing is hit, which matches none
					// of the names below.
					objecthit = CheckTouch(mousePosition);
					if (objecthit)
					{
						if (gluddleClone.gameObject)
						{
							if ((controlMethod == 5 && objecthit.name == "Arrow") || objecthit.gameObject == gluddleClone.gameObject)
							{
								cursortouch = true;
							}
						}
						// Pressing the already selected gluddle or its marker removes it through
						// SetTouchGluddle, and gluddleRemoving stops the following release from
						// launching.
						if (objecthit.gameObject == touchedGluddle || objecthit.name == "GluddleSelection(Clone)")
						{
							SetTouchGluddle();
							gluddleRemoving = true;
						}
						else if ((objecthit.gameObject != gluddleClone.gameObject && objecthit.name == "Gluddle(Clone)") || objecthit.name == "FrozenGluddle")
						{
							if (objecthit.name == "Gluddle(Clone)")
							{
								GluddleScript hitGluddleScript = (GluddleScript)objecthit.gameObject.GetComponent(typeof(GluddleScript));
								// Red-eyed or stuck gluddles cannot be selected.
								if (!hitGluddleScript.RedEye && !hitGluddleScript.GluddleStuck)
								{
									gluddleTouch = true;
									touchedGluddle = objecthit.collider.gameObject;
									ShowSelection();
								}
							}
							else if (objecthit.name == "FrozenGluddle")
							{
								FrozenGluddleScript frozenGluddleScript = (FrozenGluddleScript)objecthit.gameObject.GetComponent(typeof(FrozenGluddleScript));
								if (!frozenGluddleScript.RedEye && !frozenGluddleScript.GluddleStuck)
								{
									gluddleTouch = true;
									touchedGluddle = objecthit.gameObject;
									ShowSelection();
								}
							}
						}
						else
						{
							HideSelection();
							gluddleTouch = false;
						}
						// Only bullseyes without gravity react. bulltouchflag stops repeated
						// touches, and the reset is timed to 0.1 seconds before the next music
						// beat: BeatTime 12.5 with Timetime 12.2 gives a 0.2 second delay.
						if (objecthit.name == "BullsEye" && !objecthit.rigidbody.useGravity && objecthit.gameObject != gluddleClone.gameObject)
						{
							if (!bulltouchflag)
							{
								float bullDelay = MusicScript.BeatTime - MusicScript.Timetime - 0.1f;
								bulltouchflag = true;
								bulltouch = true;
								BullsEyeScript bullsEyeScript = (BullsEyeScript)objecthit.GetComponent(typeof(BullsEyeScript));
								bullsEyeScript.LookatPlayer = true;
								bullsEyeScript.NegativeBull();
								touchedBull = objecthit;
								Invoke("resetBulltouch", bullDelay);
							}
						}
						else if (objecthit.tag == "birthball" && objecthit.gameObject != gluddleClone.gameObject)
						{
							BirthBallScript birthBallScript = (BirthBallScript)objecthit.GetComponent(typeof(BirthBallScript));
							birthBallScript.StartShrink();
						}
						else
						{
							bulltouch = false;
						}
					}
					else
					{
						HideSelection();
						gluddleTouch = false;
					}
				}
				else if (!downCatch && !gluddleRoto && thislevel > 2)
				{
					if ((gluddleClone != null && state == 2) || state == 3)
					{
						// A click during the end sequence cancels the pending popups for the
						// current showhicheck and opens the end menu at once.
						if (Endlevel)
						{
							if (UnityEngine.Debug.isDebugBuild)
							{
								UnityEngine.Debug.Log("Skip by MouseClick " + showhicheck);
							}
							switch (showhicheck)
							{
							case 1:
								CancelInvoke("ShowBestNewGluddle");
								break;
							case 2:
								CancelInvoke("ShowBestNewTime");
								break;
							case 3:
								CancelInvoke("ShowBestNewGluddle");
								CancelInvoke("ShowBestNewTime");
								break;
							case 5:
								CancelInvoke("ShowBestNewGluddle");
								CancelInvoke("ShowGluddleChallenge");
								break;
							case 7:
								CancelInvoke("ShowBestNewGluddle");
								CancelInvoke("ShowGluddleChallenge");
								CancelInvoke("ShowBestNewTime");
								break;
							case 10:
								CancelInvoke("ShowBestNewTime");
								CancelInvoke("ShowTimeChallenge");
								break;
							case 11:
								CancelInvoke("ShowBestNewGluddle");
								CancelInvoke("ShowBestNewTime");
								CancelInvoke("ShowTimeChallenge");
								break;
							case 15:
								CancelInvoke("ShowBestNewGluddle");
								CancelInvoke("ShowGluddleChallenge");
								CancelInvoke("ShowBestNewTime");
								CancelInvoke("ShowTimeChallenge");
								break;
							}
							if (showhicheck != 0 && !EndMenuToggle)
							{
								CancelInvoke("ToggleEndMenu");
								ToggleEndMenu();
							}
							if (UnityEngine.Debug.isDebugBuild)
							{
								UnityEngine.Debug.Log("cancel levelchallenges etc and toggle endmenu");
							}
						}
						if (!GluddleGlued)
						{
							// Pickup 0 and 2 freeze the gluddle and count toward Occupy, 1 jumps
							// in the air, 3 shoots toward the cursor and 4 calls GoHinge. This
							// mouse switch has no default case, so any other value does nothing
							// here.
							switch (gluddleScript.Pickup)
							{
							case 0:
								OccupyThislevel++;
								FreezeGluddle();
								break;
							case 1:
								AirJump();
								break;
							case 2:
								FreezeGluddle();
								OccupyThislevel++;
								break;
							case 3:
								Shoot(mouseWorldPosition);
								if (ZoomOutWhenShooting)
								{
									ZoomOutNow = true;
								}
								break;
							case 4:
								GoHinge(mouseWorldPosition);
								break;
							}
						}
						else
						{
							// A glued gluddle is released with the launch power cut to an int
							// instead of running the pickup action.
							gluddleScript.UnGlueGluddle((int)GluddlePower);
							if (!pinch)
							{
								ZoomOutNow = true;
							}
						}
					}
				}
			}
			if (UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.Mouse0) && !clickCatch && !stickerCatch)
			{
				CancelInvoke("GluddleImpatient");
				cursortouch = false;
				// A pending downCatch or launchcatchcatch uses up this release instead of
				// launching.
				if (downCatch)
				{
					downCatch = false;
				}
				else if (launchcatchcatch)
				{
					launchcatchcatch = false;
				}
				else if (!ButtonTouch)
				{
					// A release after zooming ends the pinch rather than launching.
					if (pinch && !gluddleTouch && !gluddleRemoving)
					{
						pinch = false;
						StartPinch = false;
					}
					else if (!clickCatch && !stickerCatch && state == 1 && !gluddleTouch && !gluddleRemoving)
					{
						// Refreshes the static GluddlePos before the on-screen test.
						gluddleScript.CalcGluddlePos();
						UnityEngine.Vector3 gluddleScreenPosition = CamMain2.WorldToScreenPoint(GluddleScript.GluddlePos);
						if (gluddleScreenPosition.x < 0 || gluddleScreenPosition.x > UnityEngine.Screen.width || gluddleScreenPosition.y < 0 || !(gluddleScreenPosition.y <= UnityEngine.Screen.height))
						{
							if (UnityEngine.Debug.isDebugBuild)
							{
								UnityEngine.Debug.Log("Gluddle not on Screen, Dudl-Dude!");
							}
							// The third off-screen release launches. The counter stays at 2
							// afterwards, so later off-screen releases launch at once until an
							// on-screen launch sets it back to 0.
							if (NotOnScreenClick == 2)
							{
								LaunchGluddle();
							}
							else
							{
								NotOnScreenClick++;
							}
						}
						else
						{
							if (UnityEngine.Debug.isDebugBuild)
							{
								UnityEngine.Debug.Log("Gluddle on Screen Dudl-Dude so launch!");
							}
							NotOnScreenClick = 0;
							LaunchGluddle();
						}
					}
				}
				gluddleRemoving = false;
			}
		}
		else if (!PauseMenuOn)
		{
			// After a freeze all touch input is ignored until MakeActive clears freezeclickcatch.
			// The end-of-level tap skip below is reached only while the flag is set.
			if (!freezeclickcatch)
			{
				// Counts only fingers that are still down; Ended and Canceled touches are left
				// out.
				int fingerCount = 0;
				UnityEngine.Touch[] activeTouches = UnityEngine.Input.touches;
				for (int i = 0; i < activeTouches.Length; i++)
				{
					if (activeTouches[i].phase != UnityEngine.TouchPhase.Ended && activeTouches[i].phase != UnityEngine.TouchPhase.Canceled)
					{
						fingerCount++;
					}
				}
				if (fingerCount > 0)
				{
					if (UnityEngine.Debug.isDebugBuild)
					{
						UnityEngine.Debug.Log(fingerCount + " finger(s) touching the screen");
					}
					PreventZeroFingersMistake = 0;
				}
				else
				{
					if (PreventZeroFingersMistake > 4)
					{
						if (threefingerActive)
						{
							threefingerActive = false;
						}
					}
					else
					{
						PreventZeroFingersMistake++;
					}
					if (!TouchEnded)
					{
						TouchEnded = true;
						if (UnityEngine.Debug.isDebugBuild)
						{
							UnityEngine.Debug.Log("Ended");
						}
					}
				}
				// touch2 holds the value stored by an earlier frame's two- or three-finger branch,
				// not this frame's touches.
				if (fingerCount > 1 && touch2.phase == UnityEngine.TouchPhase.Began && TouchEnded)
				{
					TouchEnded = false;
					if (UnityEngine.Debug.isDebugBuild)
					{
						UnityEngine.Debug.Log("Start New");
					}
				}
				UnityEngine.Touch[] touches = UnityEngine.Input.touches;
				for (int j = 0; j < touches.Length; j++)
				{
					// Every pass of the loop reads the first finger's position, delta and world
					// point, while the phase comes from touches[j].
					UnityEngine.Vector2 touchPosition = UnityEngine.Input.GetTouch(0).position;
					UnityEngine.Vector2 touchDelta = UnityEngine.Input.GetTouch(0).deltaPosition;
					UnityEngine.Vector2 firstTouchPosition = UnityEngine.Input.touches[0].position;
					UnityEngine.Vector3 touchWorldPosition = new UnityEngine.Vector3(firstTouchPosition.x, firstTouchPosition.y, 1f);
					touchWorldPosition = CamMain2.ScreenToWorldPoint(touchWorldPosition);
					UnityEngine.Transform touchedObject = null;
					nTouch = UnityEngine.Input.touchCount;
					if ((int)nTouch == 1)
					{
						if (touches[j].phase == UnityEngine.TouchPhase.Began)
						{
							// Move events are ignored for 0.15 seconds after a finger lands, so a
							// small slip while tapping does not rotate the arrow.
							PreventAndroidSlip = true;
							Invoke("ResetAndroidSlip", 0.15f);
							CancelInvoke("GluddleImpatient");
							rotatedir = 0;
							rotateaxis = 0;
							rotatelock = false;
							cursortouch = false;
							ButtonTouch = false;
							if (state == 1)
							{
								touchedObject = CheckTouch(touchPosition);
								if (UnityEngine.Debug.isDebugBuild)
								{
									UnityEngine.Debug.Log(touchedObject);
								}
								if (touchedObject)
								{
									if (touchedObject.gameObject == touchedGluddle || touchedObject.name == "GluddleSelection(Clone)")
									{
										SetTouchGluddle();
										gluddleRemoving = true;
										gluddleTouch = false;
										bulltouch = false;
									}
									else if ((touchedObject.gameObject != gluddleClone.gameObject && touchedObject.name == "Gluddle(Clone)") || touchedObject.name == "FrozenGluddle")
									{
										if (touchedObject.name == "Gluddle(Clone)")
										{
											GluddleScript hitGluddleScript = (GluddleScript)touchedObject.gameObject.GetComponent(typeof(GluddleScript));
											if (!hitGluddleScript.RedEye && !hitGluddleScript.GluddleStuck)
											{
												gluddleTouch = true;
												bulltouch = false;
												touchedGluddle = touchedObject.gameObject;
												ShowSelection();
											}
										}
										else if (touchedObject.name == "FrozenGluddle")
										{
											FrozenGluddleScript frozenGluddleScript = (FrozenGluddleScript)touchedObject.gameObject.GetComponent(typeof(FrozenGluddleScript));
											if (!frozenGluddleScript.RedEye && !frozenGluddleScript.GluddleStuck)
											{
												gluddleTouch = true;
												bulltouch = false;
												touchedGluddle = touchedObject.gameObject;
												ShowSelection();
											}
										}
									}
									else if (touchedObject.name == "BullsEye" && !touchedObject.rigidbody.useGravity && touchedObject.gameObject != gluddleClone.gameObject)
									{
										if (!bulltouchflag)
										{
											// Unlike the mouse path, the reset falls exactly on
											// the beat and the bullseye does not turn toward the
											// player.
											float bullDelay = MusicScript.BeatTime - MusicScript.Timetime;
											bulltouchflag = true;
											bulltouch = true;
											BullsEyeScript bullsEyeScript = (BullsEyeScript)touchedObject.GetComponent(typeof(BullsEyeScript));
											bullsEyeScript.NegativeBull();
											touchedBull = touchedObject;
											Invoke("resetBulltouch", bullDelay);
										}
									}
									else if (touchedObject.tag == "birthball" && touchedObject.gameObject != gluddleClone.gameObject)
									{
										BirthBallScript birthBallScript = (BirthBallScript)touchedObject.GetComponent(typeof(BirthBallScript));
										birthBallScript.StartShrink();
									}
									else
									{
										HideSelection();
										// Touching anything else clears the selection;
										// gluddleTouch is kept while pinching so releasing the
										// pinch does not launch.
										if (!pinch)
										{
											gluddleTouch = false;
										}
										bulltouch = false;
									}
								}
							}
							else if (!downCatch && !gluddleRoto && thislevel > 2)
							{
								if ((gluddleClone != null && state == 2) || state == 3)
								{
									if (!GluddleGlued)
									{
										switch (gluddleScript.Pickup)
										{
										case 0:
											FreezeGluddle();
											OccupyThislevel++;
											break;
										case 1:
											AirJump();
											break;
										case 2:
											FreezeGluddle();
											OccupyThislevel++;
											break;
										case 3:
											Shoot(touchWorldPosition);
											if (ZoomOutWhenShooting)
											{
												ZoomOutNow = true;
											}
											break;
										case 4:
											GoHinge(touchWorldPosition);
											break;
										// Unlike the mouse path, an unknown Pickup value freezes
										// the gluddle.
										default:
											FreezeGluddle();
											OccupyThislevel++;
											break;
										}
									}
									else
									{
										gluddleScript.UnGlueGluddle((int)GluddlePower);
										if (!pinch)
										{
											ZoomOutNow = true;
										}
									}
								}
							}
						}
						else if (touches[j].phase == UnityEngine.TouchPhase.Moved && !PreventAndroidSlip)
						{
							if (state == 1 && thislevel > 1)
							{
								arrowdrag = true;
								float touchDistance = UnityEngine.Vector3.Distance(hit.transform.position, touchWorldPosition);
								// Rotation speed drops as the finger moves away from the arrow: 80
								// − 3 × distance, at least 5. A finger 10 units away gives 50, and
								// 25 or more gives 5.
								rotatespeed = 80 - touchDistance * 3;
								if (!(rotatespeed >= 5))
								{
									rotatespeed = 5;
								}
								if (UnityEngine.Debug.isDebugBuild)
								{
									UnityEngine.Debug.Log(touchDistance + "!!!!!!!!!!!!!!!!!!!!!" + rotatespeed);
								}
								// The signs depend on which side of the gluddle the finger is, so
								// with gravity down a finger circling the gluddle
								// counter-clockwise turns the arrow the same way in both axes.
								// Flipped gravity mirrors every sign.
								if (!(UnityEngine.Physics.gravity.y >= 0))
								{
									if (!(touchWorldPosition.y >= gluddleClone.transform.position.y))
									{
										hit.transform.Rotate(UnityEngine.Vector3.forward * touchDelta.x * DeltaTime * rotatespeed);
									}
									else
									{
										hit.transform.Rotate(UnityEngine.Vector3.forward * touchDelta.x * DeltaTime * -rotatespeed);
									}
									if (!(touchWorldPosition.x >= gluddleClone.transform.position.x))
									{
										hit.transform.Rotate(UnityEngine.Vector3.forward * touchDelta.y * DeltaTime * -rotatespeed);
									}
									else
									{
										hit.transform.Rotate(UnityEngine.Vector3.forward * touchDelta.y * DeltaTime * rotatespeed);
									}
								}
								else
								{
									if (!(touchWorldPosition.y >= gluddleClone.transform.position.y))
									{
										hit.transform.Rotate(UnityEngine.Vector3.forward * touchDelta.x * DeltaTime * -rotatespeed);
									}
									else
									{
										hit.transform.Rotate(UnityEngine.Vector3.forward * touchDelta.x * DeltaTime * rotatespeed);
									}
									if (!(touchWorldPosition.x >= gluddleClone.transform.position.x))
									{
										hit.transform.Rotate(UnityEngine.Vector3.forward * touchDelta.y * DeltaTime * rotatespeed);
									}
									else
									{
										hit.transform.Rotate(UnityEngine.Vector3.forward * touchDelta.y * DeltaTime * -rotatespeed);
									}
								}
								shootangle = hit.transform.eulerAngles;
								gluddleClone.transform.eulerAngles = shootangle;
								extraPower = 0f;
								float angleZ = gluddleClone.transform.eulerAngles.z;
								if (!(UnityEngine.Physics.gravity.y <= 0))
								{
									if (!(angleZ <= 180) && !(angleZ >= 360))
									{
										if (!(angleZ <= 270))
										{
											extraPower = angleZ * -1f + 360f;
										}
										else
										{
											extraPower = angleZ - 180f;
										}
									}
								}
								else if (!(UnityEngine.Physics.gravity.y >= 0))
								{
									if (!(angleZ <= 0) && !(angleZ >= 180))
									{
										if (!(angleZ <= 90))
										{
											extraPower = angleZ * -1f + 180f;
										}
										else
										{
											extraPower = angleZ;
										}
									}
								}
								if (!EnableSlowMode)
								{
									extraPower *= 1.65f;
								}
								simulatePath();
							}
						}
						else if (touches[j].phase == UnityEngine.TouchPhase.Ended)
						{
							if (UnityEngine.Debug.isDebugBuild)
							{
								UnityEngine.Debug.Log("------------- Finger left " + fingerCount);
							}
							if (UnityEngine.Debug.isDebugBuild)
							{
								UnityEngine.Debug.Log("finger ended");
							}
							rotatedir = 0;
							rotateaxis = 0;
							rotatelock = false;
							if (controlMethod == 5)
							{
								cursortouch = false;
							}
							if (downCatch)
							{
								downCatch = false;
							}
							else if (launchcatchcatch)
							{
								launchcatchcatch = false;
							}
							else if (!ButtonTouch)
							{
								// Lifting a finger after dragging the arrow only ends the drag,
								// without launching.
								if (arrowdrag)
								{
									arrowdrag = false;
								}
								else
								{
									if (UnityEngine.Debug.isDebugBuild)
									{
										UnityEngine.Debug.Log("gluddletouch " + gluddleTouch + " gluddleremoving " + gluddleRemoving);
									}
									if (pinch && !gluddleTouch && !gluddleRemoving)
									{
										if (UnityEngine.Debug.isDebugBuild)
										{
											UnityEngine.Debug.Log("pinch && !gluddleTouch && !gluddleRemoving");
										}
										pinch = false;
										StartPinch = false;
										camDrag = new UnityEngine.Vector2(0f, 0f);
										backgroundScript.LargerBGNOW();
									}
									else if (threefingerdrag && !threefingerActive && !gluddleClone.renderer.isVisible)
									{
										if (gluddleTouch || gluddleRemoving)
										{
											if (UnityEngine.Debug.isDebugBuild)
											{
												UnityEngine.Debug.Log("Touching frozen gluddle so cam op zn plek");
											}
										}
										else
										{
											if (UnityEngine.Debug.isDebugBuild)
											{
												UnityEngine.Debug.Log("fingerCount = " + fingerCount);
											}
											threefingerdrag = false;
											if (UnityEngine.Debug.isDebugBuild)
											{
												UnityEngine.Debug.Log("Stop threefingerdrag");
											}
										}
									}
									else
									{
										if (UnityEngine.Debug.isDebugBuild)
										{
											UnityEngine.Debug.Log("else ");
										}
										if (!clickCatch && !stickerCatch && state == 1 && !gluddleTouch && !gluddleRemoving)
										{
											if (threefingerdrag && !threefingerActive)
											{
												threefingerdrag = false;
											}
											gluddleScript.CalcGluddlePos();
											UnityEngine.Vector3 gluddleScreenPosition = CamMain2.WorldToScreenPoint(GluddleScript.GluddlePos);
											if (gluddleScreenPosition.x < 0 || gluddleScreenPosition.x > UnityEngine.Screen.width || gluddleScreenPosition.y < 0 || !(gluddleScreenPosition.y <= UnityEngine.Screen.height))
											{
												if (UnityEngine.Debug.isDebugBuild)
												{
													UnityEngine.Debug.Log("Gluddle not on Screen, Dudl-Dude!");
												}
												// Touch needs one less off-screen tap than the
												// mouse: the second off-screen tap launches.
												if (NotOnScreenClick == 1)
												{
													LaunchGluddle();
													if (UnityEngine.Debug.isDebugBuild)
													{
														UnityEngine.Debug.Log("Launch Gluddle by security check");
													}
												}
												else
												{
													if (UnityEngine.Debug.isDebugBuild)
													{
														UnityEngine.Debug.Log("Gluddle not on screen");
													}
													NotOnScreenClick++;
												}
											}
											else
											{
												if (UnityEngine.Debug.isDebugBuild)
												{
													UnityEngine.Debug.Log("Gluddle on Screen so launch!");
												}
												NotOnScreenClick = 0;
												LaunchGluddle();
											}
										}
									}
								}
							}
							gluddleRemoving = false;
							if (UnityEngine.Debug.isDebugBuild)
							{
								UnityEngine.Debug.Log("gluddleremoving to false");
							}
						}
					}
					if ((int)nTouch == 2 && !threefingerActive)
					{
						if (UnityEngine.Debug.isDebugBuild)
						{
							UnityEngine.Debug.Log("pinch 2");
						}
						if (UnityEngine.Debug.isDebugBuild)
						{
							UnityEngine.Debug.Log("Threefingeractive " + threefingerActive);
						}
						if (state == 1 && !StaticCamera)
						{
							if (UnityEngine.Debug.isDebugBuild)
							{
								UnityEngine.Debug.Log("ntouch=2 and state=1 and moving Cam");
							}
							touch1 = UnityEngine.Input.GetTouch(0);
							touch2 = UnityEngine.Input.GetTouch(1);
							dVec = UnityEngine.Vector3.zero;
							if (touch1.phase == UnityEngine.TouchPhase.Moved && touch2.phase == UnityEngine.TouchPhase.Moved)
							{
								pinch = true;
								scrollwheeling = true;
								// Pinch distance change: fingers going from 300 px to 280 px apart
								// give slide 20, which zooms out in Update. moveFactor scales the
								// value and is 1.
								curDist = touch1.position - touch2.position;
								prevDist = touch1.position - touch1.deltaPosition - (touch2.position - touch2.deltaPosition);
								slide = moveFactor * (prevDist.magnitude - curDist.magnitude);
							}
							else if (touch1.phase == UnityEngine.TouchPhase.Ended || touch2.phase == UnityEngine.TouchPhase.Ended)
							{
								scrollwheeling = false;
							}
						}
					}
					else if ((int)nTouch == 3 && state == 1 && !StaticCamera)
					{
						if (UnityEngine.Debug.isDebugBuild)
						{
							UnityEngine.Debug.Log("ntouch=3 and state=1");
						}
						touch1 = UnityEngine.Input.GetTouch(0);
						touch2 = UnityEngine.Input.GetTouch(1);
						touch3 = UnityEngine.Input.GetTouch(2);
						if (touch1.phase == UnityEngine.TouchPhase.Moved)
						{
							threefingerdrag = true;
							threefingerActive = true;
							// The camera moves against the finger so the scene follows it; the
							// first finger alone drives the offset.
							camDrag = touch1.deltaPosition * dragFactor * -1f;
						}
						else if (touch1.phase == UnityEngine.TouchPhase.Stationary && touch2.phase == UnityEngine.TouchPhase.Stationary && touch3.phase == UnityEngine.TouchPhase.Stationary)
						{
							if (UnityEngine.Debug.isDebugBuild)
							{
								UnityEngine.Debug.Log("all quiet!");
							}
							threefingerActive = false;
						}
						else if (touch1.phase == UnityEngine.TouchPhase.Ended && touch2.phase == UnityEngine.TouchPhase.Ended && touch3.phase == UnityEngine.TouchPhase.Ended)
						{
							if (UnityEngine.Debug.isDebugBuild)
							{
								UnityEngine.Debug.Log("all ended!");
							}
							threefingerActive = false;
						}
						else if (touch1.phase == UnityEngine.TouchPhase.Ended || touch2.phase == UnityEngine.TouchPhase.Ended || touch3.phase == UnityEngine.TouchPhase.Ended)
						{
							if (UnityEngine.Debug.isDebugBuild)
							{
								UnityEngine.Debug.Log("one or more ended!");
							}
						}
					}
				}
			}
			else if (Endlevel && UnityEngine.Input.touchCount > 0)
			{
				if (UnityEngine.Input.GetTouch(0).phase == UnityEngine.TouchPhase.Began)
				{
					if (UnityEngine.Debug.isDebugBuild)
					{
						UnityEngine.Debug.Log("Skip by Touch " + showhicheck);
					}
					switch (showhicheck)
					{
					case 1:
						CancelInvoke("ShowBestNewGluddle");
						break;
					case 2:
						CancelInvoke("ShowBestNewTime");
						break;
					case 3:
						CancelInvoke("ShowBestNewGluddle");
						CancelInvoke("ShowBestNewTime");
						break;
					case 5:
						CancelInvoke("ShowBestNewGluddle");
						CancelInvoke("ShowGluddleChallenge");
						break;
					case 7:
						CancelInvoke("ShowBestNewGluddle");
						CancelInvoke("ShowGluddleChallenge");
						CancelInvoke("ShowBestNewTime");
						break;
					case 10:
						CancelInvoke("ShowBestNewTime");
						CancelInvoke("ShowTimeChallenge");
						break;
					case 11:
						CancelInvoke("ShowBestNewGluddle");
						CancelInvoke("ShowBestNewTime");
						CancelInvoke("ShowTimeChallenge");
						break;
					case 15:
						CancelInvoke("ShowBestNewGluddle");
						CancelInvoke("ShowGluddleChallenge");
						CancelInvoke("ShowBestNewTime");
						CancelInvoke("ShowTimeChallenge");
						break;
					}
					if (showhicheck != 0 && !EndMenuToggle)
					{
						CancelInvoke("ToggleEndMenu");
						ToggleEndMenu();
					}
					if (UnityEngine.Debug.isDebugBuild)
					{
						UnityEngine.Debug.Log("cancel levelchallenges etc and toggle endmenu");
					}
				}
			}
		}
	}
	public virtual void ResetAndroidSlip()
	{
		PreventAndroidSlip = false;
	}
	public virtual void ResetPinchBlock()
	{
		pinchblock = false;
	}
	public virtual UnityEngine.Transform CheckTouch(UnityEngine.Vector2 screenPosition)
	{
		// Bit 10 set, then inverted, so the rays hit every layer except layer 10.
		int layerMask = 1024;
		layerMask = ~layerMask;
		UnityEngine.RaycastHit raycastHit;
		UnityEngine.Transform centerHit = null;
		UnityEngine.Transform topLeftHit = null;
		UnityEngine.Transform bottomLeftHit = null;
		UnityEngine.Transform bottomRightHit = null;
		UnityEngine.Transform topRightHit = null;
		float offset = 10f;
		// Five rays of length 200: at the point and 10 px off diagonally in each corner. This
		// makes small gluddles easier to hit.
		UnityEngine.Ray ray = CamMain2.ScreenPointToRay(screenPosition + new UnityEngine.Vector2(0f, 0f));
		if (UnityEngine.Physics.Raycast(ray, out raycastHit, 200f, layerMask))
		{
			centerHit = raycastHit.transform;
		}
		else
		{
			// A miss uses this object's own transform rather than null, so the result has a name
			// and the later truthiness checks are always met for centerHit.
			centerHit = transform;
		}
		ray = CamMain2.ScreenPointToRay(screenPosition + new UnityEngine.Vector2(-offset, offset));
		if (UnityEngine.Physics.Raycast(ray, out raycastHit, 200f, layerMask))
		{
			topLeftHit = raycastHit.transform;
		}
		else
		{
			topLeftHit = transform;
		}
		ray = CamMain2.ScreenPointToRay(screenPosition + new UnityEngine.Vector2(-offset, -offset));
		if (UnityEngine.Physics.Raycast(ray, out raycastHit, 200f, layerMask))
		{
			bottomLeftHit = raycastHit.transform;
		}
		else
		{
			bottomLeftHit = transform;
		}
		ray = CamMain2.ScreenPointToRay(screenPosition + new UnityEngine.Vector2(offset, -offset));
		if (UnityEngine.Physics.Raycast(ray, out raycastHit, 200f, layerMask))
		{
			bottomRightHit = raycastHit.transform;
		}
		else
		{
			bottomRightHit = transform;
		}
		ray = CamMain2.ScreenPointToRay(screenPosition + new UnityEngine.Vector2(offset, offset));
		if (UnityEngine.Physics.Raycast(ray, out raycastHit, 200f, layerMask))
		{
			topRightHit = raycastHit.transform;
		}
		else
		{
			topRightHit = transform;
		}
		// A gluddle clone found by any of the five rays wins over other objects; otherwise the
		// centre result is used.
		if (centerHit.name == "Gluddle(Clone)")
		{
			mouseobjecthit = centerHit;
		}
		else if (topLeftHit.name == "Gluddle(Clone)")
		{
			mouseobjecthit = topLeftHit;
		}
		else if (bottomLeftHit.name == "Gluddle(Clone)")
		{
			mouseobjecthit = bottomLeftHit;
		}
		else if (bottomRightHit.name == "Gluddle(Clone)")
		{
			mouseobjecthit = bottomRightHit;
		}
		else if (topRightHit.name == "Gluddle(Clone)")
		{
			mouseobjecthit = topRightHit;
		}
		else if (centerHit)
		{
			mouseobjecthit = centerHit;
		}
		else if (topLeftHit)
		{
			mouseobjecthit = topLeftHit;
		}
		else if (bottomLeftHit)
		{
			mouseobjecthit = bottomLeftHit;
		}
		else if (bottomRightHit)
		{
			mouseobjecthit = bottomRightHit;
		}
		else if (topRightHit)
		{
			mouseobjecthit = topRightHit;
		}
		else
		{
			mouseobjecthit = null;
		}
		return mouseobjecthit;
	}
	public virtual void resetjustlaunched()
	{
		justlaunched = false;
	}
	public virtual void LaunchGluddle()
	{
		// Marks a fresh launch for 0.3 seconds; Resume in the pause menu uses this to put a
		// just-launched gluddle back.
		justlaunched = true;
		Invoke("resetjustlaunched", 0.3f);
		CamLaunchpadCenterNow = false;
		gluddleScript.gluddleState = 3;
		gluddleScript.GluddleLaunch = false;
		gluddleClone.useGravity = true;
		gluddleClone.isKinematic = false;
		// AddRelativeForce reads the vector in the gluddle's local axes, which are rotated to the
		// aim angle here, so the push follows the arrow.
		gluddleClone.transform.eulerAngles = shootangle;
		// With gravity down the steepness bonus adds to the power; with gravity up it subtracts.
		// At exactly zero gravity neither branch applies any force.
		if (!(UnityEngine.Physics.gravity.y >= 0))
		{
			gluddleClone.AddRelativeForce(transform.right * (GluddlePower + extraPower));
		}
		else if (!(UnityEngine.Physics.gravity.y <= 0))
		{
			gluddleClone.AddRelativeForce(transform.right * (GluddlePower - extraPower));
		}
		PlayFreezeSound(LaunchSounds[UnityEngine.Random.Range(0, LaunchSounds.Length)], 1f, UnityEngine.Random.Range(0.2f, 0.3f));
		HideArrow();
		// The first launch starts the level music and records TimeStartoffset, so SetScore
		// measures play time from the first launch, not from level load.
		if (musicScript.MusicState == 1)
		{
			musicScript.MusicState = 2;
			musicScript.CompositionState = 0;
			TimeStartoffset = (int)UnityEngine.Time.fixedTime;
			musicScript.Block = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(musicScript.Composition[musicScript.CompositionState]);
			musicScript.Clip = -1;
		}
		NumOfGluddles++;
		clickCatch = false;
		state = 2;
	}
	public virtual void FreezeGluddle()
	{
		int freezeAction = 0;
		// Freezing is blocked while in a portal, red-eyed, during the freeze animation, during a
		// spawn or right after ungluing.
		if (gluddleClone != null && !InPortal && !gluddleScript.RedEye && !gluddleRoto && !spawncatch && !GluddleJustUnglued)
		{
			// The distance tests apply only to a moving or floating gluddle: within 2 units of the
			// launchpad it is respawned (action 1), and within 2 units of either portal nothing
			// happens (action 2).
			if (gluddleClone.useGravity || gluddleScript.Float)
			{
				freezeAction = 0;
				UnityEngine.Vector3 launchPosition = new UnityEngine.Vector3(myTransform.position.x, myTransform.position.y, 10f);
				if (!(UnityEngine.Vector3.Distance(gluddleClone.position, launchPosition) > 2f))
				{
					freezeAction = 1;
				}
				else if (ThereArePortals)
				{
					UnityEngine.GameObject orangePortal = UnityEngine.GameObject.Find("Portal_Orange");
					UnityEngine.Vector3 orangePosition = new UnityEngine.Vector3(orangePortal.transform.position.x, orangePortal.transform.position.y, 10f);
					if (!(UnityEngine.Vector3.Distance(gluddleClone.position, orangePosition) > 2f))
					{
						freezeAction = 2;
					}
					else
					{
						UnityEngine.GameObject bluePortal = UnityEngine.GameObject.Find("Portal_Blue");
						UnityEngine.Vector3 bluePosition = new UnityEngine.Vector3(bluePortal.transform.position.x, bluePortal.transform.position.y, 10f);
						if (!(UnityEngine.Vector3.Distance(gluddleClone.position, bluePosition) > 2f))
						{
							freezeAction = 2;
						}
					}
				}
			}
			if (freezeAction == 0)
			{
				freezeclickcatch = true;
				gluddleClone.rigidbody.useGravity = false;
				gluddleClone.rigidbody.isKinematic = true;
				// A frozen gluddle is fixed in place, but a Float gluddle stays non-kinematic so
				// it keeps drifting.
				gluddleClone.rigidbody.drag = 1f;
				if (gluddleScript.Float)
				{
					gluddleClone.isKinematic = false;
				}
				if (gluddleScript.Pickup != 0)
				{
					gluddleScript.ReleasePickup();
				}
				// Frozen gluddles silence every excited sound and clear the static excited flag.
				UnityEngine.GameObject[] excitedSounds = UnityEngine.GameObject.FindGameObjectsWithTag("gluddleexcitedsound");
				GluddleExcited = false;
				for (int i = 0; i < excitedSounds.Length; i++)
				{
					UnityEngine.AudioSource excitedSource = (UnityEngine.AudioSource)excitedSounds[i].GetComponent(typeof(UnityEngine.AudioSource));
					excitedSource.volume = 0f;
				}
				PlayFreezeSound(FreezeSounds[UnityEngine.Random.Range(0, FreezeSounds.Length)], 1f, 0.25f);
				PlayFreezeSound(FreezeVoiceSounds[UnityEngine.Random.Range(0, FreezeVoiceSounds.Length)], 1f, UnityEngine.Random.Range(0.17f, 0.25f));
				StartGluddleFreezeAnimation();
			}
			else if (freezeAction == 1)
			{
				RespawnGluddle();
			}
		}
	}
	public virtual void GlueGluddle(UnityEngine.GameObject glueBall)
	{
		if (gluddleClone)
		{
			if (UnityEngine.Debug.isDebugBuild)
			{
				UnityEngine.Debug.Log("glue gluddle!");
			}
			gluddleClone.rigidbody.useGravity = false;
			gluddleClone.rigidbody.velocity = new UnityEngine.Vector3(0f, 0f, 0f);
			gluddleScript.GluddleGlued = true;
			// Parenting makes the gluddle move with the glue ball; gravity is off and velocity is
			// zeroed first so it does not slide.
			gluddleClone.transform.parent = glueBall.gameObject.transform;
		}
	}
	public virtual System.Collections.IEnumerator SpawnGluddle()
	{
		// A spawn during the end state, while another spawn runs or during the freeze animation,
		// is dropped.
		if (state == 3 || launchCatch || gluddleRoto || spawncatch)
		{
			yield break;
		}
		BullscoreMultiplyer = 0;
		BullhitCounter = 0;
		// Locks stay set until MakeActive runs 0.2 seconds after the new gluddle appears.
		spawncatch = true;
		launchCatch = true;
		launchcatchcatch = true;
		GluddleGlued = false;
		GluddleScript.Gluddlevelo = 0;
		GluddleScript.GluddleSoundlevel = 0;
		ReturnToInnocence();
		MuteTensionSound();
		InBullRange = 0;
		// Rolls one colour per frame until it differs from lastColor; the yield spreads the
		// retries over frames.
		while (newColor == lastColor)
		{
			newColor = UnityEngine.Random.Range(0, gluddletypes.Length);
			yield return null;
		}
		lastColor = newColor;
		// Created off screen, then moved to this object's position at depth 10 once it is
		// kinematic and configured.
		gluddleClone = (UnityEngine.Rigidbody)UnityEngine.Object.Instantiate(gluddle, new UnityEngine.Vector3(-100f, -100f, 10f), UnityEngine.Quaternion.identity);
		gluddleClone.renderer.sharedMaterial = gluddletypes[newColor];
		gluddleClone.transform.eulerAngles = shootangle;
		gluddleClone.useGravity = false;
		gluddleClone.isKinematic = true;
		gluddleClone.transform.position = new UnityEngine.Vector3(transform.position.x, transform.position.y, 10f);
		gluddleClone.tag = "gluddle";
		gluddleScript = (GluddleScript)gluddleClone.GetComponent(typeof(GluddleScript));
		GluddleScript.GluddlePos = gluddleClone.transform.position;
		gluddleScript.CalcGluddlePos();
		gluddleScript.gluddleIdentity = newColor;
		gluddleScript.GluddleLaunch = true;
		gluddleScript.gluddleState = 1;
		ShowArrow();
		Invoke("MakeActive", 0.2f);
		state = 1;
		// Every 9.14 seconds of waiting on the launchpad the gluddle plays its impatient
		// animation; a press or release cancels the timer.
		InvokeRepeating("GluddleImpatient", 9.14f, 9.14f);
		CamLaunchpadCenterNow = true;
	}
	public virtual void RespawnGluddle()
	{
		// Reuses the current gluddle instead of creating one, using the same guards as
		// SpawnGluddle.
		if (state != 3 && !launchCatch && !gluddleRoto && !spawncatch)
		{
			BullscoreMultiplyer = 0;
			BullhitCounter = 0;
			spawncatch = true;
			launchCatch = true;
			launchcatchcatch = true;
			MuteTensionSound();
			if (!CamLaunchpadCenterNow)
			{
				// If the camera was not already centring on the launchpad, following pauses for
				// CamWaitTime.
				CamWaitTrue();
			}
			ReturnToInnocence();
			InBullRange = 0;
			PlayFreezeSound(FreezeVoiceSounds[UnityEngine.Random.Range(0, FreezeVoiceSounds.Length)], 1f, UnityEngine.Random.Range(0.17f, 0.25f));
			// Moves to the Launchpad object, not this object's position as SpawnGluddle does.
			gluddleClone.transform.position = new UnityEngine.Vector3(Launchpad.transform.position.x, Launchpad.transform.position.y, 10f);
			if (!GluddleGlued)
			{
				gluddleClone.transform.localScale = new UnityEngine.Vector3(2f, 2f, 2f);
			}
			gluddleClone.transform.eulerAngles = shootangle;
			gluddleClone.useGravity = false;
			gluddleClone.isKinematic = true;
			gluddleScript.GluddleLaunch = true;
			gluddleScript.gluddleState = 1;
			ShowArrow();
			// The retried launch is not counted.
			NumOfGluddles--;
			GluddleScript.Gluddlevelo = 0;
			GluddleScript.GluddleSoundlevel = 0;
			Invoke("MakeActive", 0.2f);
			if (UnityEngine.Debug.isDebugBuild)
			{
				UnityEngine.Debug.Log("Invoke MakeActive");
			}
			state = 1;
			gluddleScript.CalcGluddlePos();
		}
	}
	public virtual void MakeActive()
	{
		// Ends the spawn lockout by clearing every input and spawn lock and the portal flag.
		interAction = true;
		clickCatch = false;
		launchCatch = false;
		launchcatchcatch = false;
		downCatch = false;
		freezeclickcatch = false;
		spawncatch = false;
		InPortal = false;
		if (UnityEngine.Debug.isDebugBuild)
		{
			UnityEngine.Debug.Log("Execute MakeActive");
		}
	}
	public virtual void StartGluddleFreezeAnimation()
	{
		// For 0.3 seconds gluddleRoto blocks spawning, freezing and action clicks while the
		// gluddle spins.
		gluddleRoto = true;
		gluddleScript.RotateSpeed = new UnityEngine.Vector3(700f, 700f, 700f);
		Invoke("StopGluddleFreezeAnimation", 0.3f);
		UnityEngine.Object.Instantiate(freezeburst, new UnityEngine.Vector3(gluddleClone.transform.position.x, gluddleClone.transform.position.y, 10f), UnityEngine.Quaternion.identity);
	}
	public virtual void StopGluddleFreezeAnimation()
	{
		if (UnityEngine.Debug.isDebugBuild)
		{
			UnityEngine.Debug.Log("gluddle stop freeze anim");
		}
		// The frozen gluddle stays in the level and a new one spawns in its place.
		gluddleScript.Freeze = true;
		gluddleScript.gluddleState = 3;
		MusicScript.WeWantParticles = false;
		stickerCatch = false;
		gluddleRoto = false;
		StartCoroutine_Auto(SpawnGluddle());
	}
	public virtual void GluddleImpatient()
	{
		// No impatience once the end music (state 9) is playing.
		if (musicScript.MusicState != 9)
		{
			float scaleX = UnityEngine.Random.Range(2f, 2.2f);
			UnityEngine.Vector3 localScale = gluddleClone.transform.localScale;
			localScale.x = scaleX;
			gluddleClone.transform.localScale = localScale;
			float scaleY = UnityEngine.Random.Range(1.9f, 1.95f);
			localScale = gluddleClone.transform.localScale;
			localScale.y = scaleY;
			gluddleClone.transform.localScale = localScale;
			float scaleZ = UnityEngine.Random.Range(2.05f, 2.09f);
			localScale = gluddleClone.transform.localScale;
			localScale.z = scaleZ;
			gluddleClone.transform.localScale = localScale;
			// Range over ints excludes the maximum, so the draw is 1 to 499 and the easter egg
			// sound plays with a chance of 1 in 499.
			if (UnityEngine.Random.Range(1, 500) == 400)
			{
				PlayFreezeSound(EasterEgg[UnityEngine.Random.Range(0, EasterEgg.Length)], 1f, UnityEngine.Random.Range(0.3f, 0.3f));
			}
			else
			{
				PlayFreezeSound(ImpatientSounds[UnityEngine.Random.Range(0, ImpatientSounds.Length)], 1f, UnityEngine.Random.Range(0.3f, 0.4f));
			}
			// The squash is undone after 0.2 seconds by resetting every axis to 2.
			Invoke("GluddleSizeReset", 0.2f);
		}
	}
	public virtual void GluddleSizeReset()
	{
		UnityEngine.Vector3 localScale = gluddleClone.transform.localScale;
		localScale.x = 2f;
		gluddleClone.transform.localScale = localScale;
		localScale = gluddleClone.transform.localScale;
		localScale.y = 2f;
		gluddleClone.transform.localScale = localScale;
		localScale = gluddleClone.transform.localScale;
		localScale.z = 2f;
		gluddleClone.transform.localScale = localScale;
	}
	public virtual void CheckEndLevel()
	{
		if (UnityEngine.Debug.isDebugBuild)
		{
			UnityEngine.Debug.Log("Check end level");
		}
		// Each call counts one bullseye gone, so it must be called exactly once per bullseye
		// removed.
		BullsEyeCounter--;
		if (BullsEyeCounter == 0)
		{
			if (UnityEngine.Debug.isDebugBuild)
			{
				UnityEngine.Debug.Log("it is endlevel!");
			}
			Endlevel = true;
			state = 3;
			CamLaunchpadCenter = false;
			musicScript.MusicState = 9;
			Invoke("SetScore", 0.1f);
			if (CamEndMove)
			{
				// EndMenuDelay is halved with integer division: a delay of 3 starts MoveGluddle
				// after 1.1 seconds.
				Invoke("MoveGluddle", 0.1f + EndMenuDelay / 2);
			}
			else
			{
				Invoke("MoveGluddle", 0.1f);
			}
		}
	}
	public virtual void MoveGluddle()
	{
		NumOfRevivedGluddle = 0;
		if (UnityEngine.Debug.isDebugBuild)
		{
			UnityEngine.Debug.Log("MoveGluddle");
		}
		ArrowCircle.renderer.enabled = false;
		UnityEngine.GameObject[] gluddles = UnityEngine.GameObject.FindGameObjectsWithTag("gluddle");
		for (int i = 0; i < gluddles.Length; i++)
		{
			// Only visible gluddles are released; off-screen ones stay as they are.
			if (gluddles[i].renderer.isVisible)
			{
				StartCoroutine_Auto(MoveGluddleNow(gluddles[i]));
			}
		}
		HideArrow();
		// Tagged helpers are always removed, while signs and rocks are removed only when off
		// screen.
		UnityEngine.GameObject[] alwaysRemove = UnityEngine.GameObject.FindGameObjectsWithTag("alwaysremove");
		for (int j = 0; j < alwaysRemove.Length; j++)
		{
			UnityEngine.Object.Destroy(alwaysRemove[j]);
			if (UnityEngine.Debug.isDebugBuild)
			{
				UnityEngine.Debug.Log("destroy alwaysremove object (tutorial, ...");
			}
		}
		if (UnityEngine.Debug.isDebugBuild)
		{
			UnityEngine.Debug.Log("Remove non visible signs");
		}
		UnityEngine.GameObject[] signs = UnityEngine.GameObject.FindGameObjectsWithTag("sign");
		for (int k = 0; k < signs.Length; k++)
		{
			if (!signs[k].renderer.isVisible)
			{
				UnityEngine.Object.Destroy(signs[k]);
				if (UnityEngine.Debug.isDebugBuild)
				{
					UnityEngine.Debug.Log("destroy a sign off screen");
				}
			}
		}
		if (UnityEngine.Debug.isDebugBuild)
		{
			UnityEngine.Debug.Log("Remove non visible rocks");
		}
		UnityEngine.GameObject[] rocks = UnityEngine.GameObject.FindGameObjectsWithTag("rock");
		for (int l = 0; l < rocks.Length; l++)
		{
			if (!rocks[l].renderer.isVisible)
			{
				UnityEngine.Object.Destroy(rocks[l]);
				if (UnityEngine.Debug.isDebugBuild)
				{
					UnityEngine.Debug.Log("destroy a rock off screen");
				}
			}
		}
	}
	public virtual System.Collections.IEnumerator MoveGluddleNow(UnityEngine.GameObject endGluddle)
	{
		// The random wait staggers the release of the gluddles; the object may be destroyed during
		// it, hence the check.
		yield return new UnityEngine.WaitForSeconds(UnityEngine.Random.Range(0.1f, 0.6f));
		if (endGluddle)
		{
			if (!InSpace)
			{
				endGluddle.rigidbody.useGravity = true;
			}
			endGluddle.tag = "endgluddle";
			endGluddle.rigidbody.isKinematic = false;
			endGluddle.rigidbody.AddTorque(0f, 2f, 0f, UnityEngine.ForceMode.Impulse);
			// Integer ranges exclude the maximum, so x is −2 to 1, y is −1 or 0, and the impulse
			// is multiplied by 4 to 8.
			endGluddle.rigidbody.AddForce(new UnityEngine.Vector3(UnityEngine.Random.Range(-2, 2), UnityEngine.Random.Range(-1, 1), 0f) * UnityEngine.Random.Range(4, 9), UnityEngine.ForceMode.Impulse);
			// A gluddle carries one of three script types; the matching one clears the red eye or
			// resets the skin.
			GluddleScript endGluddleScript = (GluddleScript)endGluddle.GetComponent("GluddleScript");
			if (endGluddleScript)
			{
				endGluddleScript.RedEye = false;
			}
			else
			{
				FrozenGluddleScript frozenGluddleScript = (FrozenGluddleScript)endGluddle.GetComponent("FrozenGluddleScript");
				if (frozenGluddleScript)
				{
					frozenGluddleScript.ResetGluddleSkin();
				}
				else
				{
					FrozenGluddletronScript frozenGluddletronScript = (FrozenGluddletronScript)endGluddle.GetComponent("FrozenGluddletronScript");
					if (frozenGluddletronScript)
					{
						frozenGluddletronScript.ResetGluddleSkin();
					}
				}
			}
			if (endGluddleScript)
			{
				endGluddleScript.RedEye = false;
			}
			// Only the first eight released gluddles play a sound.
			if (NumOfRevivedGluddle < 8)
			{
				Invoke("PlayTheSoundAfterMoving", UnityEngine.Random.Range(0.1f, 0.9f));
				NumOfRevivedGluddle = NumOfRevivedGluddle + 1;
			}
		}
	}
	public virtual void PlayTheSoundAfterMoving()
	{
		PlayFreezeSound(LaunchSounds[UnityEngine.Random.Range(0, LaunchSounds.Length)], 1f, UnityEngine.Random.Range(0.4f, 0.45f));
		if (UnityEngine.Debug.isDebugBuild)
		{
			UnityEngine.Debug.Log("play freeze sound!");
		}
	}
	public virtual void SetScore()
	{
		// Clearing the newest unlocked level unlocks the next one.
		if (thislevel >= maxAllowedLevel)
		{
			int newMaxLevel = thislevel + 1;
			UnityEngine.PlayerPrefs.SetInt("MaxLevel", newMaxLevel);
			if (UnityEngine.Debug.isDebugBuild)
			{
				UnityEngine.Debug.Log("set Maxallowedlevel to " + newMaxLevel);
			}
		}
		musicScript.MusicState = 9;
		// A level cleared without a counted launch is stored as one launch.
		if (NumOfGluddles == 0)
		{
			NumOfGluddles = 1;
		}
		UnityEngine.PlayerPrefs.SetInt("minlast" + thislevel, NumOfGluddles);
		UnityEngine.PlayerPrefs.SetInt("numofoilast" + thislevel, NumOfOis);
		// Per-level results are stored under keys ending in the level number, and lifetime totals
		// are increased by this level's counts.
		int killBullTotal = UnityEngine.PlayerPrefs.GetInt("KillBullTotal") + numBull;
		UnityEngine.PlayerPrefs.SetInt("KillBullTotal", killBullTotal);
		UnityEngine.PlayerPrefs.SetInt("coinslast" + thislevel, NumOfCoins);
		UnityEngine.PlayerPrefs.SetInt("scenerypoints" + thislevel, SceneryPoints);
		UnityEngine.PlayerPrefs.SetInt("stylepoints" + thislevel, StylePoints);
		int breakingBack = UnityEngine.PlayerPrefs.GetInt("BreakingBack");
		int deepImpact = UnityEngine.PlayerPrefs.GetInt("DeepImpact");
		int demonstration = UnityEngine.PlayerPrefs.GetInt("Demonstration");
		int avalanche = UnityEngine.PlayerPrefs.GetInt("Avalanche");
		int ballerina = UnityEngine.PlayerPrefs.GetInt("Ballerina");
		int occupy = UnityEngine.PlayerPrefs.GetInt("Occupy");
		UnityEngine.PlayerPrefs.SetInt("BreakingBack", breakingBack + BreakingBackThislevel);
		UnityEngine.PlayerPrefs.SetInt("DeepImpact", deepImpact + DeepImpactThislevel);
		UnityEngine.PlayerPrefs.SetInt("Demonstration", demonstration + DemonstrationThislevel);
		UnityEngine.PlayerPrefs.SetInt("Avalanche", avalanche + AvalancheThislevel);
		UnityEngine.PlayerPrefs.SetInt("Ballerina", ballerina + BallerinaThislevel);
		UnityEngine.PlayerPrefs.SetInt("Occupy", occupy + OccupyThislevel);
		// Seconds since the first launch, rounded and at least 1.
		float playTime = UnityEngine.Mathf.Round(UnityEngine.Time.fixedTime - TimeStartoffset);
		if (!(playTime > 0f))
		{
			playTime = 1f;
		}
		UnityEngine.PlayerPrefs.SetInt("mintimelast" + thislevel, (int)playTime);
		showhicheck = 0;
		int recordToBeat;
		if (PersonalRecord == 0)
		{
			recordToBeat = 420000;
		}
		else
		{
			recordToBeat = PersonalRecord;
		}
		// A record is any launch count below the stored best, which is 999 when none is saved yet.
		if (NumOfGluddles < recordToBeat)
		{
			UnityEngine.PlayerPrefs.SetInt("min" + thislevel, NumOfGluddles);
			showhicheck++;
		}
		int bestTime = UnityEngine.PlayerPrefs.GetInt("mintime" + thislevel);
		// A missing best time becomes 400000 seconds, so any finished run beats it.
		if (bestTime == 0)
		{
			bestTime = 400000;
		}
		if (!(playTime >= bestTime))
		{
			UnityEngine.PlayerPrefs.SetInt("mintime" + thislevel, (int)playTime);
			showhicheck += 2;
		}
		// Levels 1, 2, 5 and 8 never show record popups.
		if (thislevel == 1 || thislevel == 2 || thislevel == 5 || thislevel == 8)
		{
			showhicheck = 0;
		}
		if (ShowChallengePopups == 0)
		{
			showhicheck = 0;
		}
		// Popups are spaced 2 seconds apart and the end menu follows the last one; with no popups
		// the end menu comes after 2 seconds.
		switch (showhicheck)
		{
		case 1:
			Invoke("ShowBestNewGluddle", 0.1f);
			Invoke("ToggleEndMenu", 2f);
			break;
		case 2:
			Invoke("ShowBestNewTime", 0.1f);
			Invoke("ToggleEndMenu", 2f);
			break;
		case 3:
			Invoke("ShowBestNewGluddle", 0.1f);
			Invoke("ShowBestNewTime", 2f);
			Invoke("ToggleEndMenu", 4f);
			break;
		case 5:
			Invoke("ShowBestNewGluddle", 0.1f);
			Invoke("ShowGluddleChallenge", 2f);
			Invoke("ToggleEndMenu", 4f);
			break;
		case 7:
			Invoke("ShowBestNewGluddle", 0.1f);
			Invoke("ShowGluddleChallenge", 2f);
			Invoke("ShowBestNewTime", 4f);
			Invoke("ToggleEndMenu", 6f);
			break;
		case 10:
			Invoke("ShowBestNewTime", 0.1f);
			Invoke("ShowTimeChallenge", 2f);
			Invoke("ToggleEndMenu", 4f);
			break;
		case 11:
			Invoke("ShowBestNewGluddle", 0.1f);
			Invoke("ShowBestNewTime", 2f);
			Invoke("ShowTimeChallenge", 4f);
			Invoke("ToggleEndMenu", 6f);
			break;
		case 15:
			Invoke("ShowBestNewGluddle", 0.1f);
			Invoke("ShowGluddleChallenge", 2f);
			Invoke("ShowBestNewTime", 4f);
			Invoke("ShowTimeChallenge", 6f);
			Invoke("ToggleEndMenu", 8f);
			break;
		default:
			Invoke("ToggleEndMenu", 2f);
			break;
		}
	}
	public virtual void ShowBestNewGluddle()
	{
		// Half the screen width across and a third of the width up, each offset by the camera's
		// world x and y, converted to world space at depth 1.
		UnityEngine.Vector3 popupPosition = CamMain2.ScreenToWorldPoint(new UnityEngine.Vector3(CamMain2.transform.position.x + UnityEngine.Screen.width / 2, CamMain2.transform.position.y + UnityEngine.Screen.width / 3, 1f));
		UnityEngine.Object.Instantiate(BestNewGluddle, popupPosition, UnityEngine.Quaternion.identity);
	}
	public virtual void ShowBestNewTime()
	{
		UnityEngine.Vector3 popupPosition = CamMain2.ScreenToWorldPoint(new UnityEngine.Vector3(CamMain2.transform.position.x + UnityEngine.Screen.width / 2, CamMain2.transform.position.y + UnityEngine.Screen.width / 3, 1f));
		UnityEngine.Object.Instantiate(BestNewTime, popupPosition, UnityEngine.Quaternion.identity);
	}
	public virtual void ShowGluddleChallenge()
	{
		UnityEngine.Vector3 popupPosition = CamMain2.ScreenToWorldPoint(new UnityEngine.Vector3(CamMain2.transform.position.x + UnityEngine.Screen.width / 2, CamMain2.transform.position.y + UnityEngine.Screen.width / 3, 1f));
		UnityEngine.Object.Instantiate(GluddleChallenge, popupPosition, UnityEngine.Quaternion.identity);
	}
	public virtual void ShowTimeChallenge()
	{
		UnityEngine.Vector3 popupPosition = CamMain2.ScreenToWorldPoint(new UnityEngine.Vector3(CamMain2.transform.position.x + UnityEngine.Screen.width / 2, CamMain2.transform.position.y + UnityEngine.Screen.width / 3, 1f));
		UnityEngine.Object.Instantiate(TimeChallenge, popupPosition, UnityEngine.Quaternion.identity);
	}
	public virtual void ToggleEndMenu()
	{
		if (UnityEngine.Debug.isDebugBuild)
		{
			UnityEngine.Debug.Log("Load GUITouch from resources");
		}
		// The end menu prefab is loaded from Resources now but only created later by
		// InstantiateEndmenu.
		levelSelectmenu = (UnityEngine.GameObject)UnityEngine.Resources.Load("GUITouchScroll", typeof(UnityEngine.GameObject));
		// From here on, camera shake stops, scenery points are no longer added and tap-skipping no
		// longer reopens the menu.
		EndMenuToggle = true;
		Invoke("ToggleEndMenuNow", 0.1f + EndMenuDelay);
		if (UnityEngine.Debug.isDebugBuild)
		{
			UnityEngine.Debug.Log("ToggleEndmenu");
		}
	}
	public virtual void ToggleEndMenuNow()
	{
		// Polls every 0.2 seconds until the music script reports the end sequence has started.
		if (musicScript.EndlevelAlreadyStarted)
		{
			if (OldDevice != 0)
			{
				UnityEngine.Resources.UnloadUnusedAssets();
			}
			if (UnityEngine.Debug.isDebugBuild)
			{
				UnityEngine.Debug.Log("unload unused assets");
			}
			Invoke("InstantiateEndmenu", 0.25f);
		}
		else
		{
			if (UnityEngine.Debug.isDebugBuild)
			{
				UnityEngine.Debug.Log("Wait for endmenu");
			}
			Invoke("ToggleEndMenuNow", 0.2f);
		}
	}
	public virtual void InstantiateEndmenu()
	{
		if (UnityEngine.Debug.isDebugBuild)
		{
			UnityEngine.Debug.Log("Instantiate GUITouch");
		}
		levelSelectmenu_Clone = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(levelSelectmenu, new UnityEngine.Vector3(0f, 0f, 10f), UnityEngine.Quaternion.identity);
	}
	public virtual void Shoot(UnityEngine.Vector3 targetPosition)
	{
		// A shot needs Ammo above 1; with 1 or less the pickup is dropped and the gluddle is back
		// to no pickup.
		if (Ammo > 1)
		{
			UnityEngine.GameObject bullet = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(Bullet, gluddleClone.transform.position, UnityEngine.Quaternion.identity);
			bullet.transform.LookAt(new UnityEngine.Vector3(targetPosition.x, targetPosition.y, 10f));
			// After LookAt the bullet's local forward points at the target, and the relative force
			// pushes along it.
			bullet.rigidbody.AddRelativeForce(transform.forward * 3000f);
			Ammo--;
			// The child named "Pickup" shrinks by 0.25 on each axis per shot.
			gluddleClone.transform.Find("Pickup").transform.localScale = gluddleClone.transform.Find("Pickup").transform.localScale - new UnityEngine.Vector3(0.25f, 0.25f, 0.25f);
		}
		else
		{
			gluddleScript.Pickup = 0;
			gluddleScript.ReleasePickup();
		}
	}
	public virtual void GoHinge(UnityEngine.Vector3 targetPosition)
	{
	}
	public virtual void AirJump()
	{
		float fastJumpForce = 1650f;
		int jumpForce = 1000;
		if (!EnableSlowMode)
		{
			jumpForce = (int)fastJumpForce;
		}
		if (state != 3)
		{
			// Resetting the rotation first makes the relative force act along world axes.
			gluddleClone.transform.rotation = UnityEngine.Quaternion.identity;
			// The jump pushes against gravity: up under normal gravity, down when gravity is
			// flipped.
			if (!(UnityEngine.Physics.gravity.y >= 0))
			{
				gluddleClone.AddRelativeForce(transform.up * jumpForce);
			}
			else
			{
				gluddleClone.AddRelativeForce(transform.up * -jumpForce);
			}
			PlayFreezeSound(LaunchSounds[UnityEngine.Random.Range(0, LaunchSounds.Length)], 1f, UnityEngine.Random.Range(0.15f, 0.2f));
		}
	}
	public virtual void CheckIfBullsEye()
	{
		if (musicScript.BullState == 1)
		{
			// BullFlaggy makes the next-level trigger fire only once, timed to
			// musicScript.idealTime.
			if (BullFlaggy == 0)
			{
				BullFlaggy = 1;
				Invoke("NextLevelTrigger", musicScript.idealTime - MusicScript.TimeFixedtime);
			}
		}
	}
	public virtual void ShowShade()
	{
		PauseMenuOn = true;
		if (UnityEngine.Debug.isDebugBuild)
		{
			UnityEngine.Debug.Log("show Shade");
		}
	}
	public virtual void RestartButMaxlevel()
	{
	}
	public virtual void ThisLevelTrigger()
	{
		if (UnityEngine.Debug.isDebugBuild)
		{
			UnityEngine.Debug.Log("pausemenuontrue");
		}
		UnityEngine.AudioListener.pause = true;
		// Reloading the current scene starts the level over.
		UnityEngine.Object.Destroy(levelSelectmenu_Clone);
		PauseMenuOn = true;
		UnityEngine.Resources.UnloadUnusedAssets();
		UnityEngine.Application.LoadLevel(UnityEngine.Application.loadedLevel);
	}
	public virtual void NextLevelTrigger()
	{
		shakeInt = 0f;
		if (UnityEngine.Debug.isDebugBuild)
		{
			UnityEngine.Debug.Log("pausemenuontrue");
		}
		UnityEngine.Object.Destroy(levelSelectmenu_Clone);
		PauseMenuOn = true;
		UnityEngine.Resources.UnloadUnusedAssets();
		// The last levels of a chapter and certain versions go to outro or extra-level scenes.
		// Narrow screens or old devices load a "_gen3" scene, sometimes through the transfer scene
		// via the GotoLevel preference.
		if (UnityEngine.Application.loadedLevelName == "level3_0087_gigagluddle")
		{
			CancelInvoke("CheckIfBullsEye");
			if (UnityEngine.Screen.width < 800)
			{
				UnityEngine.PlayerPrefs.SetString("GotoLevel", "outro_gen3");
				UnityEngine.Application.LoadLevel("transfer_olddevice");
			}
			else if (OldDevice == 1)
			{
				UnityEngine.PlayerPrefs.SetString("GotoLevel", "outro_gen3");
				UnityEngine.Application.LoadLevel("transfer_olddevice");
			}
			else
			{
				UnityEngine.Application.LoadLevel("outro");
			}
		}
		else if (UnityEngine.Application.loadedLevelName == "g2_ries_1007_towerofballs")
		{
			CancelInvoke("CheckIfBullsEye");
			if (UnityEngine.Screen.width < 800)
			{
				UnityEngine.PlayerPrefs.SetString("GotoLevel", "outro2_gen3");
				UnityEngine.Application.LoadLevel("transfer_olddevice");
			}
			else if (OldDevice == 1)
			{
				UnityEngine.PlayerPrefs.SetString("GotoLevel", "outro2_gen3");
				UnityEngine.Application.LoadLevel("transfer_olddevice");
			}
			else
			{
				UnityEngine.Application.LoadLevel("outro2");
			}
		}
		else if (UnityEngine.Application.loadedLevelName == "Bubbletub")
		{
			CancelInvoke("CheckIfBullsEye");
			if (UnityEngine.Screen.width < 800)
			{
				UnityEngine.Application.LoadLevel("askformorelevels_gen3");
			}
			else if (OldDevice == 1)
			{
				UnityEngine.PlayerPrefs.SetString("GotoLevel", "askformorelevels_gen3");
				UnityEngine.Application.LoadLevel("transfer_olddevice");
			}
			else
			{
				UnityEngine.Application.LoadLevel("askformorelevels");
			}
		}
		else if (UnityEngine.Application.loadedLevelName == "level3_0022_getoverit" && UnityEngine.Application.platform == UnityEngine.RuntimePlatform.Android && LiteVersion == 1)
		{
			if (UnityEngine.Debug.isDebugBuild)
			{
				UnityEngine.Debug.Log("level3_0022_getoverit and liteversion and Android!");
			}
			CancelInvoke("CheckIfBullsEye");
			if (UnityEngine.Screen.width < 800)
			{
				UnityEngine.Application.LoadLevel("askformorelevels2_gen3");
			}
			else if (OldDevice == 1)
			{
				UnityEngine.PlayerPrefs.SetString("GotoLevel", "askformorelevels2_gen3");
				UnityEngine.Application.LoadLevel("transfer_olddevice");
			}
			else
			{
				UnityEngine.Application.LoadLevel("askformorelevels2");
			}
		}
		else
		{
			CancelInvoke("CheckIfBullsEye");
			if (UnityEngine.Debug.isDebugBuild)
			{
				UnityEngine.Debug.Log("LiteVersion " + LiteVersion);
			}
			if (LiteVersion == 1)
			{
				if (UnityEngine.Application.loadedLevelName == "level3_0061_Tibbitappa")
				{
					if (UnityEngine.Screen.width < 800)
					{
						UnityEngine.Application.LoadLevel("askformorelevels_gen3");
					}
					else if (OldDevice == 1)
					{
						UnityEngine.PlayerPrefs.SetString("GotoLevel", "askformorelevels_gen3");
						UnityEngine.Application.LoadLevel("transfer_olddevice");
					}
					else
					{
						UnityEngine.Application.LoadLevel("askformorelevels");
					}
				}
				else
				{
					UnityEngine.PlayerPrefs.SetInt("TutorialState", 5);
					// Build index of the next level: level 7 at build index 12 has nextlevel 8 and
					// loads index 13.
					UnityEngine.Application.LoadLevel(nextlevel + LevelOffset);
				}
			}
			else
			{
				UnityEngine.PlayerPrefs.SetInt("TutorialState", 5);
				UnityEngine.Application.LoadLevel(nextlevel + LevelOffset);
			}
		}
	}
	public virtual void ShowArrow()
	{
		// In space the pointer replaces the dotted line; otherwise the pointer is hidden.
		if (InSpace)
		{
			arrowScript.ShowPointer();
		}
		else
		{
			arrowScript.HidePointer();
		}
		ArrowCircle.renderer.enabled = true;
		UnityEngine.Color arrowColor = ArrowCircle.renderer.material.color;
		arrowColor.a = 0.4f;
		ArrowCircle.renderer.material.color = arrowColor;
		ArrowCircle.transform.position = new UnityEngine.Vector3(transform.position.x, transform.position.y, 13f);
		AutoGrowTime = 0.1f;
		// Grows the arrow from its current size up to 15.
		Invoke("AutoGrowArrow", 0.01f);
		ShowLine();
	}
	public virtual void AutoGrowArrow()
	{
		// One unit per step. The delay goes from 0.05 seconds to about zero after the second step,
		// so most steps run a frame apart.
		if (!(ArrowCircle.transform.localScale.x >= 15))
		{
			float grownX = ArrowCircle.transform.localScale.x + 1;
			UnityEngine.Vector3 arrowScale = ArrowCircle.transform.localScale;
			arrowScale.x = grownX;
			ArrowCircle.transform.localScale = arrowScale;
			float grownY = ArrowCircle.transform.localScale.x;
			arrowScale = ArrowCircle.transform.localScale;
			arrowScale.y = grownY;
			ArrowCircle.transform.localScale = arrowScale;
			if (!(AutoGrowTime <= 0.01f))
			{
				AutoGrowTime -= 0.05f;
			}
			Invoke("AutoGrowArrow", AutoGrowTime);
		}
		else
		{
			UnityEngine.Vector3 arrowScale = ArrowCircle.transform.localScale;
			arrowScale.x = 15f;
			ArrowCircle.transform.localScale = arrowScale;
			arrowScale = ArrowCircle.transform.localScale;
			arrowScale.y = 15f;
			ArrowCircle.transform.localScale = arrowScale;
		}
	}
	public virtual void HideArrow()
	{
		arrowScript.HidePointer();
		HideLine();
		AutoGrowTime = 0.1f;
		Invoke("AutoShrinkArrow", 0.01f);
	}
	/// <summary>
	/// Same stepping as AutoGrowArrow, shrinking down to 4.
	/// </summary>
	public virtual void AutoShrinkArrow()
	{
		if (!(ArrowCircle.transform.localScale.x <= 4))
		{
			float shrunkX = ArrowCircle.transform.localScale.x - 1;
			UnityEngine.Vector3 arrowScale = ArrowCircle.transform.localScale;
			arrowScale.x = shrunkX;
			ArrowCircle.transform.localScale = arrowScale;
			float shrunkY = ArrowCircle.transform.localScale.x;
			arrowScale = ArrowCircle.transform.localScale;
			arrowScale.y = shrunkY;
			ArrowCircle.transform.localScale = arrowScale;
			if (!(AutoGrowTime <= 0.01f))
			{
				AutoGrowTime -= 0.05f;
			}
			Invoke("AutoShrinkArrow", AutoGrowTime);
		}
		else
		{
			UnityEngine.Vector3 arrowScale = ArrowCircle.transform.localScale;
			arrowScale.x = 4f;
			ArrowCircle.transform.localScale = arrowScale;
			arrowScale = ArrowCircle.transform.localScale;
			arrowScale.y = 4f;
			ArrowCircle.transform.localScale = arrowScale;
		}
	}
	public virtual void HideLine()
	{
		sightLine1.renderer.enabled = false;
		for (int i = 0; i < Dots.Length; i++)
		{
			Dots[i].renderer.enabled = false;
		}
	}
	public virtual void ShowLine()
	{
		simulatePath();
		// The line renderer stays hidden; the path shows only as dots, and not at all in space.
		sightLine1.renderer.enabled = false;
		if (!InSpace)
		{
			for (int i = 0; i < Dots.Length; i++)
			{
				Dots[i].renderer.enabled = true;
			}
		}
	}
	public virtual void flicker()
	{
		if (ArrowCircle.renderer.enabled)
		{
			ArrowCircle.renderer.enabled = false;
		}
		else
		{
			ArrowCircle.renderer.enabled = true;
		}
	}
	public virtual void ShowSelection()
	{
		if (touchedGluddle)
		{
			if (touchedGluddle.name == "Gluddle(Clone)")
			{
				// The marker sits slightly left of the gluddle and in front of it at depth 3. A
				// floating gluddle is held still while selected.
				gluddleSelection_clone.transform.position = new UnityEngine.Vector3(touchedGluddle.transform.position.x - 0.1f, touchedGluddle.transform.position.y, 3f);
				gluddleSelection_clone.renderer.enabled = true;
				GluddleScript touchedGluddleScript = (GluddleScript)touchedGluddle.GetComponent(typeof(GluddleScript));
				if (touchedGluddleScript.Float && touchedGluddle.rigidbody != null)
				{
					touchedGluddle.rigidbody.isKinematic = true;
				}
			}
			else if (touchedGluddle.name == "FrozenGluddle")
			{
				gluddleSelection_clone.transform.position = new UnityEngine.Vector3(touchedGluddle.transform.position.x - 0.1f, touchedGluddle.transform.position.y, 3f);
				gluddleSelection_clone.renderer.enabled = true;
				FrozenGluddleScript frozenGluddleScript = (FrozenGluddleScript)touchedGluddle.GetComponent(typeof(FrozenGluddleScript));
				if (frozenGluddleScript.Float && touchedGluddle.rigidbody != null)
				{
					touchedGluddle.rigidbody.isKinematic = true;
				}
			}
		}
	}
	public virtual void HideSelection()
	{
		if (touchedGluddle)
		{
			// Only these two names are handled; any other selected object stays in touchedGluddle.
			if (touchedGluddle.name == "Gluddle(Clone)")
			{
				GluddleScript touchedGluddleScript = (GluddleScript)touchedGluddle.GetComponent(typeof(GluddleScript));
				if (touchedGluddleScript.Float && touchedGluddle.rigidbody != null)
				{
					touchedGluddle.rigidbody.isKinematic = false;
				}
				gluddleSelection_clone.renderer.enabled = false;
				touchedGluddle = null;
			}
			else if (touchedGluddle.name == "FrozenGluddle")
			{
				FrozenGluddleScript frozenGluddleScript = (FrozenGluddleScript)touchedGluddle.GetComponent(typeof(FrozenGluddleScript));
				if (frozenGluddleScript.Float && touchedGluddle.rigidbody != null)
				{
					touchedGluddle.rigidbody.isKinematic = false;
				}
				gluddleSelection_clone.renderer.enabled = false;
				touchedGluddle = null;
			}
		}
	}
	public virtual void SetTouchGluddle()
	{
		if (gluddleTouch)
		{
			// The current gluddle's pickup is released before the selected one is destroyed with
			// particles and a sound.
			if (gluddleScript.Pickup != 0)
			{
				gluddleScript.ReleasePickup();
			}
			UnityEngine.Object.Instantiate(freezeburst, new UnityEngine.Vector3(touchedGluddle.transform.position.x, touchedGluddle.transform.position.y, 10f), UnityEngine.Quaternion.identity);
			UnityEngine.Object.Instantiate(disappear, new UnityEngine.Vector3(touchedGluddle.transform.position.x, touchedGluddle.transform.position.y, 10f), UnityEngine.Quaternion.identity);
			PlayFreezeSound(TouchGluddleSounds[UnityEngine.Random.Range(0, TouchGluddleSounds.Length)], UnityEngine.Random.Range(0.9f, 1.1f), UnityEngine.Random.Range(0.2f, 0.3f));
			UnityEngine.Object.Destroy(touchedGluddle);
			HideSelection();
			gluddleTouch = false;
		}
	}
	public virtual void resetBulltouch()
	{
		if (bulltouch)
		{
			PlayFreezeSound(BullTouchSounds[UnityEngine.Random.Range(0, BullTouchSounds.Length)], 1f, UnityEngine.Random.Range(0.3f, 0.4f));
		}
		// New bullseye touches are allowed 0.5 seconds later, when the bullseye turns back and
		// stops facing the player.
		Invoke("removeBulltouchflag", 0.5f);
	}
	public virtual void removeBulltouchflag()
	{
		bulltouchflag = false;
		if (touchedBull)
		{
			BullsEyeScript bullsEyeScript = (BullsEyeScript)touchedBull.GetComponent(typeof(BullsEyeScript));
			bullsEyeScript.PositiveBull();
			bullsEyeScript.LookatPlayer = false;
		}
	}
	public virtual void PlayFreezeSound(UnityEngine.AudioClip sound, float pitch, float volume)
	{
		if (UnityEngine.Debug.isDebugBuild)
		{
			UnityEngine.Debug.Log("play freeze sound");
		}
		// Each sound gets its own object, destroyed 0.1 seconds after the clip ends, so sounds can
		// overlap.
		UnityEngine.GameObject soundObject = new UnityEngine.GameObject("Temporary GameObject (Sound)");
		UnityEngine.AudioSource audioSource = (UnityEngine.AudioSource)soundObject.AddComponent(typeof(UnityEngine.AudioSource));
		audioSource.clip = sound;
		audioSource.pitch = pitch;
		audioSource.volume = volume;
		// Lower numbers win when voices run out; excited sounds use 20 and win over these at 30.
		audioSource.priority = 30;
		audioSource.Play();
		UnityEngine.Object.Destroy(soundObject, sound.length + 0.1f);
	}
	public virtual void PlayExcitedSound(UnityEngine.AudioClip sound, float pitch, float volume)
	{
		GluddleExcited = true;
		UnityEngine.GameObject soundObject = new UnityEngine.GameObject("GluddleExcited");
		UnityEngine.AudioSource audioSource = (UnityEngine.AudioSource)soundObject.AddComponent(typeof(UnityEngine.AudioSource));
		audioSource.clip = sound;
		audioSource.pitch = pitch;
		audioSource.volume = volume;
		// The tag lets FreezeGluddle mute excited sounds and lets the no-argument overload avoid
		// playing two at once.
		soundObject.tag = "gluddleexcitedsound";
		audioSource.priority = 20;
		audioSource.Play();
		float soundDuration = sound.length + 0.1f;
		UnityEngine.Object.Destroy(soundObject, soundDuration);
		Invoke("ResetExcitedBool", soundDuration);
	}
	public virtual void ResetExcitedBool()
	{
		GluddleExcited = false;
	}
	public virtual System.Collections.IEnumerator FadeAudioOut()
	{
		float start = 1f;
		float end = 0;
		float progress = 0;
		float step = 0.1f;
		if (UnityEngine.Debug.isDebugBuild)
		{
			UnityEngine.Debug.Log("fadeout");
		}
		while (progress <= 1f)
		{
			// DeltaTime holds the physics step, so with a 0.02 second step progress grows 0.002
			// per frame and the fade takes 500 frames, about 8.3 seconds at 60 frames per second.
			progress += step * DeltaTime;
			UnityEngine.AudioListener.volume = UnityEngine.Mathf.Lerp(start, end, progress);
			yield return null;
		}
	}
	public virtual void PlayExcitedSound()
	{
		// Plays only when no excited sound is playing, walking ExcitedSounds2 downward from
		// numBull − 1 by one per call.
		if (UnityEngine.GameObject.FindGameObjectsWithTag("gluddleexcitedsound").Length == 0)
		{
			if (UnityEngine.Debug.isDebugBuild)
			{
				UnityEngine.Debug.Log("ExcitedNumber " + ExcitedNumber);
			}
			PlayExcitedSound(ExcitedSounds2[ExcitedNumber], 0.9f, 0.28f);
			ExcitedNumber--;
		}
	}
	public virtual void StoreStats()
	{
		int storedGluddles = UnityEngine.PlayerPrefs.GetInt("numofgluddlestored");
		int totalStoredGluddles = UnityEngine.PlayerPrefs.GetInt("totalnumofgluddlestored");
		int storedOis = UnityEngine.PlayerPrefs.GetInt("numofoistored");
		int totalStoredOis = UnityEngine.PlayerPrefs.GetInt("totalnumofoistored");
		// Both pairs of counters grow by the same amounts; called on Restart and Menu so abandoned
		// attempts still count.
		UnityEngine.PlayerPrefs.SetInt("numofgluddlestored", storedGluddles + NumOfGluddles);
		UnityEngine.PlayerPrefs.SetInt("totalnumofgluddlestored", totalStoredGluddles + NumOfGluddles);
		UnityEngine.PlayerPrefs.SetInt("numofoistored", storedOis + NumOfOis);
		UnityEngine.PlayerPrefs.SetInt("totalnumofoistored", totalStoredOis + NumOfOis);
	}
	public virtual void simulatePath()
	{
		pathPositions[0] = new UnityEngine.Vector3(hit.transform.position.x, hit.transform.position.y, 15f);
		float segmentTime = 0f;
		// The launch force is applied as one physics step of velocity. Power 600 with a 0.02
		// second step gives 12 units per second.
		UnityEngine.Vector3 segmentVelocity = hit.transform.right * (GluddlePower + extraPower) * UnityEngine.Time.fixedDeltaTime;
		pathHitObject = null;
		for (int i = 1; i < numVertices; i++)
		{
			if (segmentVelocity.sqrMagnitude != 0)
			{
				// Each step covers segmentScale world units: at 12 units per second that is 3/12 =
				// 0.25 seconds, during which gravity of −50 lowers the y speed by 12.5 before the
				// position moves.
				segmentTime = segmentScale / segmentVelocity.magnitude;
			}
			else
			{
				segmentTime = 0;
			}
			segmentVelocity += UnityEngine.Physics.gravity * segmentTime;
			maxnumofvertices = numVertices;
			pathPositions[i] = pathPositions[i - 1] + (segmentVelocity * segmentTime);
		}
		UnityEngine.Color startColor = UnityEngine.Color.white;
		UnityEngine.Color endColor = UnityEngine.Color.white;
		// The line colours are fully transparent; only the dots show the path.
		startColor.a = 0f;
		endColor.a = 0f;
		sightLine1.SetColors(startColor, endColor);
		sightLine1.SetVertexCount(maxnumofvertices);
		for (int i = 1; i < maxnumofvertices; i++)
		{
			sightLine1.SetPosition(i, pathPositions[i]);
			if (i < Dots.Length)
			{
				Dots[i].transform.position = pathPositions[i * 7];
			}
		}
	}
	public virtual UnityEngine.GameObject getHitObject()
	{
		// Returns the path hit object; simulatePath sets it to null on every run.
		return pathHitObject;
	}
	public virtual void MuteTensionSound()
	{
		UnityEngine.GameObject[] tensionSounds = UnityEngine.GameObject.FindGameObjectsWithTag("tensionsound");
		for (int i = 0; i < tensionSounds.Length; i++)
		{
			// Every tension sound starts a fade and is destroyed after 1 second, but FoundTension
			// keeps only the last one found, so the repeating fade follows that object.
			FoundTension = tensionSounds[i];
			FadeOut();
			UnityEngine.Object.Destroy(tensionSounds[i], 1f);
			if (UnityEngine.Debug.isDebugBuild)
			{
				UnityEngine.Debug.Log("stop tensionsound MLS");
			}
		}
	}
	public virtual void FadeOut()
	{
		if (FoundTension)
		{
			if (!(FoundTension.audio.volume <= 0))
			{
				FoundTension.audio.volume = FoundTension.audio.volume - 0.05f;
			}
			// Repeats every 0.1 seconds, 0.05 volume each time, until the object is destroyed and
			// the check fails.
			Invoke("FadeOut", 0.1f);
		}
	}
	public virtual void CheckSwitchBalls()
	{
		if (SwitchBallCount == SwitchBallOnCount)
		{
			// All switch balls lit gives 5000 scenery points and puffs every switch ball;
			// otherwise the object named "SwitchBall" plays the off sound.
			backgroundScript.BGflashbright();
			RaiseSceneryScore(8);
			UnityEngine.GameObject[] switchBalls = UnityEngine.GameObject.FindGameObjectsWithTag("switchball");
			for (int i = 0; i < switchBalls.Length; i++)
			{
				SwitchBallScript switchBallScript = (SwitchBallScript)switchBalls[i].GetComponent(typeof(SwitchBallScript));
				switchBallScript.Puff();
			}
		}
		else
		{
			UnityEngine.GameObject switchBall = UnityEngine.GameObject.Find("SwitchBall");
			SwitchBallScript switchBallScript = (SwitchBallScript)switchBall.GetComponent(typeof(SwitchBallScript));
			switchBallScript.PlaySwitchBallOffSound();
		}
	}
	public virtual void OnApplicationPause(bool pause)
	{
		if (pause)
		{
			if (UnityEngine.Debug.isDebugBuild)
			{
				UnityEngine.Debug.Log(UnityEngine.Time.time);
			}
			UnityEngine.AudioListener.pause = true;
			// Pausing opens the pause menu unless the level has ended, and stops the music unless
			// the end menu is up.
			if (!Endlevel)
			{
				PauseMenuOn = true;
			}
			camDrag = new UnityEngine.Vector2(0f, 0f);
			UnityEngine.Time.timeScale = 0.00000001f;
			System.GC.Collect();
			UnityEngine.Resources.UnloadUnusedAssets();
			if (UnityEngine.Debug.isDebugBuild)
			{
				UnityEngine.Debug.Log("Application Paused");
			}
			if (!EndMenuToggle)
			{
				UnityEngine.GameObject[] musicObjects = UnityEngine.GameObject.FindGameObjectsWithTag("music");
				for (int i = 0; i < musicObjects.Length; i++)
				{
					if (musicObjects[i].audio)
					{
						musicObjects[i].audio.Stop();
					}
				}
			}
		}
		else
		{
			if (UnityEngine.Debug.isDebugBuild)
			{
				UnityEngine.Debug.Log("Application Resumed");
			}
			// On resume, time and audio come back only after the level has ended; during play the
			// pause menu's Resume button does that.
			if (Endlevel)
			{
				UnityEngine.Time.timeScale = 1f;
				UnityEngine.AudioListener.pause = false;
			}
		}
	}
	public virtual void LoadExcitedSounds()
	{
		int soundNumber = 0;
		for (int i = 0; i <= numBull - 1; i++)
		{
			// Clip numbers 1 to 41, since the int maximum is excluded; the same clip can load
			// twice.
			soundNumber = UnityEngine.Random.Range(1, 42);
			ExcitedSounds2[i] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("oi-excited/excited" + soundNumber, typeof(UnityEngine.AudioClip));
			if (UnityEngine.Debug.isDebugBuild)
			{
				UnityEngine.Debug.Log("Loading - oi-excited/excited" + soundNumber);
			}
		}
	}
	public virtual void RaiseSceneryScore(int scoreType)
	{
		// No scenery points after the end menu starts. Type 8 (all switch balls) is worth 5000,
		// the others 17 to 342.
		if (!EndMenuToggle)
		{
			switch (scoreType)
			{
			case 1:
				SceneryPoints += 17;
				if (UnityEngine.Debug.isDebugBuild)
				{
					UnityEngine.Debug.Log("Bumper Bonus: " + SceneryPoints);
				}
				break;
			case 2:
				SceneryPoints += 23;
				if (UnityEngine.Debug.isDebugBuild)
				{
					UnityEngine.Debug.Log("Pickup Bonus: " + SceneryPoints);
				}
				break;
			case 3:
				SceneryPoints += 31;
				break;
			case 4:
				SceneryPoints += 342;
				if (UnityEngine.Debug.isDebugBuild)
				{
					UnityEngine.Debug.Log("Breakaball Bonus: " + SceneryPoints);
				}
				break;
			case 5:
				SceneryPoints += 54;
				if (UnityEngine.Debug.isDebugBuild)
				{
					UnityEngine.Debug.Log("Gravityshift Bonus: " + SceneryPoints);
				}
				break;
			case 6:
				SceneryPoints += 69;
				if (UnityEngine.Debug.isDebugBuild)
				{
					UnityEngine.Debug.Log("Duplicator Bonus: " + SceneryPoints);
				}
				break;
			case 7:
				SceneryPoints += 78;
				if (UnityEngine.Debug.isDebugBuild)
				{
					UnityEngine.Debug.Log("Sticker Bonus: " + SceneryPoints);
				}
				break;
			case 8:
				SceneryPoints += 5000;
				if (UnityEngine.Debug.isDebugBuild)
				{
					UnityEngine.Debug.Log("Switchball Bonus: " + SceneryPoints);
				}
				break;
			case 9:
				SceneryPoints += 81;
				if (UnityEngine.Debug.isDebugBuild)
				{
					UnityEngine.Debug.Log("Rollaball Bonus: " + SceneryPoints);
				}
				break;
			case 10:
				SceneryPoints += 96;
				if (UnityEngine.Debug.isDebugBuild)
				{
					UnityEngine.Debug.Log("PuffBall Bonus: " + SceneryPoints);
				}
				break;
			}
		}
	}
	public virtual void RaiseStyleScore(int styleType)
	{
		UnityEngine.Vector3 badgePosition = default(UnityEngine.Vector3);
		UnityEngine.GameObject badge = null;
		BullBadgeScript bullBadgeScript = null;
		switch (styleType)
		{
		case 1:
			// Each hit restarts the 3 second window. Three hits each within 3 seconds of the last
			// give a multiplier of 3 and a counter of 3, so 3 × 3 × 1000 = 9000 style points.
			BullhitCounter++;
			if (UnityEngine.Debug.isDebugBuild)
			{
				UnityEngine.Debug.Log(">>>>>>>>gluddle hits a bullseye and bullhitcounter is " + BullhitCounter);
			}
			CancelInvoke("LowerBullScoreMultiplayer");
			BullscoreMultiplyer++;
			// Chains of 2, 3 and 4 show badges 0, 1 and 2; longer chains create a badge without
			// setting its type.
			if (BullscoreMultiplyer > 1)
			{
				badgePosition = new UnityEngine.Vector3(GluddleScript.GluddlePos.x, GluddleScript.GluddlePos.y + 2, 5f);
				badge = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(BullBadge, badgePosition, UnityEngine.Quaternion.identity);
				badge.transform.eulerAngles = badge.transform.eulerAngles + new UnityEngine.Vector3(90f, -180f, 0f);
				bullBadgeScript = (BullBadgeScript)badge.gameObject.GetComponent(typeof(BullBadgeScript));
				int bullscoreMultiplyer = BullscoreMultiplyer;
				if (bullscoreMultiplyer == 2)
				{
					bullBadgeScript.setBadge = 0;
				}
				else if (bullscoreMultiplyer == 3)
				{
					bullBadgeScript.setBadge = 1;
				}
				else if (bullscoreMultiplyer == 4)
				{
					bullBadgeScript.setBadge = 2;
				}
			}
			if (UnityEngine.Debug.isDebugBuild)
			{
				UnityEngine.Debug.Log(">>>>>>>>BullscoreMultiplyer is " + BullscoreMultiplyer);
			}
			if (UnityEngine.Debug.isDebugBuild)
			{
				UnityEngine.Debug.Log(">>>>>>>>BullsEyeCounter is " + BullsEyeCounter);
			}
			// Hitting the last bullseye awards the chain at once instead of waiting for the
			// timeout.
			if (BullsEyeCounter > 1)
			{
				Invoke("LowerBullScoreMultiplayer", 3f);
			}
			else
			{
				SetBullScoreMultiplayer();
			}
			break;
		case 2:
			StylePoints += 500;
			if (UnityEngine.Debug.isDebugBuild)
			{
				UnityEngine.Debug.Log("Colliding Bullseye Bonus: " + StylePoints);
			}
			if (UnityEngine.Debug.isDebugBuild)
			{
				UnityEngine.Debug.Log(">>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>" + BullReboundSpot);
			}
			// A rebound at the same spot as the last one scores but shows no new badge.
			if (BullReboundSpot != PreviousBullReboundSpot)
			{
				badgePosition = new UnityEngine.Vector3(BullReboundSpot.x, BullReboundSpot.y + 2, 5f);
				badge = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(BullBadge, badgePosition, UnityEngine.Quaternion.identity);
				badge.transform.eulerAngles = badge.transform.eulerAngles + new UnityEngine.Vector3(90f, -180f, 0f);
				bullBadgeScript = (BullBadgeScript)badge.gameObject.GetComponent(typeof(BullBadgeScript));
				bullBadgeScript.setBadge = 3;
				PreviousBullReboundSpot = BullReboundSpot;
			}
			break;
		}
	}
	public virtual void CalcMaxPos()
	{
		// Widens the gluddle's travel extents; each axis widens at most one side per call.
		if (!(GluddleScript.GluddlePos.x <= MaxPosX))
		{
			MaxPosX = GluddleScript.GluddlePos.x;
		}
		else if (!(GluddleScript.GluddlePos.x >= MinPosX))
		{
			MinPosX = GluddleScript.GluddlePos.x;
		}
		if (!(GluddleScript.GluddlePos.y <= MaxPosY))
		{
			MaxPosY = GluddleScript.GluddlePos.y;
		}
		else if (!(GluddleScript.GluddlePos.y >= MinPosY))
		{
			MinPosY = GluddleScript.GluddlePos.y;
		}
		float rangeX = MaxPosX - MinPosX;
		float rangeY = MaxPosY - MinPosY;
		// Ranges are capped by the border box size.
		if (!(rangeX <= BorderBoxSize.x))
		{
			rangeX = BorderBoxSize.x;
		}
		if (!(rangeY <= BorderBoxSize.y))
		{
			rangeY = BorderBoxSize.y;
		}
		if (!(rangeX <= rangeY + rangeY / 2f))
		{
			PinchZoom2 = (int)(rangeY - ManualPinchModifier);
		}
		else
		{
			PinchZoom2 = (int)(rangeY - ManualPinchModifier);
		}
		// A travel range of 10 or less gives CamSize + 3; the result never goes above PinchZoom. A
		// range of 24 with modifier 2 gives 22, cut to 20 when PinchZoom is 20.
		if (PinchZoom2 <= 10)
		{
			PinchZoom2 = (int)(CamSize + 3);
		}
		if (PinchZoom2 > PinchZoom)
		{
			PinchZoom2 = PinchZoom;
		}
		if (UnityEngine.Debug.isDebugBuild)
		{
			UnityEngine.Debug.Log("PinchZoom2 " + PinchZoom2 + " " + PinchZoom);
		}
	}
	public virtual void LowerBullScoreMultiplayer()
	{
		if (UnityEngine.Debug.isDebugBuild)
		{
			UnityEngine.Debug.Log(">>>>>>>>Bullseye Multiplyer TimeOut: " + BullscoreMultiplyer);
		}
		SetBullScoreMultiplayer();
	}
	public virtual void SetBullScoreMultiplayer()
	{
		// Awards multiplier × hits × 1000 with a multiplier of at least 1, then starts a new
		// chain.
		if (BullscoreMultiplyer <= 0)
		{
			BullscoreMultiplyer = 1;
		}
		StylePoints += BullscoreMultiplyer * (BullhitCounter * 1000);
		if (UnityEngine.Debug.isDebugBuild)
		{
			UnityEngine.Debug.Log(">>>>>>>>Rebound Bonus: " + (BullscoreMultiplyer * (BullhitCounter * 1000)));
		}
		if (UnityEngine.Debug.isDebugBuild)
		{
			UnityEngine.Debug.Log(">>>>>>>>Total Stylepoints Bonus: " + StylePoints);
		}
		BullscoreMultiplyer = 0;
		BullhitCounter = 0;
	}
	//detectPiracy
	public virtual bool detectPiracy()
	{
		// Only the web player is checked; every other platform reports false.
		int pirated;
		if (!UnityEngine.Application.isWebPlayer)
		{
			pirated = 0;
		}
		else
		{
			string absoluteUrl = UnityEngine.Application.absoluteURL.ToLower();
			string srcValue = UnityEngine.Application.srcValue.ToLower();
			// Both values are compared in lowercase: a source name other than the expected file,
			// or a page URL other than the two accepted forms, returns true.
			if (srcValue != "mygame.unity3d")
			{
				pirated = 1;
			}
			else if (absoluteUrl == "http://myhost.com/some/path/mygame.unity3d")
			{
				pirated = 0;
			}
			else if (absoluteUrl == "http://www.myhost.com/some/path/mygame.unity3d")
			{
				pirated = 0;
			}
			else
			{
				pirated = 1;
			}
		}
		return pirated != 0;
	}
}
