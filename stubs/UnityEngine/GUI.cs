// Stand-in of Unity's immediate-mode GUI: nothing is drawn, but every control is recorded with its text or
// style and its screen rect (groups, scroll views and windows offset and clip it), and a click the host gives
// makes the control under it return true in that frame.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.StandIn;

namespace UnityEngine
{
	public enum ScaleMode { StretchToFill, ScaleToFit }

	public class GUIStyleState
	{
		public Texture2D background { get; set; }
	}

	public class GUIStyle
	{
		public GUIStyle() { }
		public GUIStyle(string name) { this.name = name; }
		public string name { get; set; } = "";
		public GUIStyleState normal { get; set; } = new GUIStyleState();
		public RectOffset padding { get; set; } = new RectOffset();
		public float fixedWidth { get; set; }
		public float fixedHeight { get; set; }
		/// <summary>The current skin's style of that name.</summary>
		public static implicit operator GUIStyle(string str) => GUI.skin.GetStyle(str);
	}

	public class GUISkin : Object
	{
		public GUISkin() { name = "GUISkin"; }
		public Font font { get; set; }
		public GUIStyle box { get; set; } = new GUIStyle("box");
		public GUIStyle button { get; set; } = new GUIStyle("button");
		public GUIStyle toggle { get; set; } = new GUIStyle("toggle");
		public GUIStyle window { get; set; } = new GUIStyle("window");
		public GUIStyle verticalScrollbar { get; set; } = new GUIStyle("verticalscrollbar");
		public GUIStyle verticalScrollbarThumb { get; set; } = new GUIStyle("verticalscrollbarthumb");
		public GUIStyle[] customStyles { get; set; } = new GUIStyle[0];
		/// <summary>The style of that name; a blank one of that name where the skin has none.</summary>
		public GUIStyle GetStyle(string styleName) =>
			new[] { box, button, toggle, window, verticalScrollbar, verticalScrollbarThumb }.Concat(customStyles)
				.FirstOrDefault(s => s != null && string.Equals(s.name, styleName, StringComparison.OrdinalIgnoreCase)) ?? new GUIStyle(styleName);
	}

	/// <summary>One control drawn in a frame, at its place on the screen (top-left origin, as Unity's GUI).</summary>
	public sealed class GUIControl
	{
		public string Kind, Text, Style;
		public Rect Rect;
		internal Rect Clip;
		public Vector2 Center => new Vector2(Math.Max(Rect.x, Clip.x) + (Math.Min(Rect.xMax, Clip.xMax) - Math.Max(Rect.x, Clip.x)) / 2,
			Math.Max(Rect.y, Clip.y) + (Math.Min(Rect.yMax, Clip.yMax) - Math.Max(Rect.y, Clip.y)) / 2);
		public override string ToString() => $"{Kind} \"{Text}\"{(string.IsNullOrEmpty(Style) ? "" : " [" + Style + "]")} {Rect}";
	}

	public static class GUI
	{
		public delegate void WindowFunction(int id);

		static readonly GUISkin defaultSkin = new GUISkin { name = "default" };
		static GUISkin current = defaultSkin;
		static readonly Stack<(Vector2 offset, Rect clip)> areas = new Stack<(Vector2, Rect)>();
		static List<GUIControl> drawing = new List<GUIControl>();
		static Vector2? click, nextClick;

		public static GUISkin skin { get => current; set => current = value ?? defaultSkin; }
		public static Color contentColor { get; set; } = Color.white;
		/// <summary>The controls drawn in the last frame.</summary>
		public static IReadOnlyList<GUIControl> Controls { get; private set; } = new List<GUIControl>();

		/// <summary>A press is released at this point of the screen (top-left origin) in the next frame.</summary>
		public static void HostClick(Vector2 point) => nextClick = point;
		/// <summary>The button or toggle of the last frame whose text (or, when it has none, style) is given.</summary>
		public static GUIControl Find(string text) => Controls.Where(x => x.Kind == "Button" || x.Kind == "Toggle")
			.FirstOrDefault(x => x.Text == text || string.IsNullOrEmpty(x.Text) && x.Style == text);

		internal static void Reset() { Controls = new List<GUIControl>(); drawing = new List<GUIControl>(); click = nextClick = null; current = defaultSkin; }
		/// <summary>A frame's GUI: with a click, an input event pass (controls react) comes before the repaint pass (controls recorded).</summary>
		internal static bool BeginFrame() { drawing = new List<GUIControl>(); click = nextClick; nextClick = null; return click != null; }
		internal static void EndEvent() { drawing = new List<GUIControl>(); click = null; }
		internal static void BeginCall() { current = defaultSkin; contentColor = Color.white; areas.Clear(); }
		internal static void EndFrame() { Controls = drawing; click = null; }

		static Rect Clip => areas.Count > 0 ? areas.Peek().clip : new Rect(-100000, -100000, 200000, 200000);
		static Vector2 Offset => areas.Count > 0 ? areas.Peek().offset : Vector2.zero;

		static bool Record(string kind, Rect position, string text, GUIStyle style, bool clickable)
		{
			Vector2 o = Offset;
			var c = new GUIControl { Kind = kind, Text = text ?? "", Style = style?.name ?? "", Rect = new Rect(position.x + o.x, position.y + o.y, position.width, position.height), Clip = Clip };
			drawing.Add(c);
			if (!clickable || click is not Vector2 p || !c.Rect.Contains(p) || !c.Clip.Contains(p)) return false;
			click = null;
			return true;
		}

		static void Push(Rect area, Vector2 scroll)
		{
			Vector2 o = Offset;
			Rect parent = Clip, r = new Rect(area.x + o.x, area.y + o.y, area.width, area.height);
			float x = Math.Max(parent.x, r.x), y = Math.Max(parent.y, r.y);
			var clip = new Rect(x, y, Math.Max(0, Math.Min(parent.xMax, r.xMax) - x), Math.Max(0, Math.Min(parent.yMax, r.yMax) - y));
			areas.Push((new Vector2(r.x - scroll.x, r.y - scroll.y), clip));
		}
		static void Pop() { if (areas.Count > 0) areas.Pop(); }

		public static bool Button(Rect position, string text) => Button(position, text, skin.button);
		public static bool Button(Rect position, Texture image) => Record("Button", position, image ? image.name : "", skin.button, true);
		public static bool Button(Rect position, string text, GUIStyle style) => Record("Button", position, text, style, true);
		public static bool Toggle(Rect position, bool value, string text, GUIStyle style) => Record("Toggle", position, text, style, true) ? !value : value;
		public static void Label(Rect position, string text, GUIStyle style) => Record("Label", position, text, style, false);
		public static void Box(Rect position, string text) => Box(position, text, skin.box);
		public static void Box(Rect position, string text, GUIStyle style) => Record("Box", position, text, style, false);
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect) =>
			Record("Texture", position, image ? image.name : "", null, false);

		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text) => Window(id, clientRect, func, text, null);
		public static Rect Window(int id, Rect clientRect, WindowFunction func, Texture image) => Window(id, clientRect, func, image ? image.name : "", null);
		static Rect Window(int id, Rect clientRect, WindowFunction func, string text, GUIStyle style)
		{
			Record("Window", clientRect, text, skin.window, false);
			Push(clientRect, Vector2.zero);
			try { func(id); }
			finally { Pop(); }
			return clientRect;
		}

		public static void BeginGroup(Rect position) => Push(position, Vector2.zero);
		public static void EndGroup() => Pop();
		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect) => BeginScrollView(position, scrollPosition, viewRect, false, false);
		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect, bool alwaysShowHorizontal, bool alwaysShowVertical)
		{
			scrollPosition = new Vector2(Math.Clamp(scrollPosition.x, 0, Math.Max(0, viewRect.width - position.width)), Math.Clamp(scrollPosition.y, 0, Math.Max(0, viewRect.height - position.height)));
			Push(position, scrollPosition);
			return scrollPosition;
		}
		public static void EndScrollView() => Pop();
	}
}
