/*
 * Plays the intro audio while auto-scrolling a strip of six screen-wide images, pausing at each
 * page boundary. Awake starts blocked and lifts the block after 1 s. After that, every 2.285 s
 * Update releases it again. While unblocked, speed grows by 0.08 up to 8 and drops near the next
 * boundary. On reaching boundary n, scrolling blocks and n advances. Tapping any page but the
 * first, or the audio stopping, calls Skip, which loads the first lesson.
 */
using UnityEngine;
[System.Serializable]

public class IntroScript : MonoBehaviour {

	public Vector2 scrollPosition = Vector2.zero;
	public GUISkin customSkin;
	public int nextlevel;
	public float oldx;
	public float newx;
	public int n;
	public bool Resetblockvariable;
	public bool Skippy = false;
	public Texture[] BG;
	public AudioClip scene;
	public bool SpeedDown = false;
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
	public int OldDevice;
    public virtual void Awake () {
		Application.targetFrameRate = 60;
		//Stop the background music
		GameObject menuMusic = GameObject.Find("MenuMusic");
		if (menuMusic) {
			Destroy(menuMusic.gameObject);
		}
		audio.volume = 0.45f;
		audio.Play();
		ScrollSpeed = 0;
		
		//Ratio
		//Calculate things for the correct scrolling
   		DeviceRatio = ((float)Screen.width+0f)/((float)Screen.height+0f);
   		PicRatio = 1.3333334f;
   		//Division FTW!
   		sizer = DeviceRatio/PicRatio;
		
		Timecount = Time.time;
		n = 1;
		Resetblockvariable = true;
		waitasec ();
		Invoke ("Resetfirstblockvar", 1);
		// Matches the 2.285 s beat used in Update to release each page.
		TimeKey = Time.time + 2.285f;
		
		OldDevice = PlayerPrefs.GetInt("OldDevice");
	}
	
	// Use this for initialization
	public virtual void Start () {
		// Each page is 1024 scaled by hcalc, so exactly one screen wide.
		hcalc = 1f/1024f*Screen.width;
		vcalc = 1f/720f*Screen.height;
		vcalc2 = 1f/720f*Screen.height*sizer;
		
		oldx = scrollPosition[0];
		newx = oldx;
		Skippy = false;
		print("Screen - "+Screen.height+" "+Screen.width);
		
	}
	
	public virtual void OnGUI() {
		GUI.skin = customSkin;
		// Content is six pages wide, and its height is scaled by sizer.
		scrollPosition = GUI.BeginScrollView(new Rect(0, 0, Screen.width, Screen.height), scrollPosition, new Rect(0, 0, 1024*6*hcalc, 720*vcalc2));
		

		GUI.skin.button.normal.background = (Texture2D)BG[0];
		// The first page's button does nothing; every other page skips.
		if(GUI.Button(new Rect(0, 0, 1024*hcalc, 720*vcalc2),"")){
		}
		GUI.skin.button.normal.background = (Texture2D)BG[1];
		if(GUI.Button(new Rect(1024*1*hcalc, 0, 1024*hcalc, 720*vcalc2),"")){
			Skip();
		}
		GUI.skin.button.normal.background = (Texture2D)BG[2];
		if(GUI.Button(new Rect(1024*2*hcalc, 0, 1024*hcalc, 720*vcalc2),"")){
			Skip();
		}
		GUI.skin.button.normal.background = (Texture2D)BG[3];
		if(GUI.Button(new Rect(1024*3*hcalc, 0, 1024*hcalc, 720*vcalc2),"")){
			Skip();
		}
		GUI.skin.button.normal.background = (Texture2D)BG[4];
		if(GUI.Button(new Rect(1024*4*hcalc, 0, 1024*hcalc, 720*vcalc2),"")){
			Skip();
		}
		GUI.skin.button.normal.background = (Texture2D)BG[5];
		if(GUI.Button(new Rect(1024*5*hcalc, 0, 1024*hcalc, 720*vcalc2),"")){
			Skip();
		}
	 
	    
		GUI.EndScrollView();
		
	}


	public virtual void Skip () {
		
		// Screens narrower than 800 px always go through transfer_olddevice, with GotoLevel naming
		// the lesson.
		if(Screen.width<800){
			PlayerPrefs.SetString("GotoLevel", "level0_lesson1");
			Application.LoadLevel("transfer_olddevice");
		}else{
			if(OldDevice == 1){
				PlayerPrefs.SetString("GotoLevel", "level0_lesson1");
				Application.LoadLevel("transfer_olddevice");				
			}else{
				Application.LoadLevel("level0_lesson1");
			}
		}
		
	}

	// Update is called once per frame
	public virtual void Update () {
		// Stopped audio skips straight to the lesson.
		if (!audio.isPlaying){
			Skip();
		}
		
		
		Timecount2 = Time.time;
		// Releases the block and clears SpeedDown on a fixed beat, whatever the scroll position.
		if (Timecount2 >=	 TimeKey) {
			TimeKey = Time.time + 2.285f;
			State ++;
			Resetblockvar();
			
		}
		
		print(ScrollSpeed + " " + newx);
		print(Timecount + " " + TimeKey);
		
		//filter the endgame
		if (newx >= 1024*5*hcalc) {
			print("max");
			ScrollSpeed = 0;
		} else if (newx >= (Screen.width * n - 400 * hcalc)) {
			if(ScrollSpeed >= 0.08f){
				ScrollSpeed -= 0.08f;
				SpeedDown = true;
				print("speeddown=true!");
			}
		} else if (ScrollSpeed < 8 && SpeedDown == false) {	
			
			ScrollSpeed += 0.08f;
			
		}
		
		// At boundary n, scrolling blocks and the speed zeroes; n then targets the next page.
		if (newx >= 1024*n * hcalc && Resetblockvariable == false && Skippy == false) {	
			print("block now");
			Resetblockvariable = true;
			waitasec ();
			n++;
		}
		
		
		// Advances at most once per 0.005 s by ScrollSpeed scaled px, so at 60 fps it moves every
		// frame.
		if (Resetblockvariable == false){
			if(Time.time > Timecount){	
				scrollPosition[0]+=ScrollSpeed*hcalc;
				newx=scrollPosition[0];
		    	
				Timecount= Time.time+0.005f;
			}
		}
		oldx=newx;
	}
	
	public virtual void FixedUpdate () {
	}
	

	public virtual void TriggerBadMusic () {
	}
	
	public virtual void waitasec () {
		ScrollSpeed = 0;
	}
	
	public virtual void Resetfirstblockvar () {
		Resetblockvariable = false;
	}
	
	public virtual void Resetblockvar () {
		Resetblockvariable = false;
		SpeedDown = false;
	}
}
