/*
 * Acts as a short forwarding scene: Awake records the screen size in static fields and starts
 * persistent looping music unless a MenuMusic object already exists, Start schedules a load of
 * startmenu after 0.75 seconds, and releasing Fire1 before then loads theintro instead.
 * FixedUpdate keeps the screen on whichever landscape side the device is turned to.
 */
using UnityEngine;


[System.Serializable]
public class iphone3forward  : MonoBehaviour 
{
	
	/// <summary>
	/// Static, so other scripts can read the size captured in Awake without a reference to this
	/// object.
	/// </summary>
	[System.NonSerialized]
	public static int ScreenWidth;
	[System.NonSerialized]
	public static int ScreenHeight;
	
public AudioClip menumusic;

	public void Awake () {
	
		ScreenWidth = Screen.width;
		ScreenHeight = Screen.height;
		GameObject menuMusic = GameObject.Find("MenuMusic");
		if (menuMusic)
		{
		// Returning early avoids a second looping copy on top of music carried over from an
		// earlier scene.
		return;
		}
		
		PlayClip(menumusic);
		
	}
	
	
	public void Start()
	{
	
		// Invoke calls the method by its name string, so renaming AutoForward silently stops the
		// forward.
		Invoke("AutoForward", 0.75f);
	
	}
	
	public void Update () {
	

		if(Input.GetButtonUp("Fire1")) {
			Application.LoadLevel("theintro");
		}
	}
	
	public void AutoForward ()
	{
		Application.LoadLevel("startmenu");
	}
	
	public void FixedUpdate ()
	{
		if(Input.deviceOrientation == DeviceOrientation.LandscapeLeft && Screen.orientation != ScreenOrientation.LandscapeLeft)
			Screen.orientation = ScreenOrientation.LandscapeLeft;
			
		if(Input.deviceOrientation == DeviceOrientation.LandscapeRight && Screen.orientation != ScreenOrientation.LandscapeRight)
			Screen.orientation = ScreenOrientation.LandscapeRight;
	}
	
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
    
    public void Main () {
    }
}
