// Stand-in of Unity's player loop. Not part of Unity's API: it is what the engine does around the scripts,
// and the hooks a host (example/, tests/) uses to load scenes, run frames and feed input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.StandIn
{
	public static class Engine
	{
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<(Object obj, double time)> doomed = new List<(Object, double)>();
		static readonly List<Invocation> invocations = new List<Invocation>();
		static readonly List<Routine> routines = new List<Routine>();
		static bool building;
		static int? pendingLevel;
		static int frame;

		/// <summary>The build's scene list: index → name.</summary>
		public static IList<string> Scenes = new List<string>();
		/// <summary>Creates the objects of the named scene; the engine wakes them once all are made.</summary>
		public static Action<string> Build = name => { };
		/// <summary>Resources.Load's folder: path → asset. Fallback answers paths not in it.</summary>
		public static readonly Dictionary<string, Object> Resources = new Dictionary<string, Object>();
		public static Func<string, Type, Object> ResourceFallback = (path, type) => null;
		/// <summary>Real seconds per frame.</summary>
		public static float FrameTime = 1 / 60f;
		/// <summary>Every line the game printed, and the engine's notes (scenes, URLs, errors).</summary>
		public static readonly List<string> Lines = new List<string>();
		public static readonly List<Exception> Errors = new List<Exception>();
		public static readonly List<string> UrlsOpened = new List<string>();
		public static readonly List<string> Sounds = new List<string>();
		public static Action<string> Print = line => { };
		public static bool QuitRequested { get; internal set; }

		internal static IEnumerable<GameObject> Live => objects.Where(go => !go.destroyed && !go.isAsset);
		internal static IEnumerable<GameObject> LiveAndAssets => objects.Where(go => !go.destroyed);

		/// <summary>Clears every object, input and record, as a fresh start of the player; time runs on (see Time.Reset).</summary>
		public static void Reset()
		{
			objects.Clear(); doomed.Clear(); invocations.Clear(); routines.Clear(); Physics.ClearContacts();
			Lines.Clear(); Errors.Clear(); UrlsOpened.Clear(); Sounds.Clear(); Resources.Clear();
			pendingLevel = null; frame = 0; QuitRequested = false; building = false;
			Time.Reset(); Input.Reset(); GUI.Reset(); PlayerPrefs.DeleteAll(); Application.Reset();
			Physics.gravity = new Vector3(0, -9.81f, 0);
			AudioListener.pause = false; AudioListener.volume = 1;
			Social.Reset(); AndroidPurchases.Reset();
		}

		internal static void Note(string line) { Lines.Add(line); Print(line); }

		internal static void Register(GameObject go) => objects.Add(go);

		/// <summary>Takes the object and its children out of the scene: it becomes a prefab (asset).</summary>
		public static T MakeAsset<T>(T obj) where T : Object
		{
			GameObject go = obj as GameObject ?? (obj as Component).gameObject;
			go.isAsset = true;
			foreach (Transform c in go.transform) MakeAsset(c.gameObject);
			return obj;
		}

		internal static void Added(Component c)
		{
			if (!building && !c.gameObject.isAsset && c is MonoBehaviour b) Wake(b);
		}

		static void Wake(MonoBehaviour b)
		{
			if (b.awoken) return;
			b.awoken = true;
			Send(b, "Awake");
			Send(b, "Main");
		}

		static void WakeAll(IEnumerable<GameObject> gos)
		{
			foreach (var go in gos.ToList())
			{
				foreach (var c in go.components.ToList())
					if (c is MonoBehaviour b && !b.destroyed) Wake(b);
				if (go.audio is AudioSource a && a.playOnAwake && a.clip && !a.isPlaying) a.Play();
			}
		}

		// ---- scenes ----

		/// <summary>Loads the scene now (as the first scene of a run).</summary>
		public static void Start(string scene) => LoadNow(Scenes.IndexOf(scene));
		public static void Start(int index) => LoadNow(index);

		internal static void LoadLevel(int index)
		{
			if (index < 0 || index >= Scenes.Count) { Note($"[error] level {index} couldn't be loaded: it is not in the build"); return; }
			pendingLevel = index;
		}
		internal static void LoadLevel(string name)
		{
			int i = Scenes.IndexOf(name);
			if (i < 0) { Note($"[error] level '{name}' couldn't be loaded: it is not in the build"); return; }
			pendingLevel = i;
		}

		static void LoadNow(int index)
		{
			var gone = Live.Where(go => !go.transform.Root().gameObject.keepOnLoad).ToList();
			foreach (var go in gone) SendAll(go, "OnDestroy");
			foreach (var go in gone) Kill(go, false);
			Physics.ClearContacts();
			Application.loadedLevel = index;
			Application.loadedLevelName = Scenes[index];
			Note($"[scene] {index} {Scenes[index]}");
			int before = objects.Count;
			building = true;
			try { Build(Scenes[index]); }
			finally { building = false; }
			WakeAll(objects.Skip(before).Where(go => !go.destroyed && !go.isAsset));
			DestroyDue(); // what Awake destroyed goes at the end of the loading frame, before any Start
		}

		// ---- instantiate and destroy ----

		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			bool wasBuilding = building;
			building = true;
			GameObject copy;
			try { copy = CloneTree(source, map); }
			finally { building = wasBuilding; }
			copy.name = source.name + "(Clone)";
			if (rotation.HasValue) copy.transform.rotation = rotation.Value;
			if (position.HasValue) copy.transform.position = position.Value;
			foreach (var c in map.Values.OfType<MonoBehaviour>())
				foreach (var f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
				{
					// Only a field that directly holds an Object inside the cloned tree is pointed
					// at its copy. Unity also remaps such references inside serialized arrays and
					// lists.
					if (f.GetValue(c) is Object o && map.TryGetValue(o, out var mapped)) f.SetValue(c, mapped);
				}
			if (!building) WakeAll(map.Values.OfType<GameObject>());
			return map[original];
		}

		static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map, Transform parent = null)
		{
			var go = new GameObject(source.name) { tag = source.tag, layer = source.layer };
			map[source] = go;
			Transform st = source.transform, t = go.transform;
			t.parent = parent; t.localScale = st.localScale; t.rotation = st.rotation; t.position = st.position;
			map[st] = t;
			foreach (var c in source.components.Skip(1).Where(c => !c.destroyed))
			{
				Component n;
				if (c is MonoBehaviour)
				{
					n = (Component)Activator.CreateInstance(c.GetType());
					foreach (var f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
					{
						object v = f.GetValue(c);
						// Only public instance fields are copied here. Arrays become shallow
						// clones, and every other reference value, such as a List, is shared
						// between original and copy. Unity instead copies all serialized fields by
						// value, including private fields marked SerializeField.
						f.SetValue(n, v is System.Array a ? a.Clone() : v);
					}
				}
				else n = c.CloneComponent();
				n.gameObject = go;
				go.components.Add(n);
				map[c] = n;
			}
			foreach (Transform child in st)
				CloneTree(child.gameObject, map, t);
			return go;
		}

		internal static void Destroy(Object obj, float t) => doomed.Add((obj, Time.time + t));

		static void Kill(GameObject go, bool callOnDestroy)
		{
			if (go.destroyed) return;
			// OnDestroy goes to every remaining behaviour of the object, whether or not it was
			// ever woken or active. Unity calls it only on objects that had been active.
			if (callOnDestroy) SendAll(go, "OnDestroy");
			go.destroyed = true;
			foreach (var c in go.components) c.destroyed = true;
			foreach (Transform child in go.transform) Kill(child.gameObject, callOnDestroy);
			go.transform.parent = null;
		}

		static void DestroyDue()
		{
			var due = doomed.Where(d => d.time <= Time.time).ToList();
			foreach (var d in due)
			{
				doomed.Remove(d);
				if (d.obj.destroyed) continue;
				if (d.obj is GameObject go) Kill(go, true);
				else if (d.obj is Transform tr) Kill(tr.gameObject, true);
				else if (d.obj is Component c)
				{
					if (c is MonoBehaviour b) Send(b, "OnDestroy");
					c.destroyed = true;
				}
				else d.obj.destroyed = true;
			}
			objects.RemoveAll(go => go.destroyed);
		}

		// ---- messages ----

		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

		/// <summary>The script's own method of that name: with one parameter when one is given and it takes one, else with none.</summary>
		internal static MethodInfo Method(Type type, string name, int args)
		{
			if (methods.TryGetValue((type, name, args), out var m)) return m;
			var all = new List<MethodInfo>();
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
				all.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(x => x.Name == name));
			m = (args == 1 ? all.FirstOrDefault(x => x.GetParameters().Length == 1) : null) ?? all.FirstOrDefault(x => x.GetParameters().Length == 0);
			return methods[(type, name, args)] = m;
		}

		internal static bool Send(MonoBehaviour b, string message, object arg = null, bool withArg = false)
		{
			var m = Method(b.GetType(), message, withArg ? 1 : 0);
			if (m == null) return false;
			Call(b, m, m.GetParameters().Length == 1 ? new[] { arg } : null);
			return true;
		}

		static void Call(MonoBehaviour b, MethodInfo m, object[] args)
		{
			try { m.Invoke(b, args); }
			catch (TargetInvocationException e) { Fail(e.InnerException); }
		}

		internal static void Fail(Exception e)
		{
			Errors.Add(e);
			Note($"[exception] {e.GetType().Name}: {e.Message}\n{string.Join("\n", (e.StackTrace ?? "").Split('\n').Take(4))}");
		}

		static IEnumerable<MonoBehaviour> Behaviours(GameObject go) => go.components.OfType<MonoBehaviour>().Where(b => !b.destroyed).ToList();

		internal static void SendAll(GameObject go, string message, object arg = null, bool withArg = false)
		{
			foreach (var b in Behaviours(go)) Send(b, message, arg, withArg);
		}

		static void Broadcast(string message, Func<MonoBehaviour, bool> when = null)
		{
			foreach (var go in Live.ToList())
				foreach (var b in Behaviours(go))
					if (!b.destroyed && b.enabled && b.awoken && (when == null || when(b))) Send(b, message);
		}

		/// <summary>The app goes to the background (true) or comes back (false).</summary>
		public static void ApplicationPause(bool paused)
		{
			foreach (var go in Live.ToList())
				foreach (var b in Behaviours(go)) Send(b, "OnApplicationPause", paused, true);
		}

		// ---- invoke and coroutines ----

		class Invocation { public MonoBehaviour target; public MethodInfo method; public double time; public float repeat; }

		internal static void Invoke(MonoBehaviour b, string name, float delay, float repeat)
		{
			var m = Method(b.GetType(), name, 0);
			if (m == null) { Note($"[error] Trying to Invoke method: {b.GetType().Name}.{name} couldn't be called."); return; }
			invocations.Add(new Invocation { target = b, method = m, time = Time.time + delay, repeat = repeat });
		}

		internal static void CancelInvoke(MonoBehaviour b, string name) => invocations.RemoveAll(i => i.target == (object)b && i.method.Name == name);
		internal static bool IsInvoking(MonoBehaviour b, string name) => invocations.Exists(i => i.target == (object)b && i.method.Name == name);

		static void RunInvokes()
		{
			invocations.RemoveAll(i => i.target.destroyed);
			foreach (var i in invocations.Where(i => i.time <= Time.time).OrderBy(i => i.time).ToList())
			{
				if (!invocations.Contains(i) || i.target.destroyed) continue;
				if (i.repeat >= 0) i.time += Math.Max(i.repeat, 1e-6);
				else invocations.Remove(i);
				Call(i.target, i.method, null);
			}
		}

		class Routine { public MonoBehaviour owner; public Stack<IEnumerator> stack = new Stack<IEnumerator>(); public Func<bool> ready; public Coroutine handle = new Coroutine(); public int stepped; }

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator e)
		{
			var r = new Routine { owner = owner };
			r.stack.Push(e);
			routines.Add(r);
			Step(r);
			return r.handle;
		}

		static void Step(Routine r)
		{
			r.stepped = frame;
			r.ready = null;
			try
			{
				while (r.stack.Count > 0)
				{
					var e = r.stack.Peek();
					if (!e.MoveNext()) { r.stack.Pop(); continue; }
					switch (e.Current)
					{
						case IEnumerator nested: r.stack.Push(nested); continue;
						case WaitForSeconds w: double until = Time.time + w.seconds; r.ready = () => Time.time >= until; return;
						case WWW www: r.ready = () => www.isDone; return;
						case Coroutine c: r.ready = () => c.done; return;
						default: r.ready = () => true; return;
					}
				}
			}
			catch (Exception ex) { Fail(ex); r.stack.Clear(); }
			r.handle.done = true;
			routines.Remove(r);
		}

		static void RunRoutines()
		{
			foreach (var r in routines.ToList())
			{
				if (r.owner.destroyed) { routines.Remove(r); continue; }
				if (r.stepped < frame && r.ready()) Step(r);
			}
		}

		// ---- the frame ----

		/// <summary>Runs one frame of the player loop.</summary>
		public static void Frame()
		{
			frame++;
			WWW.Pace(FrameTime);
			Time.Advance(FrameTime);
			Input.BeginFrame();
			StartPending();
			while (Time.fixedTime + Time.fixedDeltaTime <= Time.time)
			{
				Time.BeginFixedStep();
				Broadcast("FixedUpdate");
				Physics.Step(Time.fixedDeltaTime);
				Time.EndFixedStep();
			}
			StartPending();
			Broadcast("Update");
			RunInvokes();
			RunRoutines();
			foreach (var e in Live.Select(go => go.particleEmitter).Where(e => e).ToList()) e.Tick(Time.deltaTime);
			Broadcast("LateUpdate");
			AudioSource.AdvanceAll(AudioListener.pause ? 0 : FrameTime);
			// OnGUI runs once per frame here, and a second time only when GUI.BeginFrame returns
			// true. Unity calls it at least twice each frame, once for the Layout event and once
			// for Repaint.
			if (GUI.BeginFrame()) { OnGUI(); GUI.EndEvent(); }
			OnGUI();
			GUI.EndFrame();
			DestroyDue();
			if (pendingLevel is int level) { pendingLevel = null; LoadNow(level); }
		}

		static void OnGUI()
		{
			foreach (var go in Live.ToList())
				foreach (var b in Behaviours(go))
					if (!b.destroyed && b.enabled && b.started && Method(b.GetType(), "OnGUI", 0) != null) { GUI.BeginCall(); Send(b, "OnGUI"); }
		}

		static void StartPending()
		{
			foreach (var go in Live.ToList())
				foreach (var b in Behaviours(go))
					if (b.awoken && !b.started && b.enabled && !b.destroyed) { b.started = true; Send(b, "Start"); }
		}

		public static void Run(int frames) { for (int i = 0; i < frames && !QuitRequested; i++) Frame(); }
		public static void RunSeconds(float seconds) => Run((int)Math.Ceiling(seconds / FrameTime));

		// ---- helpers ----

		internal static Object[] Typed(IEnumerable<Object> items, Type type)
		{
			var list = items.ToList();
			var a = System.Array.CreateInstance(type, list.Count);
			for (int i = 0; i < list.Count; i++) a.SetValue(list[i], i);
			return (Object[])a;
		}
	}
}
