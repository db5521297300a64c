using System;
using System.Linq;
using UnityEngine;

/// <summary>The art, sounds and skins are not in this project: every asset field left empty gets a blank placeholder.</summary>
public static class Placeholders
{
	/// <summary>Length of an asset array left empty, enough for the largest index the scripts use.</summary>
	public const int ArrayLength = 24;
	public const float ClipLength = 2f;

	public static void Fill(GameObject go)
	{
		foreach (var c in go.GetComponents<Component>())
		{
			if (c is Renderer r && r.sharedMaterial == null) r.sharedMaterial = new Material(go.name);
			if (!(c is MonoBehaviour)) continue;
			foreach (var f in c.GetType().GetFields().Where(f => !f.IsStatic))
			{
				object v = f.GetValue(c);
				if (v == null || v is System.Array a && a.Length == 0) f.SetValue(c, Make(f.FieldType, f.Name) ?? v);
			}
		}
	}

	public static object Make(Type type, string name)
	{
		if (type == typeof(AudioClip)) return new AudioClip(name, ClipLength);
		if (type == typeof(Texture) || type == typeof(Texture2D)) return new Texture2D(name);
		if (type == typeof(Material)) return new Material(name);
		if (type == typeof(Font)) return new Font(name);
		if (type == typeof(GUISkin)) return new GUISkin { name = name, customStyles = new[] { new GUIStyle("custom0"), new GUIStyle("custom1"), new GUIStyle("custom2") } };
		if (!type.IsArray || Make(type.GetElementType(), name) == null) return null;
		var array = System.Array.CreateInstance(type.GetElementType(), ArrayLength);
		for (int i = 0; i < ArrayLength; i++) array.SetValue(Make(type.GetElementType(), $"{name}[{i}]"), i);
		return array;
	}

	/// <summary>Resources.Load of a path this project has no asset for.</summary>
	public static UnityEngine.Object Resource(string path, Type type) => (UnityEngine.Object)Make(type, path);
}
