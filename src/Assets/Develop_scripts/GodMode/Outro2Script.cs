/*
 * Plays a horizontally scrolling sequence of four screen-wide images and then loads the next
 * level. OnGUI draws the images side by side as buttons inside a scroll view. Update advances the
 * scroll's x offset, speeding up toward each image edge and easing off near it. At each edge the
 * scroll halts until the next tick of a 2.285-second timer. When this object's audio stops, or the
 * last image is tapped, Skip loads the next scene, going through a transfer scene on small or
 * flagged devices.
 */
using System;
[Serializable]
public class Outro2Script : UnityEngine.MonoBehaviour
{

	/// <summary>
	/// Only x is used; it is the horizontal offset in pixels that Update advances and OnGUI passes
	/// to the scroll view.
	/// </summary>
	public UnityEngine.Vector2 scrollPosition = UnityEngine.Vector2.zero;

	public UnityEngine.GUISkin customSkin;
	
	public int nextlevel;
	public float oldx;
	public float newx;
	public int n;
	public bool Resetblockvariable;
	
	/// <summary>
	/// Needs at least four entries that are Texture2D, since OnGUI indexes 0 to 3 and casts each
	/// one.
	/// </summary>
	public UnityEngine.Texture[] BG;
	
	public int OldDevice;

	public float DeviceRatio;
	public float offset;
	public float PicRatio;
	public float sizer;

	public float hcalc;
	public float vcalc;
	public float vcalc2;
	
	public float Timecount;
	public float Timecount2;
	public float TimeKey;
	
	public float ScrollSpeed;
	
	public int State;
	
	public virtual void Awake ()
	{
		UnityEngine.Application.targetFrameRate = 60;
		UnityEngine.AudioListener.volume = 1f;
		UnityEngine.AudioListener.pause = false;
		audio.volume = 0.45f;
		UnityEngine.GameObject menuMusic = UnityEngine.GameObject.Find ("MenuMusic");
		if (menuMusic)
			UnityEngine.Object.Destroy (menuMusic);
		
		

		
		DeviceRatio = (UnityEngine.Screen.width + 0f) / (UnityEngine.Screen.height +0f);
		
		PicRatio = 4f/3f;
		
		sizer = DeviceRatio / PicRatio;
		
		UnityEngine.MonoBehaviour.print(("sizer: " + sizer));
		
		
		
		Timecount = UnityEngine.Time.time;
		
		
		n = 1;
		
		Resetblockvariable = true;
		
		waitasec ();
		
		
		ScrollSpeed = 0;
		
	}
	
	public virtual void Start ()
	{

		OldDevice = UnityEngine.PlayerPrefs.GetInt("OldDevice");
		
		
		hcalc = (1.0f/1024) * UnityEngine.Screen.width;
		vcalc = (1.0f/720) * UnityEngine.Screen.height;
		vcalc2 = (1.0f/720) * UnityEngine.Screen.height * sizer;
		
		UnityEngine.MonoBehaviour.print(hcalc+ " "+ vcalc+ " "+ vcalc2);
		
		oldx = scrollPosition[0];
		newx = oldx;
	}
	
	public virtual void OnGUI ()
	{
		
		UnityEngine.GUI.skin = customSkin;
		
		// The content is 4096 layout units wide, which is four 1024-unit images.
		scrollPosition = UnityEngine.GUI.BeginScrollView(new UnityEngine.Rect(0, 0, UnityEngine.Screen.width, UnityEngine.Screen.height), scrollPosition, new UnityEngine.Rect(0, 0, 4096f*hcalc, 720f*vcalc2));
		
		//texture 1
		UnityEngine.GUI.skin.button.normal.background = (UnityEngine.Texture2D) BG[0];
		if (UnityEngine.GUI.Button(new UnityEngine.Rect(0f, 0f, 1024f*hcalc, 720f*vcalc2), "")) {
		}
		
		//texture 2
		UnityEngine.GUI.skin.button.normal.background = (UnityEngine.Texture2D) BG[1];
		
		if (UnityEngine.GUI.Button(new UnityEngine.Rect(1024f*hcalc, 0f, 1024f*hcalc, 720f*vcalc2), "")) {
		}
		
		//texture 3
		UnityEngine.GUI.skin.button.normal.background = (UnityEngine.Texture2D) BG[2];
		if (UnityEngine.GUI.Button(new UnityEngine.Rect(2048f*hcalc, 0f, 1024f*hcalc, 720f*vcalc2), "")) {
		}
		
		//texture 4
		UnityEngine.GUI.skin.button.normal.background = (UnityEngine.Texture2D) BG[3];
		
		if (UnityEngine.GUI.Button(new UnityEngine.Rect(3072f*hcalc, 0f, 1024f*hcalc, 720f*vcalc2), ""))
			Skip ();
		
		
		
		
		
		UnityEngine.GUI.EndScrollView();
		
		
	}
	
	public virtual void FixedUpdate ()
	{
	}
	
	public virtual void Skip ()
	{
		
		if (UnityEngine.Screen.width < 800) {
			UnityEngine.PlayerPrefs.SetString("GotoLevel", "g3_doorhacker"); 
			UnityEngine.Application.LoadLevel ("transfer_olddevice");
		}else if (OldDevice == 1) {
			UnityEngine.PlayerPrefs.SetString("GotoLevel", "g3_doorhacker"); 
			UnityEngine.Application.LoadLevel ("transfer_olddevice");
		}else
        	UnityEngine.Application.LoadLevel ("g3_doorhacker");

	}
	
	
	public virtual void Update ()
	{
		
		// The sequence ends when the audio stops, whether or not the scroll has reached the last
		// image.
		if (!audio.isPlaying)
			Skip ();
		
		
		Timecount2 = UnityEngine.Time.time;
		
		// TimeKey starts at 0, so this fires on the first frame and lifts the block set in Awake.
		if (Timecount2 >= TimeKey)
		{
			
			TimeKey = UnityEngine.Time.time + 2.285f;
			State++;
			Resetblockvariable = false;
			
		}
		
		if(newx < 3072*hcalc )
		{
			// Speeds up by 0.08 per frame, to at most 8, until 400 units short of the next image
			// edge, then slows toward 0.08. With n = 1, slowing starts at x = 624*hcalc.
			if (newx < (1024*(n)-400)*hcalc)
			{
				if (ScrollSpeed < 8f)
					ScrollSpeed += 0.08f;
			}
			else
			{
				
				if (ScrollSpeed > 0.08f)
					ScrollSpeed -= 0.08f;
			}
			
			
			
			
			// On crossing image n's right edge, scrolling blocks and the target moves to the next
			// edge; the timer above clears the block later.
			if (newx >= (1024*(n))*hcalc && Resetblockvariable == false)
			{
				
				UnityEngine.MonoBehaviour.print("block now");
				Resetblockvariable = true;
				waitasec ();
				
				UnityEngine.MonoBehaviour.print("Time: "+ UnityEngine.Time.time + " We block" );
				
				n = n+1;
				
			}
			
			
			
			if (Resetblockvariable == false)
			{
				// Moves at most once per 0.005 s, by ScrollSpeed*hcalc pixels, so 8 pixels per
				// step at hcalc 1.
				if (UnityEngine.Time.time > Timecount)
				{
					
					scrollPosition[0] = scrollPosition[0] + ScrollSpeed*hcalc;
					
					
					newx = scrollPosition[0];
					
					Timecount = UnityEngine.Time.time + 0.005f;
					
				}
			}
		}
		else
		{
			
			// From 3072 units on, the last image fills the view and scrolling stops.
			UnityEngine.MonoBehaviour.print("max");
			
			ScrollSpeed = 0;
			
		}
		
		
		
		oldx = newx;
		
		
		
		
		
	}
	
	public virtual void waitasec ()
	{
		
	}
	
	public virtual void Resetblockvar ()
	{
		
	}
	
	public virtual void Main ()
	{
	}
}
