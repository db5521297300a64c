// Stand-in of Unity's object model: Object, GameObject, Component, Behaviour, MonoBehaviour, Transform.
// Objects live in the stand-in's scene (StandIn/Engine.cs), which runs their messages as Unity's player loop does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.StandIn;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get => objectName; set => objectName = value; }

		static bool Missing(Object o) => ReferenceEquals(o, null) || o.destroyed;
		public static implicit operator bool(Object o) => !Missing(o);
		public static bool operator ==(Object a, Object b) => Missing(a) || Missing(b) ? Missing(a) && Missing(b) : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => o is Object other ? this == other : o == null && Missing(this);
		public override int GetHashCode() => base.GetHashCode();
		/// <summary>
		/// Unity prints the full type name here, such as "Cube (UnityEngine.GameObject)"; this stub
		/// prints only the short name.
		/// </summary>
		public override string ToString() => $"{name} ({GetType().Name})";

		public static Object Instantiate(Object original) => Engine.Clone(original, null, null);
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Engine.Clone(original, position, rotation);
		public static void Destroy(Object obj) => Destroy(obj, 0);
		public static void Destroy(Object obj, float t) { if (obj) Engine.Destroy(obj, t); }
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			// Unity ignores a non-root object here and only warns; this stub keeps the whole
			// hierarchy of the object's root.
			if (go) go.transform.Root().gameObject.keepOnLoad = true;
		}
		public static Object[] FindObjectsOfType(Type type) => Find(Engine.Live, type);
		internal static Object[] Find(IEnumerable<GameObject> among, Type type) => Engine.Typed(among.SelectMany(go => go.components.Prepend<Object>(go)).Where(o => !o.destroyed && type.IsInstanceOfType(o)), type);
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool keepOnLoad, isAsset;
		string objectTag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			AddComponent(typeof(Transform));
			Engine.Register(this);
		}

		/// <summary>
		/// Any tag is accepted in this stub, unlike Unity, which throws when the tag is not defined
		/// in the project.
		/// </summary>
		public string tag { get => objectTag; set => objectTag = value; }
		public GameObject gameObject => this;
		public Transform transform => (Transform)components[0];
		public Renderer renderer => GetComponent<Renderer>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public AudioSource audio => GetComponent<AudioSource>();
		public Collider collider => GetComponent<Collider>();
		public GUITexture guiTexture => GetComponent<GUITexture>();
		public ParticleEmitter particleEmitter => GetComponent<ParticleEmitter>();
		public ParticleSystem particleSystem => GetComponent<ParticleSystem>();

		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			Engine.Added(c);
			return c;
		}
		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component GetComponent(Type type) => components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c));
		public Component GetComponent(string type) => components.FirstOrDefault(c => !c.destroyed && c.GetType().Name == type);
		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
		public T[] GetComponents<T>() where T : Component => components.OfType<T>().Where(c => !c.destroyed).ToArray();
		public bool CompareTag(string tag) => objectTag == tag;

		/// <summary>
		/// Only the object's own name is matched in this stub. Unity also accepts a slash-separated
		/// path and skips inactive objects.
		/// </summary>
		public static GameObject Find(string name) => Engine.Live.FirstOrDefault(go => go.name == name);
		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.Live.Where(go => go.tag == tag).ToArray();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public Renderer renderer => gameObject.renderer;
		public Rigidbody rigidbody => gameObject.rigidbody;
		public AudioSource audio => gameObject.audio;
		public Collider collider => gameObject.collider;
		public GUITexture guiTexture => gameObject.guiTexture;
		public ParticleEmitter particleEmitter => gameObject.particleEmitter;
		public ParticleSystem particleSystem => gameObject.particleSystem;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public Component GetComponent(Type type) => gameObject.GetComponent(type);
		public Component GetComponent(string type) => gameObject.GetComponent(type);
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		public bool CompareTag(string tag) => gameObject.CompareTag(tag);
		/// <summary>A copy for Instantiate; engine components reset their running state in their override.</summary>
		internal virtual Component CloneComponent() { var c = (Component)MemberwiseClone(); c.destroyed = false; return c; }
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		public bool useGUILayout { get; set; } = true;

		public void Invoke(string methodName, float time) => Engine.Invoke(this, methodName, time, -1);
		public void InvokeRepeating(string methodName, float time, float repeatRate) => Engine.Invoke(this, methodName, time, repeatRate);
		public void CancelInvoke(string methodName) => Engine.CancelInvoke(this, methodName);
		public bool IsInvoking(string methodName) => Engine.IsInvoking(this, methodName);
		public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
		public Coroutine StartCoroutine_Auto(IEnumerator routine) => StartCoroutine(routine);
		public static void print(object message) => Debug.Log(message);
	}

	public class Transform : Component, IEnumerable
	{
		Vector3 localPosition;
		Quaternion localRotation = Quaternion.identity;
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localScale { get; set; } = Vector3.one;

		// A child keeps its place, turn and scale relative to its parent: it moves, turns and scales with it.
		Vector3 ParentPosition => parentTransform is null ? Vector3.zero : parentTransform.position;
		Quaternion ParentRotation => parentTransform is null ? Quaternion.identity : parentTransform.rotation;
		Vector3 ParentScale => parentTransform is null ? Vector3.one : parentTransform.lossyScale;
		static Vector3 Unscale(Vector3 v, Vector3 s) => new Vector3(s.x == 0 ? 0 : v.x / s.x, s.y == 0 ? 0 : v.y / s.y, s.z == 0 ? 0 : v.z / s.z);
		public Vector3 lossyScale => Vector3.Scale(ParentScale, localScale);
		public Vector3 position
		{
			get => ParentPosition + ParentRotation * Vector3.Scale(ParentScale, localPosition);
			set => localPosition = Unscale(Quaternion.Inverse(ParentRotation) * (value - ParentPosition), ParentScale);
		}
		public Quaternion rotation { get => ParentRotation * localRotation; set => localRotation = Quaternion.Inverse(ParentRotation) * value; }
		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		public Vector3 right => rotation * Vector3.right;
		public Vector3 up => rotation * Vector3.up;
		public Vector3 forward => rotation * Vector3.forward;

		// Parenting keeps the world pose, as Unity's.
		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 p = position, s = lossyScale;
				Quaternion r = rotation;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				rotation = r; position = p; localScale = Unscale(s, ParentScale);
			}
		}
		internal Transform Root() => parentTransform ? parentTransform.Root() : this;
		/// <summary>
		/// Only a direct child with that exact name is found in this stub; Unity also follows a
		/// slash-separated path down the hierarchy.
		/// </summary>
		public Transform Find(string name) => children.FirstOrDefault(c => c.name == name);

		public void Rotate(Vector3 eulerAngles) => localRotation = localRotation * Quaternion.Euler(eulerAngles);
		public void Rotate(float xAngle, float yAngle, float zAngle) => Rotate(new Vector3(xAngle, yAngle, zAngle));
		public void LookAt(Transform target) => LookAt(target.position);
		public void LookAt(Vector3 worldPosition) => rotation = Quaternion.LookRotation(worldPosition - position);

		public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
	}

	public class YieldInstruction { }
	public sealed class Coroutine : YieldInstruction
	{
		internal bool done;
	}
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
