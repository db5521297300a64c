// Stand-in of Unity's application services: Application, Time, Screen, Input, PlayerPrefs, Resources, Debug,
// SystemInfo, QualitySettings, Handheld and WWW. Values the host sets are kept; the rest is plain.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using UnityEngine.StandIn;

namespace UnityEngine
{
	public enum RuntimePlatform { WindowsPlayer = 2, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }
	public enum DeviceOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight }
	public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum KeyCode { None = 0, Mouse0 = 323 }

	public static class Application
	{
		/// <summary>
		/// Unity's Application.platform is read-only; in this stub it can be set, and it starts as
		/// LinuxPlayer.
		/// </summary>
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; } = "";
		public static int targetFrameRate { get; set; } = -1;
		public static bool isWebPlayer => false;
		public static string absoluteURL => "";
		public static string srcValue => "";
		public static void LoadLevel(int index) => Engine.LoadLevel(index);
		public static void LoadLevel(string name) => Engine.LoadLevel(name);
		public static void OpenURL(string url) { Engine.UrlsOpened.Add(url); Engine.Note($"[url] {url}"); }
		public static void Quit() { Engine.QuitRequested = true; Engine.Note("[quit]"); }
		internal static void Reset() { loadedLevel = 0; loadedLevelName = ""; targetFrameRate = -1; platform = RuntimePlatform.LinuxPlayer; Screen.width = 960; Screen.height = 640; }
	}

	public static class Time
	{
		static double now, fixedNow;
		static float frameDelta;
		static bool inFixed;
		public static float time => (float)(inFixed ? fixedNow : now);
		public static float fixedTime => (float)fixedNow;
		public static float deltaTime => inFixed ? fixedDeltaTime : frameDelta;
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static float timeScale { get; set; } = 1;
		internal static void Advance(float real) { frameDelta = real * timeScale; now += frameDelta; }
		internal static void BeginFixedStep() { fixedNow += fixedDeltaTime; inFixed = true; }
		internal static void EndFixedStep() => inFixed = false;
		/// <summary>Time runs on across a reset, as the scripts' static clocks (MusicScript's beat) outlive it.</summary>
		internal static void Reset() { frameDelta = 0; inFixed = false; timeScale = 1; fixedDeltaTime = 0.02f; }
	}

	public static class Screen
	{
		/// <summary>
		/// In Unity the screen size is read-only; in this stub width and height can be set.
		/// </summary>
		public static int width { get; set; } = 960;
		public static int height { get; set; } = 640;
		public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;
		public static int sleepTimeout { get; set; }
	}

	public struct Touch
	{
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public float deltaTime { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static class Input
	{
		static Vector3 mouse;
		static bool down, up;
		static readonly Queue<Action> queued = new Queue<Action>();
		static Touch[] frameTouches = new Touch[0];
		static List<Touch> nextTouches = new List<Touch>();
		static float scroll, nextScroll;

		public static Vector3 mousePosition => mouse;
		/// <summary>
		/// Only Mouse0 is tracked here: every other key always gives false, and GetButtonUp answers
		/// only for "Fire1".
		/// </summary>
		public static bool GetKeyDown(KeyCode key) => key == KeyCode.Mouse0 && down;
		public static bool GetKeyUp(KeyCode key) => key == KeyCode.Mouse0 && up;
		public static bool GetButtonUp(string buttonName) => buttonName == "Fire1" && up;
		/// <summary>
		/// Only the scroll wheel axis has a value in this stub; every other axis name gives 0.
		/// </summary>
		public static float GetAxis(string axisName) => axisName == "Mouse ScrollWheel" ? scroll : 0;
		public static Touch[] touches => (Touch[])frameTouches.Clone();
		public static int touchCount => frameTouches.Length;
		public static Touch GetTouch(int index) => frameTouches[index];
		/// <summary>
		/// Unity's acceleration is read-only; in this stub it can be set.
		/// </summary>
		public static Vector3 acceleration { get; set; }
		public static DeviceOrientation deviceOrientation { get; set; } = DeviceOrientation.LandscapeLeft;

		// ---- the host's side: what it feeds takes effect in the next frame ----
		public static void HostMouse(Vector2 position, bool? pressed)
		{
			queued.Enqueue(() =>
			{
				mouse = new Vector3(position.x, position.y, 0);
				if (pressed == true) down = true;
				if (pressed == false) up = true;
			});
		}
		/// <summary>A touch in the next frame; touches simulate the mouse, as on a phone.</summary>
		public static void HostTouch(TouchPhase phase, Vector2 position, Vector2 delta, int finger = 0)
		{
			nextTouches.Add(new Touch { phase = phase, position = position, deltaPosition = delta, deltaTime = Engine.FrameTime });
			if (finger == 0) HostMouse(position, phase == TouchPhase.Began ? true : phase == TouchPhase.Ended ? false : (bool?)null);
		}
		public static void HostScroll(float value) => nextScroll = value;

		internal static void BeginFrame()
		{
			down = up = false;
			while (queued.Count > 0) queued.Dequeue()();
			frameTouches = nextTouches.ToArray();
			nextTouches = new List<Touch>();
			scroll = nextScroll; nextScroll = 0;
		}
		internal static void Reset()
		{
			queued.Clear(); nextTouches.Clear(); frameTouches = new Touch[0]; down = up = false;
			mouse = Vector3.zero; scroll = nextScroll = 0; acceleration = Vector3.zero; deviceOrientation = DeviceOrientation.LandscapeLeft;
		}
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Prefs are held in memory only, so nothing carries over to the next run, unlike Unity,
		/// which saves them to the device.
		/// </summary>
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
		public static int GetInt(string key) => GetInt(key, 0);
		public static int GetInt(string key, int defaultValue) => prefs.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
		public static string GetString(string key) => GetString(key, "");
		public static string GetString(string key, string defaultValue) => prefs.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
		public static void SetInt(string key, int value) => Set(key, value);
		public static void SetString(string key, string value) => Set(key, value);
		public static void DeleteAll() => prefs.Clear();
		/// <summary>Every pref and its value, for the host's report.</summary>
		public static IReadOnlyDictionary<string, object> All => prefs;
		static void Set(string key, object value) => prefs[key] = value;
	}

	public static class Resources
	{
		public static Object Load(string path) => Load(path, typeof(Object));
		public static Object Load(string path, Type systemTypeInstance) =>
			Engine.Resources.TryGetValue(path, out var o) && systemTypeInstance.IsInstanceOfType(o) ? o : Engine.ResourceFallback(path, systemTypeInstance);
		/// <summary>The scene's objects and the loaded assets (prefabs) of that type.</summary>
		public static Object[] FindObjectsOfTypeAll(Type type) => Object.Find(Engine.LiveAndAssets, type);
		/// <summary>
		/// This does nothing in this stub, while Unity unloads unused assets.
		/// </summary>
		public static void UnloadUnusedAssets() { }
	}

	public static class Debug
	{
		public static bool isDebugBuild => false;
		public static void Log(object message) => Engine.Note(message?.ToString() ?? "Null");
	}

	public static class SystemInfo
	{
		public static string deviceModel { get; set; } = "Stand-in device";
		public static string deviceUniqueIdentifier { get; set; } = "standin-0001";
		public static int systemMemorySize { get; set; } = 1024;
	}

	public static class QualitySettings
	{
		static int level = 3;
		public static string[] names => new[] { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" };
		public static int masterTextureLimit { get; set; }
		public static int GetQualityLevel() => level;
		public static void SetQualityLevel(int index) => SetQualityLevel(index, true);
		public static void SetQualityLevel(int index, bool applyExpensiveChanges) => level = Math.Clamp(index, 0, names.Length - 1);
		public static void IncreaseLevel(bool applyExpensiveChanges) => SetQualityLevel(level + 1);
		public static void DecreaseLevel(bool applyExpensiveChanges) => SetQualityLevel(level - 1);
	}

	public static class Handheld
	{
		public static void Vibrate() => Engine.Note("[vibrate]");
	}

	/// <summary>An HTTP GET of the URL. Its proxy is the machine's setting (http_proxy, or HttpClient.DefaultProxy
	/// when the host sets it), so a stand-in server on this machine can answer the game's URLs as they are written.</summary>
	public sealed class WWW
	{
		static readonly List<System.Threading.Tasks.Task> pending = new List<System.Threading.Tasks.Task>();
		readonly System.Threading.Tasks.Task<string> request;
		public WWW(string url)
		{
			var client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
			request = client.GetStringAsync(url);
			request.ContinueWith(_ => client.Dispose());
			pending.Add(request);
		}
		/// <summary>A frame lasts its real time while a request is out, as in a player running in real time.</summary>
		internal static void Pace(float seconds)
		{
			if (HostWaiting) System.Threading.Tasks.Task.WaitAny(pending.ToArray(), TimeSpan.FromSeconds(seconds));
		}
		/// <summary>For the host: a request is still out, and the game waits on it.</summary>
		public static bool HostWaiting { get { pending.RemoveAll(t => t.IsCompleted); return pending.Count > 0; } }
		public bool isDone => request.IsCompleted;
		public string text => request.IsCompletedSuccessfully ? request.Result : "";
	}
}
