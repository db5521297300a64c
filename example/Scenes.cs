using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;

/// <summary>
/// The build's scene list and, for each scene, the objects and components Unity's scene would hold.
/// Level N is build index 5+N; the menus and cut-scenes follow the levels.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// The six fixed scenes come first, so index 5 holds "tutorial", level 1 is at 6 and level 56
	/// is at 61.
	/// </summary>
	public const int LevelOffset = 5, Levels = 117;
	/// <summary>
	/// These level numbers get their own scene names; every other level is "level" plus its number,
	/// e.g. "level7".
	/// </summary>
	static readonly Dictionary<int, string> namedLevels = new Dictionary<int, string>
	{
		[1] = "level0_lesson1", [2] = "level0_lesson2", [3] = "level0_lesson3", [4] = "level0_lesson4",
		[6] = "level3_0006_pepsicloud", [20] = "level3_0061_Tibbitappa", [21] = "level3_0022_getoverit", [22] = "level3_0011_simplestone",
		[40] = "level3_0087_gigagluddle", [41] = "g2_0002_vingers", [80] = "g2_ries_1007_towerofballs", [81] = "g3_doorhacker", [117] = "Bubbletub",
	};
	/// <summary>
	/// The menus follow the 117 levels, so "androidsettings" is at index 5+117+1 = 123.
	/// </summary>
	static readonly string[] menus =
	{
		"androidsettings", "theintro_gen3", "intro", "intro_gen3", "startmenu_gen3", "levelselect_final_gen3", "levelselect", "levelselect2",
		"moremenu", "moremenu_social", "moremenu_social_gen3", "moremenu_credits", "moremenu_credits_gen3", "outro", "outro_gen3", "outro2", "outro2_gen3",
		"askformorelevels", "askformorelevels_gen3", "askformorelevels2", "askformorelevels2_gen3", "transfer_olddevice", "splash", "iphone3forward", "theintro_android",
	};
	/// <summary>
	/// 6 fixed scenes, 117 levels and 25 menus give 148 entries.
	/// </summary>
	public static readonly List<string> List = new[] { "preintro", "disclaimer", "theintro", "startmenu", "levelselect_final", "tutorial" }
		.Concat(Enumerable.Range(1, Levels).Select(n => namedLevels.TryGetValue(n, out var s) ? s : "level" + n))
		.Concat(menus).ToList();

	/// <summary>Objects the host adds to every level it builds (the command line's --with).</summary>
	public static readonly List<(string kind, Vector3 at)> Extras = new List<(string, Vector3)>();

	/// <summary>Scene data a test sets once the objects are made, before they wake.</summary>
	public static Action Adjust;

	/// <summary>
	/// Holds the objects of the scene being built, so Make can fill them after every object exists.
	/// </summary>
	static readonly List<GameObject> made = new List<GameObject>();

	/// <summary>
	/// Must run before a scene starts; Host.Boot calls it before Host.Start.
	/// </summary>
	public static void Install()
	{
		Engine.Scenes = List;
		Engine.Build = Make;
		Engine.ResourceFallback = Placeholders.Resource;
	}

	static void Make(string scene)
	{
		// Cleared so that objects from the previous scene are not filled again.
		made.Clear();
		switch (scene)
		{
			case "preintro": Obj("PreIntro", typeof(PreIntroScript)); break;
			case "disclaimer": Obj("Disclaimer", typeof(SplashDisclaimerScript)); break;
			case "splash":
				Music(Obj("MenuMusic", typeof(AudioSource), typeof(MenuMusicScript)));
				Obj("Splash", typeof(SplashScript));
				break;
			case "iphone3forward": Obj("Splash", typeof(iphone3forward)); break;
			case "theintro_android": Obj("Splash", typeof(AndroidPreScript)); break;
			case "androidsettings": Menu(typeof(AndroidSettingsScript)); break;
			case "theintro": case "theintro_gen3": case "intro": case "intro_gen3": CutScene(typeof(IntroScript), false); break;
			case "outro": case "outro_gen3": CutScene(typeof(OutroScript), true); break;
			case "outro2": case "outro2_gen3": CutScene(typeof(Outro2Script), true); break;
			case "startmenu": case "startmenu_gen3": Menu(typeof(startmenuscript)); break;
			case "levelselect_final": case "levelselect_final_gen3": Menu(typeof(LevelTitles), typeof(GUITouchScroll)); break;
			case "levelselect": Menu(typeof(levelselectscript)); break;
			case "levelselect2": Menu(typeof(LevelSelectScript2)); break;
			case "moremenu": Menu(typeof(MoreMenuScript)); break;
			case "moremenu_social": case "moremenu_social_gen3": Menu(typeof(MoreMenuScript_social)); break;
			case "moremenu_credits": case "moremenu_credits_gen3": Menu(typeof(MoreMenuScript_credits)); break;
			case "askformorelevels": case "askformorelevels_gen3": Menu(typeof(askformorelevels2)); break;
			case "askformorelevels2": case "askformorelevels2_gen3": Menu(typeof(askformorelevels2), typeof(CheckIfBought)); break;
			case "transfer_olddevice": Obj("Transfer", typeof(transfer_olddevice)); break;
			default: Level(); break;
		}
		// Only null fields and empty arrays are replaced, so values set above stay. ml.Dots, for
		// example, is a 10-long array of nulls and is kept as it is.
		foreach (var go in made) Placeholders.Fill(go);
		// Runs after filling, so a test's values win over the placeholders.
		Adjust?.Invoke();
	}

	static GameObject Obj(string name, params Type[] components)
	{
		var go = new GameObject(name);
		foreach (var t in components) go.AddComponent(t);
		made.Add(go);
		return go;
	}
	/// <summary>
	/// Fixes z at 10, the same depth Program.Point gives.
	/// </summary>
	static GameObject At(this GameObject go, float x, float y, float scale = 1)
	{
		go.transform.position = new Vector3(x, y, 10);
		go.transform.localScale = new Vector3(scale, scale, scale);
		return go;
	}
	static T Prefab<T>(string name, params Type[] components) where T : UnityEngine.Object
	{
		// The prefab object goes through Obj, so it is filled like the others. A T the object
		// lacks yields null.
		var go = Engine.MakeAsset(Obj(name, components));
		return typeof(T) == typeof(GameObject) ? go as T : go.GetComponent(typeof(T)) as T;
	}
	static void Music(GameObject go)
	{
		go.audio.clip = new AudioClip("menumusic", 60);
		go.audio.loop = true;
		go.audio.volume = 0.33f;
	}

	/// <summary>
	/// One "Menu" object with its AudioSource ahead of the given scripts.
	/// </summary>
	static void Menu(params Type[] scripts) => Obj("Menu", new[] { typeof(AudioSource) }.Concat(scripts).ToArray()).audio.playOnAwake = false;

	/// <summary>A cut-scene plays its music while its pages scroll; the outros leave it to play on awake.</summary>
	static void CutScene(Type script, bool playOnAwake)
	{
		var go = Obj("CutScene", typeof(AudioSource), script);
		go.audio.clip = new AudioClip("cut-scene music", 20);
		go.audio.playOnAwake = playOnAwake;
	}

	// ---- a level ----

	static void Level()
	{
		Obj("Background", typeof(GUITexture), typeof(backgroundcamscript));
		var cam = Obj("Main Camera", typeof(Camera), typeof(AudioSource), typeof(MusicScript));
		cam.tag = "MainCamera";
		// The camera sits at z -10, and the level objects sit at z 10.
		cam.transform.position = new Vector3(0, 0, -10);
		cam.GetComponent<Camera>().orthographicSize = 12;
		cam.audio.playOnAwake = false;

		var pad = Obj("Launchpad", typeof(LevelTitles), typeof(MainLevelScript)).At(-15, -6);
		var ml = pad.GetComponent<MainLevelScript>();
		ml.numVertices = 64;
		ml.GluddlePower = 1200;
		ml.startAngle = 45;
		ml.EndMenuDelay = 1;
		ml.CamXYFollowSpeed = 5;
		ml.CamZoomBackTime = 1;
		// Build index minus 5 gives the level number. Build index 61 (level 56) turns following
		// and zooming on; level 55 leaves them off.
		ml.CamFollowX = ml.CamFollowY = ml.CamCanZoomBig = ml.DramaticZoomInAllowed = Application.loadedLevel - LevelOffset > 55;
		ml.CamZoomDepthBig = 6;
		ml.DramaticZoomInDepth = 3;
		ml.DramaticZoomInReturnTime = 1;
		ml.gluddletypes = new[] { new Material("gluddle red"), new Material("gluddle blue"), new Material("gluddle green") };
		ml.gluddle = Prefab<Rigidbody>("Gluddle", typeof(Rigidbody), typeof(SphereCollider), typeof(MeshRenderer), typeof(GluddleScript));
		ml.gluddle.transform.localScale = new Vector3(2, 2, 2);
		ml.gluddleSelection = Prefab<GameObject>("GluddleSelection", typeof(MeshRenderer), typeof(SphereCollider));
		ml.Line = Prefab<LineRenderer>("Line", typeof(LineRenderer));
		ml.Dot = Prefab<GameObject>("Dot", typeof(MeshRenderer));
		// Not empty, so Fill leaves these ten slots null.
		ml.Dots = new GameObject[10];
		ml.freezeburst = Effect("FreezeBurst");
		ml.disappear = Effect("Disappear");
		ml.Bullet = Prefab<GameObject>("Bullet", typeof(Rigidbody), typeof(SphereCollider), typeof(AudioSource), typeof(ShootBulletScript));
		ml.Bullet.collider.isTrigger = true;
		ml.Bullet.audio.clip = new AudioClip("bullet impact", Placeholders.ClipLength);
		ml.BullBadge = Prefab<GameObject>("BullBadge", typeof(MeshRenderer), typeof(BullBadgeScript));

		Obj("Arrow", typeof(MeshRenderer), typeof(ArrowScript)).At(-15, -6);
		var border = Obj("BorderBox", typeof(BoxCollider), typeof(BorderBoxScript));
		border.transform.position = new Vector3(0, 0, 10);
		// A 70×50×40 trigger box centred on the level's depth.
		border.transform.localScale = new Vector3(70, 50, 40);
		border.collider.isTrigger = true;

		// Every level gets one default bull at (12, 0), size 3.
		Bull(12, 0, 3);
		// The --with extras are made for each level, after the default bull.
		foreach (var (kind, at) in Extras) Objects.Add(kind, at);

		var menu = Prefab<GameObject>("GUITouchScroll", typeof(AudioSource), typeof(LevelTitles), typeof(GUITouchScroll));
		menu.audio.playOnAwake = false;
		// Stored in Engine.Resources under its own name.
		Engine.Resources["GUITouchScroll"] = menu;
	}

	/// <summary>
	/// Returns the prefab's ParticleAnimator; any extra types are added after the emitter, animator
	/// and audio.
	/// </summary>
	internal static ParticleAnimator Effect(string name, params Type[] more) =>
		Prefab<ParticleAnimator>(name, new[] { typeof(ParticleEmitter), typeof(ParticleAnimator), typeof(AudioSource) }.Concat(more).ToArray());

	/// <summary>A bull (tag "bullseye") with its effects: BullsEyeScript on "BullsEye", or one of its copies (SimpleBullsEyeScript, ESbullScript).</summary>
	internal static GameObject Bull(float x, float y, float size, Type script = null, string name = "BullsEye")
	{
		// Without a script type the bull gets BullsEyeScript.
		var bull = Obj(name, typeof(Rigidbody), typeof(SphereCollider), typeof(MeshRenderer), typeof(AudioSource), script ?? typeof(BullsEyeScript)).At(x, y, size);
		bull.tag = "bullseye";
		bull.rigidbody.useGravity = false;
		bull.audio.playOnAwake = false;
		var b = bull.GetComponent(script ?? typeof(BullsEyeScript));
		// Sets a field by name on the script's runtime type, so each bull script needs public
		// instance fields with these names. A missing name makes GetField return null, and
		// SetValue then throws.
		void Set(string field, object value) => b.GetType().GetField(field).SetValue(b, value);
		Set("Bullsuck", Effect("Bullsuck", typeof(ParticleAttractor_Script)));
		Set("Bullsuck3", Effect("Bullsuck3", typeof(ParticleAttractor_Script)));
		Set("Bullsuck4", Effect("Bullsuck4", typeof(ParticleAttractor_Script)));
		Set("bullburst", Effect("BullBurst"));
		Set("Flash", Effect("Flash"));
		Set("BurningBull", Effect("BurningBull"));
		Set("BullDestroy", Prefab<AudioSource>("BullDestroy", typeof(AudioSource), typeof(BullDestroyScript)));
		var line = Prefab<LineRenderer>("FreezeLine", typeof(LineRenderer), typeof(FreezeLineScript));
		var pulse = line.GetComponent<FreezeLineScript>();
		pulse.colorStart = new Color(0.4f, 0.8f, 1, 1);
		pulse.colorEnd = new Color(1, 1, 1, 0.3f);
		Set("FreezeLine", line);
		return bull;
	}

	/// <summary>
	/// These two expose Obj and Prefab to Objects, so its objects are recorded in made like the
	/// scene's own.
	/// </summary>
	internal static GameObject Add(string name, params Type[] components) => Obj(name, components);
	internal static T AddPrefab<T>(string name, params Type[] components) where T : UnityEngine.Object => Prefab<T>(name, components);
}
