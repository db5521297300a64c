using UnityEngine;
using Array = UnityScript.Lang.Array;

// The title and the challenge time of each level, indexed by level number (0 to 117).
// The real titles and figures were never in these files: every entry is a blank placeholder, and the
// challenge numbers are left empty, so that GUITouchScroll uses its own (1, 2 and 3).
[System.Serializable]
public class LevelTitles : MonoBehaviour {
	public Array levelnames = new Array ();
	public Array levelchallengetime = new Array ();
	public Array levelchallengenumber1 = new Array ();
	public Array levelchallengenumber2 = new Array ();
	public Array levelchallengenumber3 = new Array ();
	
	public LevelTitles ()
	{
		for (int i = 0; i <= 117; i++) {
			levelnames.Push ("");
			levelchallengetime.Push (0);
		}
	}
}
