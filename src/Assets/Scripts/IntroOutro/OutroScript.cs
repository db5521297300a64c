/*
 * Same auto-scroller as the intro, with four pages, leading to the g2_0002_vingers scene. TimeKey
 * starts at 0, so the first Update releases the block at once, and later releases come every 2.285
 * s. Speed grows by 0.08 up to 8 only while unblocked, and drops near boundary n. On reaching that
 * boundary, scrolling blocks and n advances. Tapping the last page or the audio ending calls Skip.
 */
using UnityEngine;
[System.Serializable]

public class OutroScript : MonoBehaviour {
	
	public Vector2 scrollPosition = Vector2.zero;
	public GUISkin customSkin;
	public int nextlevel;
	public float oldx;
	public float newx;
	public int n;
	public bool Resetblockvariable;
	public Texture[] BG;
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
	
    public virtual void Awake () {
		// Restores the listener's volume and unpauses it, so the outro audio is heard even if a
		// prior scene left it muted or paused.
		AudioListener.volume = 1.0f;
		AudioListener.pause = false;
		
		Application.targetFrameRate = 60;
		audio.volume = 0.45f;
		
		//Stop the background music
		GameObject menuMusic = GameObject.Find("MenuMusic");
		if (menuMusic) {
			Destroy(menuMusic.gameObject);
		}
		//Ratio
		//Calculate things for the correct scrolling
   		DeviceRatio = ((float)Screen.width+0f)/((float)Screen.height+0f);
   		PicRatio = 1.3333334f;
   		//Division FTW!
   		sizer = DeviceRatio/PicRatio;
		print("sizer: "+sizer);
		
		Timecount = Time.time;
		n = 1;
		Resetblockvariable = true;
		waitasec ();
		ScrollSpeed = 0;
	}
	
	// Use this for initialization
	public virtual void Start () {
		OldDevice = PlayerPrefs.GetInt("OldDevice");
		// OldDevice is read here in Start; Skip routes through the transfer scene when it equals
		// 1.
		hcalc = 1f/1024f*Screen.width;
		vcalc = 1f/720f*Screen.height;
		vcalc2 = 1f/720f*Screen.height*sizer;
		
		print(hcalc+" "+vcalc+" "+vcalc2);
		
		oldx = scrollPosition[0];
		newx = oldx;
		
	}
	
	public virtual void OnGUI() {
		GUI.skin = customSkin;
		// Content is four pages wide.
		scrollPosition = GUI.BeginScrollView(new Rect(0, 0, Screen.width, Screen.height), scrollPosition, new Rect(0, 0, 1024*4*hcalc, 720*vcalc2));
		

		GUI.skin.button.normal.background = (Texture2D)BG[0];
		if(GUI.Button(new Rect(0, 0, 1024*hcalc, 720*vcalc2),"")){
		}
		GUI.skin.button.normal.background = (Texture2D)BG[1];
		if(GUI.Button(new Rect(1024*1*hcalc, 0, 1024*hcalc, 720*vcalc2),"")){
		}
		GUI.skin.button.normal.background = (Texture2D)BG[2];
		if(GUI.Button(new Rect(1024*2*hcalc, 0, 1024*hcalc, 720*vcalc2),"")){
		}
		GUI.skin.button.normal.background = (Texture2D)BG[3];
		// Only the last page responds to a tap.
		if(GUI.Button(new Rect(1024*3*hcalc, 0, 1024*hcalc, 720*vcalc2),"")){
			Skip();
		}
	 
	    
		GUI.EndScrollView();
		
	}
	
	public virtual void FixedUpdate () {
	}
	
	public virtual void Skip () {
		
		// Narrow screens load the scene directly, unlike the intro.
		if(Screen.width<800){
			Application.LoadLevel("g2_0002_vingers");
		}else{
			if(OldDevice == 1){
				PlayerPrefs.SetString("GotoLevel", "g2_0002_vingers");
				Application.LoadLevel("transfer_olddevice");
			}else{
				Application.LoadLevel("g2_0002_vingers");
			}
		}
	}

	// Update is called once per frame
	public virtual void Update () {
		if (!audio.isPlaying){
			Skip();
		}
		
		
		Timecount2 = Time.time;
		if (Timecount2 >=	 TimeKey) {
			TimeKey = Time.time + 2.285f;
			State ++;
			Resetblockvariable = false;
			
		}
		
		//filter the endgame
		if (newx >= 1024*3*hcalc) {
			print("max");
			ScrollSpeed = 0;
		} else if (newx >= (1024*n-400)*hcalc) {
			if(ScrollSpeed >= 0.08f){
				ScrollSpeed -= 0.08f;
			}
		} else if (ScrollSpeed < 8 && Resetblockvariable == false) {
			ScrollSpeed += 0.08f;
		}
		
		// Reaching boundary n blocks scrolling and zeroes the speed until the next 2.285 s
		// release.
		if (newx >= 1024*n * hcalc && Resetblockvariable == false) {	
			print("block now");
			Resetblockvariable = true;
			waitasec ();
			print("Time: "+Time.time+" We block");
			n++;
		}
		
		// Moves at most once per 0.005 s by ScrollSpeed scaled px.
		if (Resetblockvariable == false){
			if(Time.time > Timecount){	

				scrollPosition[0]+=ScrollSpeed*hcalc;
				newx=scrollPosition[0];

				Timecount= Time.time+0.005f;
			}
		}
		oldx=newx;
	}
	public virtual void waitasec () {
		ScrollSpeed = 0;
	}
	
	public virtual void Resetblockvar () {
	}
}
