// Stand-in of what Unity draws with (nothing is drawn): assets (Texture, Material, Font), renderers that keep
// their state, the orthographic camera's screen/world conversions, and the legacy particles.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.StandIn;

namespace UnityEngine
{
	public class Texture : Object
	{
		public Texture(string name) { this.name = name; }
	}
	public class Texture2D : Texture
	{
		public Texture2D(string name) : base(name) { }
	}
	public class Font : Object
	{
		public Font(string name) { this.name = name; }
	}

	public class Material : Object
	{
		public Material(string name) { this.name = name; }
		public Material(Material source) { name = source.name; color = source.color; mainTexture = source.mainTexture; mainTextureScale = source.mainTextureScale; }
		public Color color { get; set; } = Color.white;
		public Texture mainTexture { get; set; }
		public Vector2 mainTextureScale { get; set; } = new Vector2(1, 1);
	}

	public class Renderer : Component
	{
		Material shared, instance;
		public bool enabled { get; set; } = true;
		public Material sharedMaterial { get => instance ?? shared; set { shared = value; instance = null; } }
		/// <summary>As in Unity, the renderer's own copy of its material.</summary>
		public Material material
		{
			get => instance ?? (shared == null ? null : instance = new Material(shared) { name = shared.name + " (Instance)" });
			set { shared = value; instance = null; }
		}
		/// <summary>Whether any part of it is inside the main camera's view.</summary>
		public bool isVisible
		{
			// This is computed on each call against the main camera's orthographic view, while
			// Unity's isVisible reports whether any camera, the scene view included, last rendered
			// the object.
			get
			{
				Camera cam = Camera.main;
				if (!enabled || !cam) return false;
				Vector3 half = collider ? collider.bounds.extents : transform.lossyScale * 0.5f;
				Vector3 p = cam.WorldToViewport(transform.position);
				float h = cam.orthographicSize, w = h * cam.aspect;
				float rx = Math.Abs(half.x) / w, ry = Math.Abs(half.y) / h;
				return p.x + rx >= -1 && p.x - rx <= 1 && p.y + ry >= -1 && p.y - ry <= 1;
			}
		}
		internal override Component CloneComponent() { var r = (Renderer)base.CloneComponent(); r.instance = instance == null ? null : new Material(instance); return r; }
	}

	public class MeshRenderer : Renderer { }

	public class LineRenderer : Renderer
	{
		Vector3[] positions = new Vector3[2];
		public void SetVertexCount(int count) => System.Array.Resize(ref positions, count);
		public void SetPosition(int index, Vector3 position) => positions[index] = position;
		/// <summary>
		/// Both colours are ignored, whereas Unity's SetColors sets the line's start and end
		/// colours.
		/// </summary>
		public void SetColors(Color start, Color end) { }
		internal override Component CloneComponent() { var r = (LineRenderer)base.CloneComponent(); r.positions = (Vector3[])positions.Clone(); return r; }
	}

	public class GUITexture : Behaviour
	{
		public Texture texture { get; set; }
		public Color color { get; set; } = new Color(0.5f, 0.5f, 0.5f, 0.5f);
	}

	public class Camera : Behaviour
	{
		float? fixedAspect;
		public float orthographicSize { get; set; } = 5;
		public float aspect { get => fixedAspect ?? (float)Screen.width / Screen.height; set => fixedAspect = value; }
		public int pixelWidth => Screen.width;
		public int pixelHeight => Screen.height;
		public static Camera main => Engine.Live.Where(go => go.tag == "MainCamera").Select(go => go.GetComponent<Camera>()).FirstOrDefault(c => c && c.enabled);

		/// <summary>The point in view units: -1..1 across the screen, z the distance in front of the camera.</summary>
		internal Vector3 WorldToViewport(Vector3 p)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			return new Vector3(local.x / (orthographicSize * aspect), local.y / orthographicSize, local.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 v = WorldToViewport(position);
			return new Vector3((v.x + 1) * pixelWidth / 2, (v.y + 1) * pixelHeight / 2, v.z);
		}
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			var local = new Vector3((position.x * 2 / pixelWidth - 1) * orthographicSize * aspect, (position.y * 2 / pixelHeight - 1) * orthographicSize, position.z);
			return transform.position + transform.rotation * local;
		}
		public Ray ScreenPointToRay(Vector3 position) => new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, 0)), transform.forward);
	}

	public struct Particle
	{
		public Vector3 position { get; set; }
		public Vector3 velocity { get; set; }
		public float energy { get; set; }
	}

	/// <summary>Legacy particles: while emitting, one particle a frame near the emitter; each moves and fades out.</summary>
	public class ParticleEmitter : Component
	{
		List<Particle> live = new List<Particle>();
		public bool emit { get; set; } = true;
		public Particle[] particles { get => live.ToArray(); set => live = value.ToList(); }
		internal void Tick(float dt)
		{
			live = live.Select(p => { p.position += p.velocity * dt; p.energy -= dt; return p; }).Where(p => p.energy > 0).ToList();
			if (emit) live.Add(new Particle { position = transform.position + new Vector3(Random.Range(-2f, 2f), Random.Range(-2f, 2f), 0), energy = 1 });
		}
		internal override Component CloneComponent() { var e = (ParticleEmitter)base.CloneComponent(); e.live = new List<Particle>(); return e; }
	}

	public class ParticleAnimator : Component
	{
		public Vector3 force { get; set; }
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = true;
	}
}
