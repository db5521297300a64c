/*
 * Fades the arrow's material alpha each frame by its distance to GluddleScript.GluddlePos, but
 * only while MainLevelScript state is 2, and swaps its shared material between two skins. Awake
 * caches the MainLevelScript on the object named "Launchpad", which CheckDist reads in every
 * LateUpdate.
 */
using UnityEngine;
using System;

[System.Serializable]
public class ArrowScript : MonoBehaviour
{
	// Public Variables
	public bool turn;
	public GameObject Launchpad2;
	public MainLevelScript MainLevelScript_Clone;
	public Material[] ArrowSkins;
	
	// Use this for initialization
	public void Awake()
	{
		Launchpad2 = GameObject.Find("Launchpad");
		MainLevelScript_Clone = (MainLevelScript) Launchpad2.GetComponent(typeof(MainLevelScript));
	}
	
	public void Start()
	{
		
	}
	
	public void LateUpdate()
	{
		CheckDist();
	}
	
	public void CheckDist()
	{
		float distGluddle;
		Color vColor;
		distGluddle= Vector2.Distance(transform.position, GluddleScript.GluddlePos);
		// Within 2.5 units the alpha is 0.7, otherwise 0.4; in any other state the alpha is left
		// unchanged.
		if(MainLevelScript_Clone.state == 2 && distGluddle < 2.5f){
			vColor = renderer.material.color;
			vColor.a = 0.7f;
			renderer.material.color = vColor;
		} else {
			if(MainLevelScript_Clone.state == 2){
				vColor = renderer.material.color;
				vColor.a = 0.4f;
				renderer.material.color = vColor;
			} 
		}
	}
	
	public void ShowPointer()
	{
		print("show pointer!");
		// ArrowSkins needs at least two entries.
		renderer.sharedMaterial = ArrowSkins[1];
	}
	
	public void HidePointer()
	{
		renderer.sharedMaterial = ArrowSkins[0];
	}
	
	public void Main()
	{
		
	}
}
