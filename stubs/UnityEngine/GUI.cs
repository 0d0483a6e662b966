// Stand-in for the Unity engine's immediate-mode GUI (UnityEngine.GUI and GUILayout), written
// for this project from the scripts' calls; it is not the engine maker's code. Nothing is drawn:
// each call is recorded with its screen rectangle, and the frame's click goes to the first
// button, in drawing order, whose rectangle holds it.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }

	public class GUIStyle
	{
		public string name = "";
		public int fontSize;
	}

	public class GUISkin : Object
	{
		public GUIStyle button = new GUIStyle();
		public GUIStyle box = new GUIStyle();
		public GUIStyle textField = new GUIStyle();
		public GUIStyle[] customStyles = new GUIStyle[] { new GUIStyle() };

		public GUIStyle GetStyle(string styleName)
		{
			foreach (GUIStyle s in customStyles)
				if (s.name == styleName) return s;
			return customStyles[0];
		}
	}

	public static class GUI
	{
		static readonly GUISkin defaultSkin = new GUISkin();
		static GUISkin current = defaultSkin;
		internal static List<GuiElement> elements = new List<GuiElement>();
		internal static readonly Stack<Vector2> offsets = new Stack<Vector2>();
		static Vector2? click;

		public static Color color = Color.white;
		public static GUISkin skin { get { return current; } set { current = value ?? defaultSkin; } }

		internal static void BeginFrame(Vector2? frameClick)
		{
			elements = new List<GuiElement>();
			offsets.Clear();
			offsets.Push(new Vector2(0, 0));
			GUILayout.groups.Clear();
			click = frameClick;
		}

		internal static Rect ToScreen(Rect r)
		{
			Vector2 o = offsets.Peek();
			return new Rect(r.x + o.x, r.y + o.y, r.width, r.height);
		}

		/// <summary>Records an element; a button answers true when it takes the frame's click.</summary>
		internal static bool Record(string kind, string name, Rect local)
		{
			Rect r = ToScreen(local);
			elements.Add(new GuiElement { kind = kind, name = name ?? "", rect = r });
			if (kind != "Button" || !click.HasValue || !r.Contains(click.Value)) return false;
			click = null;
			return true;
		}

		internal static string Name(Texture t) { return t == null ? "" : t.name; }

		/// <summary>
		/// Every style argument is ignored; Unity draws with the style given.
		/// </summary>
		public static bool Button(Rect position, Texture image, GUIStyle style) { return Record("Button", Name(image), position); }
		public static bool Button(Rect position, string text) { return Record("Button", text, position); }
		public static bool Button(Rect position, string text, GUIStyle style) { return Record("Button", text, position); }
		public static void Label(Rect position, string text) { Record("Label", text, position); }
		public static void Label(Rect position, string text, GUIStyle style) { Record("Label", text, position); }
		public static void Label(Rect position, Texture image) { Record("Label", Name(image), position); }
		public static void DrawTexture(Rect position, Texture image) { Record("Texture", Name(image), position); }
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode) { Record("Texture", Name(image), position); }
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect) { Record("Texture", Name(image), position); }
	}

	public class GUILayoutOption
	{
		internal readonly string kind;
		internal readonly float value;

		internal GUILayoutOption(string kind, float value) { this.kind = kind; this.value = value; }
	}

	/// <summary>Simple flow: horizontal groups left to right, vertical ones top to bottom; a size
	/// comes from Width/MinWidth and Height, else a small default.</summary>
	public static class GUILayout
	{
		internal class Group
		{
			public Vector2 origin;
			public bool horizontal, root;
			public float used, cross;
		}

		internal static readonly Stack<Group> groups = new Stack<Group>();

		static Rect Place(float width, float height)
		{
			if (groups.Count == 0) groups.Push(new Group { root = true });
			Group g = groups.Peek();
			Rect r = g.horizontal ? new Rect(g.origin.x + g.used, g.origin.y, width, height) : new Rect(g.origin.x, g.origin.y + g.used, width, height);
			g.used += g.horizontal ? width : height;
			g.cross = System.Math.Max(g.cross, g.horizontal ? height : width);
			return r;
		}

		static Rect Place(GUILayoutOption[] options)
		{
			// Layout elements are 100 by 20 unless Width, MinWidth or Height is given, and neither
			// text nor style affects the size; Unity measures the content with its style.
			float width = 100, height = 20;
			foreach (GUILayoutOption o in options)
			{
				if (o.kind == "Width" || o.kind == "MinWidth") width = o.value;
				if (o.kind == "Height") height = o.value;
			}
			return Place(width, height);
		}

		static void BeginGroup(bool horizontal)
		{
			if (groups.Count == 0) groups.Push(new Group { root = true });
			Group parent = groups.Peek();
			Vector2 at = parent.horizontal ? new Vector2(parent.origin.x + parent.used, parent.origin.y) : new Vector2(parent.origin.x, parent.origin.y + parent.used);
			groups.Push(new Group { origin = at, horizontal = horizontal });
		}

		static void EndGroup()
		{
			Group g = groups.Pop();
			if (g.horizontal) Place(g.used, g.cross);
			else Place(g.cross, g.used);
		}

		static void BeginRoot(Rect screenArea)
		{
			GUI.offsets.Push(new Vector2(screenArea.x, screenArea.y));
			groups.Push(new Group { root = true });
		}

		static void EndRoot()
		{
			while (groups.Count > 0 && !groups.Pop().root) { }
			if (GUI.offsets.Count > 1) GUI.offsets.Pop();
		}

		public static void BeginArea(Rect screenRect) { BeginRoot(GUI.ToScreen(screenRect)); }
		public static void BeginArea(Rect screenRect, GUIStyle style) { BeginRoot(GUI.ToScreen(screenRect)); }

		public static void BeginArea(Rect screenRect, Texture image)
		{
			GUI.Record("Box", GUI.Name(image), screenRect);
			BeginRoot(GUI.ToScreen(screenRect));
		}

		public static void EndArea() { EndRoot(); }
		/// <summary>
		/// Options passed to groups are ignored; Unity applies them.
		/// </summary>
		public static void BeginHorizontal(params GUILayoutOption[] options) { BeginGroup(true); }
		public static void EndHorizontal() { EndGroup(); }
		public static void BeginVertical(params GUILayoutOption[] options) { BeginGroup(false); }
		public static void EndVertical() { EndGroup(); }

		public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options)
		{
			Rect view = GUI.ToScreen(Place(options));
			BeginRoot(new Rect(view.x - scrollPosition.x, view.y - scrollPosition.y, view.width, view.height));
			// The scroll position comes back unchanged; Unity returns the position after the user
			// scrolls.
			return scrollPosition;
		}

		public static void EndScrollView() { EndRoot(); }

		public static void Label(string text, params GUILayoutOption[] options) { GUI.Record("Label", text, Place(options)); }
		public static void Label(string text, GUIStyle style, params GUILayoutOption[] options) { GUI.Record("Label", text, Place(options)); }
		public static void Label(Texture image, params GUILayoutOption[] options) { GUI.Record("Label", GUI.Name(image), Place(options)); }
		public static void Label(Texture image, GUIStyle style, params GUILayoutOption[] options) { GUI.Record("Label", GUI.Name(image), Place(options)); }
		public static bool Button(string text, params GUILayoutOption[] options) { return GUI.Record("Button", text, Place(options)); }
		public static bool Button(string text, GUIStyle style, params GUILayoutOption[] options) { return GUI.Record("Button", text, Place(options)); }
		public static bool Button(Texture image, GUIStyle style, params GUILayoutOption[] options) { return GUI.Record("Button", GUI.Name(image), Place(options)); }
		public static bool Toggle(bool value, string text, params GUILayoutOption[] options) { return GUI.Record("Button", text, Place(options)) ? !value : value; }

		public static int Toolbar(int selected, string[] texts, params GUILayoutOption[] options)
		{
			BeginHorizontal();
			for (int i = 0; i < texts.Length; i++)
				if (GUI.Record("Button", texts[i], Place(options))) selected = i;
			EndHorizontal();
			return selected;
		}

		public static float HorizontalSlider(float value, float leftValue, float rightValue, params GUILayoutOption[] options)
		{
			// The slider only records its value and returns it unchanged; in Unity the user can
			// drag it to a new value.
			GUI.Record("Slider", value.ToString(), Place(options));
			return value;
		}

		public static GUILayoutOption Width(float width) { return new GUILayoutOption("Width", width); }
		public static GUILayoutOption MinWidth(float width) { return new GUILayoutOption("MinWidth", width); }
		public static GUILayoutOption Height(float height) { return new GUILayoutOption("Height", height); }
	}
}
