/*
 * Builds the helper level objects that Objects.Add asks for by kind, after its other lookups have
 * returned null. Each case makes its object through Scenes.Add, so inside a level build the object
 * joins the made list and its still-empty asset fields get placeholders afterwards. Most cases
 * then set position and scale with Place or Ball and preset fields on their script.
 */
using UnityEngine;

public static partial class Objects
{
	static GameObject Helpers(string kind, Vector3 at)
	{
		GameObject go;
		switch (kind)
		{
			case "Pickup":
				go = Place(Scenes.Add("Pickup", typeof(SphereCollider), typeof(MeshRenderer), typeof(AudioSource), typeof(PickupScript)), at, 1.5f);
				// A trigger collider lets balls pass through while still raising trigger events.
				go.collider.isTrigger = true;
				go.audio.clip = new AudioClip("pickup loop", 2);
				// The clip is set but does not start when the object wakes.
				go.audio.playOnAwake = false;
				var pickup = go.GetComponent<PickupScript>();
				pickup.PickupType = 3;
				// AddPrefab returns the new prefab's ParticleSystem component rather than its
				// GameObject.
				pickup.ParticlePickUp = Scenes.AddPrefab<ParticleSystem>("ParticlePickUp", typeof(ParticleSystem));
				return go;
			case "Spiral": return Place(Scenes.Add("Spiral", typeof(MeshRenderer), typeof(SpiralScript)), at, 3);
			case "AntiGravity":
				go = Place(Scenes.Add("AntiGravity", typeof(BoxCollider), typeof(AntiGravityScript)), at);
				// With Place's default scale of 1, this box size is the trigger volume in world
				// units.
				go.collider.isTrigger = true;
				((BoxCollider)go.collider).size = new Vector3(40, 28, 40);
				return go;
			// Ball gives it a gravity-free Rigidbody, a sphere and a renderer before its script.
			case "Backgrounder": return Ball("Backgrounder", "Untagged", at, 3, typeof(BackgrounderScript));
			case "GlueBall":
				go = Place(Scenes.Add("GlueBall", typeof(SphereCollider), typeof(MeshRenderer), typeof(GlueBallScript)), at, 3);
				var glue = go.GetComponent<GlueBallScript>();
				glue.speed = 30;
				glue.jumpspeed = 200;
				return go;
			case "GravityshiftBall": return Place(Scenes.Add("GravityshiftBall", typeof(SphereCollider), typeof(MeshRenderer), typeof(GravityshiftBallScript)), at, 3);
			case "TutorialBlock":
				go = Place(Scenes.Add("TutorialBlock", typeof(MeshRenderer), typeof(TutorialBlockScript)), at, 6);
				var block = go.GetComponent<TutorialBlockScript>();
				block.Timer = 2;
				block.Hide = 6;
				return go;
			case "ZwelBall": return Place(Scenes.Add("ZwelBall", typeof(SphereCollider), typeof(MeshRenderer), typeof(ZwelBallScript)), at, 2);
			case "Crawler":
				// Tagged "stalker", unlike the other balls.
				go = Ball("Crawler", "stalker", at, 2, typeof(Crawler));
				var crawler = go.GetComponent<Crawler>();
				crawler.range = 10;
				crawler.speed = 5;
				crawler.escapeDurationMax = 2;
				return go;
			case "Eye": return Place(Scenes.Add("Eye", typeof(MeshRenderer), typeof(EyeScript)), at, 2);
			case "GUIpopup":
				// Not passed through Place, so the requested point is ignored.
				go = Scenes.Add("GUIpopup", typeof(GUIpopupscript));
				var popup = go.GetComponent<GUIpopupscript>();
				popup.GUIPopupMessage = "Press while the gluddle flies to freeze it";
				popup.GUIPopupButton1 = "OK";
				return go;
			case "SwitchBall":
				go = Place(Scenes.Add("SwitchBall", typeof(SphereCollider), typeof(MeshRenderer), typeof(SwitchBallScript)), at, 2);
				go.tag = "switchball";
				go.GetComponent<SwitchBallScript>().puff = Scenes.Effect("SwitchPuff");
				return go;
			// An unknown kind makes Objects.Add throw, because this lookup is tried last.
			default: return null;
		}
	}
}
