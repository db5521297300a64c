/*
 * Shows a modal popup that plays an optional sound and vibrates the device. Half a second later it
 * pauses play by setting the level script's state to 0. OnGUI draws a centered box with the
 * message and one or two buttons. Any button sets state back to 1 after 0.5 s and removes the
 * popup. The layout is written in units of a 960 by 640 screen and scaled by hcalc and vcalc2. If
 * the level reports Restarted, the popup destroys itself in Awake.
 */
using UnityEngine;

public class GUIpopupscript : MonoBehaviour 
{
	public AudioClip	ThisSounds;

	public Texture			PopupSkin;
	public GameObject		Launchpad2;
	public MainLevelScript	MainLevelScript_Clone;
	
	public float hcalc;
	public float vcalc;
	public float vcalc2;
	
	public GUISkin	GUIPopupSkin;
	public string 	GUIPopupFont;
	public string 	GUIPopupMessage;
	public string 	GUIPopupButton1;
	public string 	GUIPopupButton2;
	
	/*=====================================*/
	
	public void Awake()
	{
		Launchpad2 = GameObject.Find("Launchpad");
		MainLevelScript_Clone = (MainLevelScript) Launchpad2.GetComponent(typeof(MainLevelScript));
		
		if (MainLevelScript_Clone.Restarted)
			Destroy(gameObject);
		
		// Converts from the reference screen to the real one: at 1920x1080, hcalc is 2 and vcalc
		// is 1.6875.
		hcalc = 1.0f/960.0f * Screen.width;
		vcalc = 1.0f/640.0f * Screen.height;

		float aspect = ((float)Screen.width + 0) / ((float)Screen.height + 0);
		float ratio = 1.5f;

		// Dividing by the 1.5 reference aspect makes vcalc2 equal Screen.width / 960, the same as
		// hcalc, so the popup keeps its proportions. At 1920x1080, 1.778 / 1.5 × 1.6875 gives 2.
		float aspectScale = aspect / ratio;
		vcalc2 = aspectScale * vcalc;
		
		// Screen width picks the style name. Under 800 pixels it is the small style; otherwise the
		// HiResPref setting chooses between big and normal.
		if (Screen.width < 800)
			GUIPopupFont = "fontsmall";
		else if (MainLevelScript_Clone.HiResPref != 0)
			GUIPopupFont = "fontbig";
		else
			GUIPopupFont = "fontnormal";
		
		if (Debug.isDebugBuild)
			Debug.Log("Font size for Popup set to " + GUIPopupFont + " - Screen.width=" + Screen.width);
	}
	
	/*=====================================*/
	
	public void Start()
	{	
		// An unassigned clip tests false, so no sound object is created.
		if(ThisSounds)
			PlayThisSound(ThisSounds, 1.0f, 0.4f);
		
		Handheld.Vibrate();

		// Play keeps running for half a second after the popup appears.
		Invoke("PauseGamePlay", 0.5f);
	}

	/*=====================================*/

	public void PauseGamePlay()
	{
		MainLevelScript_Clone.state = 0;
	}

	/*=====================================*/

	public void RestartGamePlay()
	{
		MainLevelScript_Clone.state = 1;
			
		// State goes back to 1 at once; the popup object is removed a moment later.
		Destroy(gameObject, 0.01f);	
	}

	/*=====================================*/

	public void OnGUI()
	{
		GUI.skin = GUIPopupSkin;

		// Pads the first three custom styles by 25 reference units on three sides and by none at
		// the bottom.
		if (GUI.skin.customStyles.Length > 0)
		{
			GUI.skin.customStyles[0].padding = new RectOffset((int)( 25 * hcalc ),(int)( 25 * hcalc ),(int)( 25 * hcalc ), 0);
			GUI.skin.customStyles[1].padding = new RectOffset((int)( 25 * hcalc ),(int)( 25 * hcalc ),(int)( 25 * hcalc ), 0);
			GUI.skin.customStyles[2].padding = new RectOffset((int)( 25 * hcalc ),(int)( 25 * hcalc ),(int)( 25 * hcalc ), 0);
		}
	
		// The group is 550 by 270 reference units, shifted back by half its size so it sits
		// centered on screen.
		GUI.BeginGroup(new Rect(Screen.width / 2 - 275 * hcalc, Screen.height / 2 - 135 * vcalc2, 550 * hcalc, 270 * vcalc2));
				
		// Draws the plain box background first, then the message on top of it using the named font
		// style.
		GUI.Box(new Rect(0, 0, 550 * hcalc, 270 * vcalc2), string.Empty);

		GUI.Box(new Rect(0, 0, 550 * hcalc, 270 * vcalc2), GUIPopupMessage, GUIPopupFont + string.Empty);
		

		// With no second label, one button is centered at x = 275 - 120 = 155 units. Otherwise the
		// buttons sit at 30 and 285, each 240 wide, leaving 15 between them and 25 on the right.
		if (string.IsNullOrEmpty(GUIPopupButton2)) 
		{
			// The buttons carry no text; the label drawn over the same rect shows it in the font
			// style.
			if (GUI.Button(new Rect(550 * hcalc / 2 - 240 * hcalc / 2, 160 * vcalc2, 240 * hcalc, 80 * vcalc2), string.Empty))
				Invoke("RestartGamePlay", 0.5f);
			
   			GUI.Label(new Rect(550 * hcalc / 2 - 240 * hcalc / 2, 160 * vcalc2, 240 * hcalc, 80 * vcalc2), GUIPopupButton1, GUIPopupFont + string.Empty);
		}
		else
		{
			// Both buttons lead to the same RestartGamePlay call.
			if (GUI.Button(new Rect(30 * hcalc, 160 * vcalc2, 240 * hcalc, 80 * vcalc2), string.Empty))
				Invoke("RestartGamePlay", 0.5f);

			GUI.Label(new Rect(30 * hcalc, 160 * vcalc2, 240 * hcalc, 80 * vcalc2), GUIPopupButton1, GUIPopupFont + string.Empty);
			
   			if (GUI.Button(new Rect(285 * hcalc, 160 * vcalc2, 240 * hcalc, 80 * vcalc2), string.Empty))
				Invoke("RestartGamePlay", 0.5f);

			GUI.Label(new Rect(285 * hcalc, 160 * vcalc2, 240 * hcalc, 80 * vcalc2), GUIPopupButton2, GUIPopupFont + string.Empty);
		}
		GUI.EndGroup();
	}
	
	/*=====================================*/

	public void PlayThisSound(AudioClip sound, float randomPitch, float randomVolume)
	{
		GameObject go = new GameObject( "GUIPopupSound" );
		AudioSource source = (AudioSource) go.AddComponent(typeof(AudioSource));
		source.clip = sound;

		source.pitch = randomPitch;
		source.volume = randomVolume;
		source.priority = 70;
		
		source.Play();
		// The pitch is 1 here, so the clip length plus 0.1 s covers playback.
		Destroy(go, sound.length + 0.1f );
	}
	
	/*=====================================*/

}
