/*
 * Applies the badge material picked by setBadge, then each frame fades it and lifts it upward
 * until fully transparent, then destroys the object.
 */
using UnityEngine;

[System.Serializable]
public class BullBadgeScript : MonoBehaviour {
	public Material[] badgeSkins;
	public int setBadge;
	
	public BullBadgeScript ()
	{
		
	}
	
	public void Start ()
	{
		renderer.material = badgeSkins [setBadge];
	}
	
	public void Update ()
	{
		// At 0.01 alpha per frame, an opaque badge lasts about 100 frames, rising 4 units.
		if (renderer.material.color.a > 0) {
			Color faded = renderer.material.color;
			faded.a = faded.a - 0.01f;
			renderer.material.color = faded;
			Vector3 raised = transform.position;
			raised.y = raised.y + 0.04f;
			transform.position = raised;
		} else {
			UnityEngine.Object.Destroy (gameObject);
		}
	}
}
