using System;
[Serializable]
public class SplashDisclaimerScript : UnityEngine.MonoBehaviour
{
	//global variables
	[NonSerialized]
	public  static int ScreenWidth = UnityEngine.Screen.width;
	[NonSerialized]
	public static int ScreenHeight = UnityEngine.Screen.height;
	
	public int OldDevice;

	public UnityEngine.AudioClip menumusic;
	
	public bool AlreadyInvoked;

	
	public virtual void Awake ()
	{
		UnityEngine.GameObject sound = UnityEngine.GameObject.Find ("MenuMusic");

		if (sound) 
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
	

	
	public virtual void PlayClip (UnityEngine.AudioClip sound)
	{
		UnityEngine.GameObject go = new UnityEngine.GameObject ("MenuMusic");
		UnityEngine.AudioSource aSource = (UnityEngine.AudioSource)go.AddComponent (typeof(UnityEngine.AudioSource));
		aSource.clip = sound;
		aSource.priority = 1;
		aSource.volume= 0.33f;
		aSource.Play ();
		aSource.loop = true;
		UnityEngine.Object.DontDestroyOnLoad (go);
	}
	public virtual void Main ()
	{
	}
}
