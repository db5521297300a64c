using UnityEngine;

[System.Serializable]
public class BullDestroyScript : MonoBehaviour {
	
	// Hook this to a gameObject to make it destroy itself 3 seconds after it starts
	
	public void Start () {
		
		// Invoke finds Suicide by name, so renaming that method silently stops the destroy.
		Invoke("Suicide", 3f);
		
	}
	
	public void Suicide () {
		
		Destroy(gameObject);
		
	}
	
}
