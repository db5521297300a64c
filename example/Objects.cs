using System;
using UnityEngine;

/// <summary>The level objects the host can add to a level (the command line's --with kind@x,y).</summary>
public static class Objects
{
	public static void Add(string kind, Vector3 at)
	{
		switch (kind)
		{
			case "Bull": Scenes.Bull(at.x, at.y, 3); break;
			case "CamScript": GameObject.Find("Main Camera").AddComponent(typeof(CamScript)); break;
			case "BackgroundImage": Scenes.Add("BackgroundImage", typeof(MeshRenderer), typeof(BackgroundImageRatioScript)).transform.position = at; break;
			default: throw new ArgumentException($"no level object '{kind}'");
		}
	}
}
