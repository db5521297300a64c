using System;
using System.Linq;
using UnityEngine;

/// <summary>The level objects the host can add to a level (the command line's --with KIND@X,Y), each with its prefabs.</summary>
public static partial class Objects
{
	public static void Add(string kind, Vector3 at)
	{
		// The groups are tried in this order and the first non-null result wins, so a kind listed
		// in two groups is made by the earlier one. It throws only when all four groups return
		// null.
		if ((Stage(kind, at) ?? Balls(kind, at) ?? Forces(kind, at) ?? Helpers(kind, at)) == null)
			throw new ArgumentException($"no level object '{kind}'");
	}

	static GameObject Stage(string kind, Vector3 at)
	{
		switch (kind)
		{
			case "Bull": return Scenes.Bull(at.x, at.y, 3);
			case "SimpleBull": return Scenes.Bull(at.x, at.y, 3, typeof(SimpleBullsEyeScript), "SimpleBull");
			case "EsBull": return Scenes.Bull(at.x, at.y, 3, typeof(ESbullScript), "EsBull");
			// Adds the script to the existing "Main Camera" and ignores at. Find returns null when
			// no such object exists, and the call then throws.
			case "CamScript": return GameObject.Find("Main Camera").AddComponent(typeof(CamScript)).gameObject;
			case "BackgroundImage": return Place(Scenes.Add("BackgroundImage", typeof(MeshRenderer), typeof(BackgroundImageRatioScript)), at);
			default: return null;
		}
	}

	/// <summary>A ball that floats: a body without gravity, its sphere, its renderer and its scripts.</summary>
	static GameObject Ball(string name, string tag, Vector3 at, float scale, params Type[] scripts)
	{
		var go = Place(Scenes.Add(name, Body(scripts)), at, scale);
		go.tag = tag;
		go.rigidbody.useGravity = false;
		return go;
	}
	/// <summary>
	/// Body(typeof(Crawler)) gives Rigidbody, SphereCollider, MeshRenderer, Crawler, in that order.
	/// </summary>
	static Type[] Body(Type[] scripts) => new[] { typeof(Rigidbody), typeof(SphereCollider), typeof(MeshRenderer) }.Concat(scripts).ToArray();

	static GameObject Place(GameObject go, Vector3 at, float scale = 1)
	{
		go.transform.position = at;
		go.transform.localScale = new Vector3(scale, scale, scale);
		return go;
	}
}
