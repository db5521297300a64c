using System;
using UnityEngine;

public static partial class Objects
{
	static GameObject Balls(string kind, Vector3 at)
	{
		switch (kind)
		{
			case "Bumper":
				var bumper = Ball("Bumper", "bumper", at, 3, typeof(BumperScript));
				bumper.rigidbody.isKinematic = true;
				return bumper;
			case "CoinBall":
				var coin = Place(Scenes.Add("CoinBall", typeof(SphereCollider), typeof(MeshRenderer), typeof(ParticleSystem), typeof(CoinBallScript)), at, 2);
				coin.GetComponent<CoinBallScript>().coinCount = 3;
				return coin;
			case "GigaGluddle":
				var giga = Ball("GigaGluddle", "Untagged", at, 6, typeof(GigegluddleScript));
				giga.GetComponent<GigegluddleScript>().GigaSpeedSensitivityForMusic = 50;
				return giga;
			case "FrozenGluddle": return Ball("FrozenGluddle", "gluddle", at, 2, typeof(FrozenGluddleScript));
			case "FrozenGluddletron": return Ball("FrozenGluddletron", "gluddle", at, 2, typeof(FrozenGluddletronScript));
			case "Egg": return Ball("Egg", "egg", at, 3, typeof(EggScript));
			case "Accelerator": return Ball("Accelerator", "egg", at, 3, typeof(AcceleratorScript));
			case "Duplicator":
				var duplicator = Duplicator(typeof(DuplicatorScript)).GetComponent<DuplicatorScript>();
				duplicator.DuplicatorBurst = Scenes.Effect("DuplicatorBurst").gameObject;
				duplicator.DuplicatorBall = Prefab("DuplicatorBall", "Untagged", typeof(DuplicatorBallScript));
				return duplicator.gameObject;
			case "DuplicatorOi":
				var oi = Duplicator(typeof(DuplicatorOiScript)).GetComponent<DuplicatorOiScript>();
				oi.DuplicatorBurst = Scenes.Effect("DuplicatorBurst").gameObject;
				oi.DuplicatorBall = Prefab("DuplicatorBallOi", "duplicatorballladyoi", typeof(AudioSource), typeof(DuplicatorBallScriptOi));
				return oi.gameObject;
			case "BirthBall":
				// The prefab holds itself: a ball born of it gives birth to its like.
				var born = Prefab("BirthBall", "birthball", typeof(BirthBallScript));
				born.GetComponent<BirthBallScript>().BirthBall = born;
				var birth = Ball("BirthBall", "birthball", at, 1, typeof(BirthBallScript));
				birth.GetComponent<BirthBallScript>().BirthBall = born;
				return birth;
			default: return null;
		}

		GameObject Prefab(string name, string tag, params Type[] scripts)
		{
			var go = Scenes.AddPrefab<GameObject>(name, Body(scripts));
			go.tag = tag;
			go.rigidbody.useGravity = false;
			go.transform.localScale = new Vector3(2, 2, 2);
			return go;
		}
		// A duplicator is a trigger: a touch bursts it.
		GameObject Duplicator(Type script)
		{
			var go = Place(Scenes.Add("Duplicator", typeof(SphereCollider), typeof(MeshRenderer), script), at, 2);
			go.collider.isTrigger = true;
			return go;
		}
	}
}
