/*
 * Keeps a single persistent MenuMusic object: a copy that finds a different MenuMusic object
 * destroys itself, and otherwise it survives scene loads.
 */
using System;
using UnityEngine;

[Serializable]
public class MenuMusicScript : MonoBehaviour {

	public virtual void Awake() {
		GameObject menuMusic = GameObject.Find("MenuMusic");
		if (!menuMusic) {
			print("menumuziek bestaat niet");
		} else if (menuMusic != gameObject) {
			Destroy(gameObject);
			return;
		}
		DontDestroyOnLoad(gameObject);
	}

	public virtual void Main() {
	}
}
