/*
 * Spins this object about its local z axis by -100 × MainLevelScript.DeltaTime every frame.
 */
using UnityEngine;
using System;

[System.Serializable]
public class SpiralScript : MonoBehaviour
{
				public void Update ()
				{
								transform.Rotate (0, 0, MainLevelScript.DeltaTime * -100);
				}
	
				public void Main ()
				{
	
				}
}
