using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;

/// <summary>
/// Starts Gluddle on the engine stand-in and plays the steps given on the command line:
///   [--scene NAME|INDEX] [--screen WxH] [--platform Android|IPhonePlayer|Desktop] [--pref KEY=VALUE]... [--with KIND@X,Y]...
///   then steps: frames:N seconds:S click:TEXT clickat:X,Y down:X,Y up:X,Y move:X,Y tap:X,Y drag:X,Y:X,Y drag3:X,Y:X,Y pinch:GAP:GAP scroll:AMOUNT tilt:X,Y pause resume show
/// Points of down/up/move/tap/drag/drag3 are screen pixels from the bottom left, as Unity's input; click points are GUI pixels from the top left.
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		Engine.Print = Console.WriteLine;
		var steps = new List<string>();
		string scene = "0";
		var prefs = new Dictionary<string, string>();
		for (int i = 0; i < args.Length; i++)
		{
			string a = args[i];
			if (a == "--scene") scene = args[++i];
			else if (a == "--screen") { var wh = args[++i].Split('x'); Screen.width = int.Parse(wh[0]); Screen.height = int.Parse(wh[1]); }
			else if (a == "--platform") Application.platform = Platform(args[++i]);
			else if (a == "--pref") { var kv = args[++i].Split('=', 2); prefs[kv[0]] = kv[1]; }
			else if (a == "--with") { var kv = args[++i].Split('@'); Scenes.Extras.Add((kv[0], Point(kv[1]))); }
			else steps.Add(a);
		}
		Host.Boot(prefs);
		var before = PlayerPrefs.All.ToDictionary(kv => kv.Key, kv => kv.Value);
		Host.Start(scene);
		foreach (var step in steps.Count > 0 ? steps : new List<string> { "seconds:30" })
		{
			if (Engine.QuitRequested) break;
			if (!Host.Step(step)) { Console.WriteLine($"[host] no control \"{step.Substring(6)}\" to click"); return 1; }
		}
		Host.ShowControls();
		Console.WriteLine("[prefs changed]");
		foreach (var kv in PlayerPrefs.All.Where(kv => !before.TryGetValue(kv.Key, out var old) || !Equals(old, kv.Value)).OrderBy(kv => kv.Key))
			Console.WriteLine($"  {kv.Key} = {kv.Value}");
		return 0;
	}

	static RuntimePlatform Platform(string name) => name == "Desktop" ? RuntimePlatform.WindowsPlayer : Enum.Parse<RuntimePlatform>(name);
	internal static Vector3 Point(string xy)
	{
		var p = xy.Split(',').Select(v => float.Parse(v, CultureInfo.InvariantCulture)).ToArray();
		return new Vector3(p[0], p[1], 10);
	}
}

/// <summary>What the host does for a run: install the scenes, preset prefs, start a scene and feed it steps.</summary>
public static class Host
{
	public static void Boot(IDictionary<string, string> prefs = null)
	{
		Scenes.Install();
		foreach (var kv in prefs ?? new Dictionary<string, string>())
		{
			if (int.TryParse(kv.Value, out int v)) PlayerPrefs.SetInt(kv.Key, v);
			else PlayerPrefs.SetString(kv.Key, kv.Value);
		}
	}

	public static void Start(string scene)
	{
		if (int.TryParse(scene, out int index)) Engine.Start(index);
		else Engine.Start(scene);
	}

	/// <summary>Plays one step; false when a click names no control.</summary>
	public static bool Step(string step)
	{
		var parts = step.Split(':', 2);
		string arg = parts.Length > 1 ? parts[1] : "";
		switch (parts[0])
		{
			case "frames": Engine.Run(int.Parse(arg)); break;
			case "seconds": Engine.RunSeconds(float.Parse(arg, CultureInfo.InvariantCulture)); break;
			case "click": var control = GUI.Find(arg); if (control == null) return false; Click(control.Center); break;
			case "clickat": Click(Program.Point(arg)); break;
			case "down": Input.HostMouse(Program.Point(arg), true); Engine.Frame(); break;
			case "up": Release(Program.Point(arg), () => Input.HostMouse(Program.Point(arg), false)); break;
			case "move": Input.HostMouse(Program.Point(arg), null); Engine.Frame(); break;
			case "tap": Touch(TouchPhase.Began, Program.Point(arg), Vector2.zero); Release(Program.Point(arg), () => Input.HostTouch(TouchPhase.Ended, Program.Point(arg), Vector2.zero)); break;
			case "drag": case "drag3":
				var ends = arg.Split(':').Select(Program.Point).ToArray();
				var side = Enumerable.Range(0, parts[0] == "drag" ? 1 : 3).Select(f => new Vector2(60 * f, 0)).ToArray();
				Drag(side.Select(f => (Vector2)ends[0] + f).ToArray(), side.Select(f => (Vector2)ends[1] + f).ToArray());
				break;
			case "pinch":
				var gaps = arg.Split(':').Select(g => new Vector2(float.Parse(g, CultureInfo.InvariantCulture) / 2, 0)).ToArray();
				var mid = new Vector2(Screen.width / 2, Screen.height / 2);
				Drag(new[] { mid - gaps[0], mid + gaps[0] }, new[] { mid - gaps[1], mid + gaps[1] });
				break;
			case "scroll": Input.HostScroll(float.Parse(arg, CultureInfo.InvariantCulture)); Engine.Frame(); break;
			case "tilt": Input.acceleration = Program.Point(arg) - new Vector3(0, 0, 10); break;
			case "pause": Engine.ApplicationPause(true); Engine.Frame(); break;
			case "resume": Engine.ApplicationPause(false); Engine.Frame(); break;
			case "show": ShowControls(); ShowObjects(); break;
			default: throw new ArgumentException($"unknown step '{step}'");
		}
		return true;
	}

	/// <summary>A click at a GUI point (top left origin), as the player gives it: a touch on a phone, the mouse elsewhere.</summary>
	static void Click(Vector2 gui)
	{
		var at = new Vector2(gui.x, Screen.height - gui.y);
		bool phone = Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer;
		if (phone) Touch(TouchPhase.Began, at, Vector2.zero);
		else { Input.HostMouse(at, true); Engine.Frame(); }
		Release(at, () => { if (phone) Input.HostTouch(TouchPhase.Ended, at, Vector2.zero); else Input.HostMouse(at, false); });
	}

	/// <summary>The press ends at a screen point (bottom left origin): the GUI control there is clicked too.</summary>
	static void Release(Vector2 at, Action release)
	{
		release();
		GUI.HostClick(new Vector2(at.x, Screen.height - at.y));
		Engine.Frame();
	}

	static void Touch(TouchPhase phase, Vector2 at, Vector2 delta)
	{
		Input.HostTouch(phase, at, delta);
		Engine.Frame();
	}

	/// <summary>Fingers pressed at their points, moved together to their ends in ten frames and lifted.</summary>
	static void Drag(Vector2[] from, Vector2[] to)
	{
		void All(TouchPhase phase, int step)
		{
			for (int f = 0; f < from.Length; f++)
			{
				var delta = (to[f] - from[f]) / 10;
				Input.HostTouch(phase, from[f] + delta * step, phase == TouchPhase.Moved ? delta : Vector2.zero, f);
			}
			Engine.Frame();
		}
		All(TouchPhase.Began, 0);
		Engine.RunSeconds(0.2f);
		for (int i = 1; i <= 10; i++) All(TouchPhase.Moved, i);
		All(TouchPhase.Ended, 10);
	}

	/// <summary>The scene's objects that have a body or a script, with where they are, and the sounds started since the last look.</summary>
	public static void ShowObjects()
	{
		Console.WriteLine("[objects]");
		foreach (var go in UnityEngine.Object.FindObjectsOfType(typeof(GameObject)).Cast<GameObject>().Where(go => go.rigidbody || go.GetComponent<MonoBehaviour>()))
			Console.WriteLine($"  {go.name} [{go.tag}] at {go.transform.position}" + (go.GetComponent<Camera>() is Camera cam ? $" size {cam.orthographicSize:F1}" : ""));
		Console.WriteLine("[sounds] " + string.Join(", ", Engine.Sounds.Skip(soundsShown)));
		soundsShown = Engine.Sounds.Count;
	}
	static int soundsShown;

	public static void ShowControls()
	{
		Console.WriteLine("[controls]");
		foreach (var c in GUI.Controls) Console.WriteLine($"  {c}");
	}
}
