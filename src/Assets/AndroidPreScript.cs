/*
 * Loads the intro scene on startup: theintro_gen3 when the serialized OldDevice field is 1,
 * otherwise theintro.
 */
using System;
using UnityEngine;

[Serializable]
public class AndroidPreScript : MonoBehaviour {
	public int OldDevice;

	public virtual void Awake() {
		if (OldDevice == 1) {
			if (Debug.isDebugBuild) {
				Debug.Log("load theintro gen 3");
			}
			Application.LoadLevel("theintro_gen3");
		}
		else {
			Application.LoadLevel("theintro");
		}
	}

	public virtual void Main() {
	}
}
