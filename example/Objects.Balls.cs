/*
 * Builds a ball-like object of a given kind at a point, or returns null for a kind it does not
 * know. Each case creates the object and then sets the tags, physics flags or script fields that
 * its script reads. The two duplicator kinds share one trigger builder. Scripts that spawn balls
 * get a floating prefab from Prefab as the object they later create.
 */
using System;
using UnityEngine;

public static partial class Objects
{
	static GameObject Balls(string kind, Vector3 at)
	{
		GameObject go;
		switch (kind)
		{
			case "Bumper":
				go = Ball("Bumper", "bumper", at, 3, typeof(BumperScript));
				// A kinematic body is not moved by physics forces, so the bumper stays where it is
				// placed while other bodies still collide with it.
				go.rigidbody.isKinematic = true;
				return go;
			case "CoinBall":
				go = Place(Scenes.Add("CoinBall", typeof(SphereCollider), typeof(MeshRenderer), typeof(ParticleSystem), typeof(CoinBallScript)), at, 2);
				go.GetComponent<CoinBallScript>().coinCount = 3;
				return go;
			case "GigaGluddle":
				go = Ball("GigaGluddle", "Untagged", at, 6, typeof(GigegluddleScript));
				go.GetComponent<GigegluddleScript>().GigaSpeedSensitivityForMusic = 50;
				return go;
			case "FrozenGluddle": return Ball("FrozenGluddle", "gluddle", at, 2, typeof(FrozenGluddleScript));
			case "FrozenGluddletron": return Ball("FrozenGluddletron", "gluddle", at, 2, typeof(FrozenGluddletronScript));
			case "Egg": return Ball("Egg", "egg", at, 3, typeof(EggScript));
			case "Accelerator": return Ball("Accelerator", "egg", at, 3, typeof(AcceleratorScript));
			case "Duplicator":
				go = Duplicator(at, typeof(DuplicatorScript));
				var duplicator = go.GetComponent<DuplicatorScript>();
				// Both duplicator kinds get the same burst effect. They differ only in the script
				// and in the ball prefab each one spawns.
				duplicator.DuplicatorBurst = Scenes.Effect("DuplicatorBurst").gameObject;
				duplicator.DuplicatorBall = Prefab("DuplicatorBall", "Untagged", typeof(DuplicatorBallScript));
				return go;
			case "DuplicatorOi":
				go = Duplicator(at, typeof(DuplicatorOiScript));
				var oi = go.GetComponent<DuplicatorOiScript>();
				oi.DuplicatorBurst = Scenes.Effect("DuplicatorBurst").gameObject;
				// Unlike the plain duplicator's ball, this one carries an AudioSource and its own
				// tag.
				oi.DuplicatorBall = Prefab("DuplicatorBallOi", "duplicatorballladyoi", typeof(AudioSource), typeof(DuplicatorBallScriptOi));
				return go;
			case "BirthBall":
				// The prefab holds itself: a ball born of it gives birth to its like.
				var born = Prefab("BirthBall", "birthball", typeof(BirthBallScript));
				born.GetComponent<BirthBallScript>().BirthBall = born;
				go = Ball("BirthBall", "birthball", at, 1, typeof(BirthBallScript));
				// The placed ball and the prefab point at the same prefab, so the first birth and
				// every later one produce the same kind of ball.
				go.GetComponent<BirthBallScript>().BirthBall = born;
				return go;
			// An unknown kind gives null here, with no error, so the caller must check for it.
			default: return null;
		}
	}

	/// <summary>A floating ball's prefab, for the balls a script makes.</summary>
	static GameObject Prefab(string name, string tag, params Type[] scripts)
	{
		var go = Scenes.AddPrefab<GameObject>(name, Body(scripts));
		go.tag = tag;
		// With gravity off and a scale of 2 on every axis, each copy made from the prefab floats
		// where it is spawned.
		go.rigidbody.useGravity = false;
		go.transform.localScale = new Vector3(2, 2, 2);
		return go;
	}

	/// <summary>A duplicator is a trigger: a touch bursts it.</summary>
	static GameObject Duplicator(Vector3 at, Type script)
	{
		var go = Place(Scenes.Add("Duplicator", typeof(SphereCollider), typeof(MeshRenderer), script), at, 2);
		// As a trigger, the sphere reports overlaps to its script instead of blocking bodies
		// physically.
		go.collider.isTrigger = true;
		return go;
	}
}
