/*
 * Builds, by kind name, the objects that pull, push, burst or redirect balls, or returns null for
 * an unknown kind. Each case sets the collider and rigidbody flags it needs and the ranges and
 * powers its script reads. Sound gives every object that has an AudioSource a clip named after the
 * object, which loops only for the black hole and the roller.
 */
using UnityEngine;

public static partial class Objects
{
	static GameObject Forces(string kind, Vector3 at)
	{
		GameObject go;
		switch (kind)
		{
			case "BlackHole":
				go = Place(Scenes.Add("BlackHole", typeof(SphereCollider), typeof(MeshRenderer), typeof(AudioSource), typeof(BlackHoleScript)), at, 3);
				go.collider.isTrigger = true;
				Sound(go, true);
				var hole = go.GetComponent<BlackHoleScript>();
				// The black hole's no-go range of 3 lies inside its suck range of 8. The orange
				// portal below uses 3 for both, with a weaker power of 60.
				hole.noGoRange = 3;
				hole.suckRange = 8;
				hole.suckPower = 150;
				return go;
			case "Border": return Place(Scenes.Add("Border", typeof(BoxCollider), typeof(MeshRenderer), typeof(BorderScript)), at, 4);
			case "Breakable":
				go = Place(Scenes.Add("Breakable", typeof(Rigidbody), typeof(SphereCollider), typeof(MeshRenderer), typeof(BreakableScript)), at, 3);
				go.rigidbody.isKinematic = true;
				var breakable = go.GetComponent<BreakableScript>();
				// Only the burst prefab gets the "particleburst" tag; the dust prefab keeps its
				// default tag.
				breakable.BreakableBurst = Scenes.AddPrefab<ParticleAnimator>("BreakableBurst", typeof(ParticleEmitter), typeof(ParticleAnimator));
				breakable.BreakableBurst.tag = "particleburst";
				breakable.BreakableDust = Scenes.AddPrefab<ParticleAnimator>("BreakableDust", typeof(ParticleEmitter), typeof(ParticleAnimator));
				return go;
			case "Portal_Orange":
				go = Place(Scenes.Add("Portal_Orange", typeof(SphereCollider), typeof(MeshRenderer), typeof(PortalOrangeScript)), at, 3);
				go.collider.isTrigger = true;
				var orange = go.GetComponent<PortalOrangeScript>();
				orange.noGoRange = 3;
				orange.suckRange = 3;
				orange.suckPower = 60;
				return go;
			case "Portal_Blue":
				go = Place(Scenes.Add("Portal_Blue", typeof(SphereCollider), typeof(MeshRenderer), typeof(PortalBlueScript)), at, 3);
				// Only the blue portal gets a tag, so it is the portal that other code can find by
				// tag; the orange one stays untagged.
				go.tag = "blueportal";
				go.collider.isTrigger = true;
				var blue = go.GetComponent<PortalBlueScript>();
				blue.noGoRange = 3;
				// These blow values mirror the orange portal's suck values: the same no-go range
				// and power, with a range of 5 instead of 3.
				blue.blowRange = 5;
				blue.blowPower = 60;
				return go;
			case "Puffball":
				go = Place(Scenes.Add("Puffball", typeof(Rigidbody), typeof(SphereCollider), typeof(MeshRenderer), typeof(PuffballScript)), at, 2);
				// Gravity is off, so the puffball floats in place until some other force moves it.
				go.rigidbody.useGravity = false;
				go.GetComponent<PuffballScript>().puff = Scenes.AddPrefab<ParticleAnimator>("Puff", typeof(ParticleEmitter), typeof(ParticleAnimator), typeof(PuffScript));
				return go;
			case "PulseBall":
				go = Place(Scenes.Add("PulseBall", typeof(SphereCollider), typeof(MeshRenderer), typeof(PulseBallScript)), at, 2);
				var pulse = go.GetComponent<PulseBallScript>();
				pulse.sizeMin = 2;
				pulse.sizeMax = 4;
				// The size moves between 2 and 4, which matches the scale of 2 given to Place.
				pulse.growSpeed = 0.05f;
				return go;
			case "Relauncher":
				go = Place(Scenes.Add("Relauncher", typeof(BoxCollider), typeof(MeshRenderer), typeof(RelauncherScript)), at, 3);
				go.collider.isTrigger = true;
				return go;
			case "Roller":
				go = Place(Scenes.Add("Roller", typeof(Rigidbody), typeof(SphereCollider), typeof(MeshRenderer), typeof(AudioSource), typeof(RollerScript)), at, 2);
				go.tag = "roller";
				Sound(go, true);
				return go;
			case "MagnetBlue": return Ball("MagnetBlue", "magnetblue", at, 1, typeof(MagnetBlueScript));
			case "MagnetRed": return Ball("MagnetRed", "magnetred", at, 1, typeof(MagnetRedScript));
			case "MushroomBall":
				go = Place(Scenes.Add("MushroomBall", typeof(Rigidbody), typeof(SphereCollider), typeof(MeshRenderer), typeof(MushroomBallScript)), at, 2);
				// Kinematic, so the mushroom ball stays fixed and collisions do not push it.
				go.rigidbody.isKinematic = true;
				return go;
			case "Velocipool":
				go = Place(Scenes.Add("Velocipool", typeof(SphereCollider), typeof(MeshRenderer), typeof(AudioSource), typeof(VelocipoolScript)), at, 3);
				go.collider.isTrigger = true;
				// Sound is called without loop here, as it is for the Velocistrope and the
				// Velocitor, so their clips play once for each Play call.
				Sound(go);
				var pool = go.GetComponent<VelocipoolScript>();
				pool.blowRange = 5;
				pool.blowPower = 40;
				return go;
			case "Velocistrope":
				go = Place(Scenes.Add("Velocistrope", typeof(BoxCollider), typeof(MeshRenderer), typeof(AudioSource), typeof(VelocistropeScript)), at, 4);
				go.collider.isTrigger = true;
				Sound(go);
				go.GetComponent<VelocistropeScript>().stropeForce = 1.05f;
				return go;
			case "Velocitor":
				// The Velocitor has particle components instead of a MeshRenderer, so it shows as
				// an emitter instead of a mesh.
				go = Place(Scenes.Add("Velocitor", typeof(BoxCollider), typeof(ParticleEmitter), typeof(ParticleAnimator), typeof(AudioSource), typeof(Velocitor)), at, 4);
				go.collider.isTrigger = true;
				Sound(go);
				var velocitor = go.GetComponent<Velocitor>();
				// The direction of 1 and the wind force of 2 are the only settings given; the
				// script reads them.
				velocitor.velocitorDirection = 1;
				velocitor.windForce = 2;
				return go;
			default: return null;
		}
	}

	/// <summary>The object's own sound, which its script starts.</summary>
	static void Sound(GameObject go, bool loop = false)
	{
		// The clip lasts Placeholders.ClipLength, 2 seconds, and its name starts with the object's
		// name, so a played sound can be told apart in the sound list.
		go.audio.clip = new AudioClip(go.name + " sound", Placeholders.ClipLength);
		go.audio.loop = loop;
		// With playOnAwake off, nothing sounds when the object wakes; it plays only after a call
		// to Play.
		go.audio.playOnAwake = false;
	}
}
