/*
 * On startup, stores first-run and screen-size settings in PlayerPrefs, then loads the
 * "disclaimer" scene. Later reads in Awake come back from the values just written.
 */
using System;
[Serializable]
public class PreIntroScript : UnityEngine.MonoBehaviour
{
	
	public int OldDevice;
	public int SetQualityOnAndroid;
	public int hasPlayed2;


	public virtual void Awake ()
	{

		
		
		hasPlayed2 = UnityEngine.PlayerPrefs.GetInt("HasPlayed2");

		// GetInt returns 0 for a missing key, so this runs only on the first launch.
		if (hasPlayed2 == 0) {
			UnityEngine.PlayerPrefs.SetInt ("HasPlayed2", 1);
			//start with slowmode disabled
			UnityEngine.PlayerPrefs.SetInt ("EnableSlowMode", 0);
		}

	
		if ( UnityEngine.Screen.width < 800) 
		{
			UnityEngine.PlayerPrefs.SetInt ("OldDevice", 1);
			UnityEngine.MonoBehaviour.print("OldDevice - display below 800px");
		}else if (UnityEngine.Application.platform != UnityEngine.RuntimePlatform.Android)
			UnityEngine.PlayerPrefs.SetInt ("OldDevice", 0);
		
		
		// HiRes is never set to 0 here, so a stored 1 persists.
		if (UnityEngine.Screen.width > 1500 && UnityEngine.SystemInfo.systemMemorySize > 512) 
			{
				UnityEngine.PlayerPrefs.SetInt ("HiRes", 1);
				UnityEngine.MonoBehaviour.print("set hires!");
			}
	
		UnityEngine.PlayerPrefs.SetInt ("LiteVersion", 0);
		
		
		// Reads 0 if no value was ever stored.
		OldDevice = UnityEngine.PlayerPrefs.GetInt("OldDevice");
		
		if (UnityEngine.Debug.isDebugBuild)
			UnityEngine.Debug.Log ("OldDevice from Prefs " + OldDevice);
		
		if (UnityEngine.Debug.isDebugBuild) {
			int qualityLevel = UnityEngine.QualitySettings.GetQualityLevel ();
			UnityEngine.Debug.Log ("qualityLevel " + qualityLevel);
		}
		
		if (UnityEngine.Debug.isDebugBuild) {
			int liteVersion = UnityEngine.PlayerPrefs.GetInt("LiteVersion");
			UnityEngine.Debug.Log ("LiteVersion set to " + liteVersion);
		}
		
		
		
		
		
		// Runs last, after every preference above is written.
		UnityEngine.Application.LoadLevel("disclaimer");
	}
	
	public virtual void Main ()
	{
	}
}
