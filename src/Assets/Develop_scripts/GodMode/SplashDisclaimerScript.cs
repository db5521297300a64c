/*
 * Shows a splash screen for at most about 3 seconds, then loads the next scene. Awake starts
 * looping menu music unless a "MenuMusic" object from an earlier scene already exists. Start
 * schedules AutoForward, and releasing Fire1 also calls LoadNext; the AlreadyInvoked flag lets
 * LoadNext act only once. Android goes to a settings scene; on other platforms the OldDevice flag
 * chooses between two intro scenes.
 */
using System;
[Serializable]
public class SplashDisclaimerScript : UnityEngine.MonoBehaviour
{
	//global variables
	[NonSerialized]
	public  static int ScreenWidth = UnityEngine.Screen.width;
	/// <summary>
	/// These static sizes are read once, when the class is initialized, and keep the resolution of
	/// that moment.
	/// </summary>
	[NonSerialized]
	public static int ScreenHeight = UnityEngine.Screen.height;
	
	public int OldDevice;

	public UnityEngine.AudioClip menumusic;
	
	public bool AlreadyInvoked;

	
	public virtual void Awake ()
	{
		UnityEngine.GameObject menuMusic = UnityEngine.GameObject.Find ("MenuMusic");

		if (menuMusic) 
		{
		}
		else 
			
			PlayClip (menumusic);
		
		
		OldDevice = UnityEngine.PlayerPrefs.GetInt("OldDevice");
	}

	public virtual void Start ()
	{		
		
		
		Invoke ("AutoForward", 3);	
	}
	
	public virtual void Update ()
	{
		if (UnityEngine.Input.GetButtonUp( "Fire1" ))
			LoadNext ();
	}
	
	public virtual void AutoForward ()
	{
		LoadNext ();
	}
	
	
	public virtual void LoadNext ()
	{
		
		// Both the timer and a tap reach this method, so any call after the first does nothing.
		if (!AlreadyInvoked)
		{
			AlreadyInvoked = true;
		
			if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.Android)
			{
				UnityEngine.Application.LoadLevel("androidsettings");
			}
			else{
				
				if(OldDevice == 1)
				{
					if (UnityEngine.Debug.isDebugBuild)
						UnityEngine.Debug.Log ("load theintro gen 3");
					
					UnityEngine.Application.LoadLevel ("theintro_gen3");
				}
				else
				UnityEngine.Application.LoadLevel("theintro");
				
				
			}
			
			
		}
		
		
	}
	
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
	/// The object outlives scene loads and is found by its name, which is how Awake here and
	/// Outro2Script detect it.
	/// </summary>
	public virtual void PlayClip (UnityEngine.AudioClip sound)
	{
		UnityEngine.GameObject musicObject = new UnityEngine.GameObject ("MenuMusic");
		UnityEngine.AudioSource source = (UnityEngine.AudioSource)musicObject.AddComponent (typeof(UnityEngine.AudioSource));
		source.clip = sound;
		source.priority = 1;
		source.volume= 0.33f;
		source.Play ();
		source.loop = true;
		UnityEngine.Object.DontDestroyOnLoad (musicObject);
	}
	public virtual void Main ()
	{
	}
}
