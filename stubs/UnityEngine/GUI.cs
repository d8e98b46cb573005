// A stand-in for the Unity engine with just what the game calls; it renders nothing, it records
// what each GUI pass draws so the player and the tests can read and click it.
// This file: the immediate-mode GUI. Each pass (one OnGUI call) records, in call order, the labels,
// buttons, textures and vertical sliders drawn (GUI.drawn). Buttons are numbered in call order over
// GUI.Button and GUILayout.Button together, from 0 each pass. The player queues a click
// (GUI.click) and a slider value (GUI.sliderGiven, GUI.sliderValue) for the next frame: in its
// mouse-up pass the button with that number returns true, and its first slider drawn returns that
// value.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	// One thing a pass drew. kind is "label", "button", "texture" or "slider".
	public class DrawnItem
	{
		public string kind;
		public string text;
		public int number = -1;     // buttons: their number in the pass
		public float value;         // sliders
		public float top;
		public float bottom;
		public int row = -1;        // layout labels: the GUILayout.BeginHorizontal row they are in
	}

	public class GUIStyle
	{
		public string name = "";
		public float fixedWidth;
		public float fixedHeight;
		public Vector2 contentOffset;

		// A string used as a style names a style with that name.
		public static implicit operator GUIStyle(string styleName)
		{
			GUIStyle s = new GUIStyle();
			s.name = styleName;
			return s;
		}
	}

	// The game's skins are art assets; a new skin is blank: plain styles with plain names.
	public class GUISkin : Object
	{
		public GUIStyle button;
		public GUIStyle verticalScrollbar;
		public GUIStyle verticalSliderThumb;
		public GUIStyle[] customStyles;

		public GUISkin()
		{
			button = "button";
			verticalScrollbar = "verticalscrollbar";
			verticalSliderThumb = "verticalsliderthumb";
			customStyles = new GUIStyle[100];
			for (int i = 0; i < customStyles.Length; i++)
				customStyles[i] = "custom" + i;
		}
	}

	public class GUILayoutOption
	{
		public string option;
		public float value;
	}

	public class GUI
	{
		public delegate void WindowFunction(int id);

		// What the current pass drew, for the player and the tests.
		public static List<DrawnItem> drawn = new List<DrawnItem>();
		// Set by the player before a frame: the number of the button clicked (-1 for none), and a
		// slider value.
		public static int click = -1;
		public static bool sliderGiven;
		public static float sliderValue;

		static GUISkin defaultSkin = new GUISkin();
		static GUISkin currentSkin;
		static string focusedControl = "";
		static string nextControlName = "";
		static int buttonCount;
		// Open layout groups: the row number of each open horizontal group, -1 for the others.
		static List<int> groups = new List<int>();
		static int rowCount;

		// Null gives the default (blank) skin.
		public static GUISkin skin
		{
			get { return currentSkin == null ? defaultSkin : currentSkin; }
			set { currentSkin = value; }
		}

		public static void SetNextControlName(string name)
		{
			nextControlName = name;
		}

		public static void FocusControl(string name)
		{
			focusedControl = name;
		}

		// The last name given to FocusControl, "" before any.
		public static string GetNameOfFocusedControl()
		{
			return focusedControl;
		}

		public static void DrawTexture(Rect position, Texture image)
		{
			AddTexture(image, false);
		}

		public static void Label(Rect position, string text)
		{
			AddLabel(text, false);
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			AddLabel(text, false);
		}

		public static bool Button(Rect position, string text)
		{
			return AddButton(text, skin.button);
		}

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			return AddButton(text, style);
		}

		public static bool Button(Rect position, Texture image, GUIStyle style)
		{
			return AddButton(null, style);
		}

		// For the player: a fresh GUI, as at the start of the program.
		public static void ResetState()
		{
			defaultSkin = new GUISkin();
			currentSkin = null;
			focusedControl = "";
			nextControlName = "";
			click = -1;
			sliderGiven = false;
			BeginPass();
		}

		// For the player: called before each OnGUI pass.
		public static void BeginPass()
		{
			drawn.Clear();
			buttonCount = 0;
			groups.Clear();
			rowCount = 0;
		}

		// For the player: called after each OnGUI pass.
		public static void EndPass()
		{
			if (groups.Count > 0)
				Debug.Log("GUI Error: " + groups.Count + " layout group(s) begun and not ended in this pass");
			groups.Clear();
		}

		internal static void BeginGroup(bool horizontal)
		{
			if (horizontal)
			{
				groups.Add(rowCount);
				rowCount++;
			}
			else
			{
				groups.Add(-1);
			}
		}

		internal static void EndGroup()
		{
			if (groups.Count == 0)
			{
				Debug.Log("GUI Error: a layout group ended that was not begun");
				return;
			}
			groups.RemoveAt(groups.Count - 1);
		}

		static DrawnItem Add(string kind, string text, bool layout)
		{
			DrawnItem d = new DrawnItem();
			d.kind = kind;
			d.text = text == null ? "" : text;
			if (layout && groups.Count > 0)
				d.row = groups[groups.Count - 1];
			drawn.Add(d);
			return d;
		}

		internal static void AddLabel(string text, bool layout)
		{
			Add("label", text, layout);
		}

		// A null texture is skipped, as Unity only warns about it.
		internal static void AddTexture(Texture image, bool layout)
		{
			if (image == null)
				return;
			Add("texture", image.name, layout);
		}

		// A button without text (a texture button, or empty text) is known by its style's name.
		internal static bool AddButton(string text, GUIStyle style)
		{
			if (text == null || text.Trim().Length == 0)
				text = style == null ? "" : style.name;
			DrawnItem d = Add("button", text, false);
			d.number = buttonCount;
			buttonCount++;
			return d.number == click && Event.current.type == EventType.MouseUp;
		}

		internal static float AddSlider(float value, float top, float bottom)
		{
			if (sliderGiven)
			{
				sliderGiven = false;
				float lo = Math.Min(top, bottom), hi = Math.Max(top, bottom);
				value = sliderValue;
				if (value < lo)
					value = lo;
				if (value > hi)
					value = hi;
			}
			DrawnItem d = Add("slider", "", false);
			d.value = value;
			d.top = top;
			d.bottom = bottom;
			return value;
		}
	}

	public class GUILayout
	{
		static GUILayoutOption Option(string option, float value)
		{
			GUILayoutOption o = new GUILayoutOption();
			o.option = option;
			o.value = value;
			return o;
		}

		public static GUILayoutOption Width(float width)
		{
			return Option("Width", width);
		}

		public static GUILayoutOption Height(float height)
		{
			return Option("Height", height);
		}

		public static GUILayoutOption ExpandWidth(bool expand)
		{
			return Option("ExpandWidth", expand ? 1f : 0f);
		}

		public static GUILayoutOption ExpandHeight(bool expand)
		{
			return Option("ExpandHeight", expand ? 1f : 0f);
		}

		public static void BeginArea(Rect screenRect)
		{
			GUI.BeginGroup(false);
		}

		public static void EndArea()
		{
			GUI.EndGroup();
		}

		public static void BeginHorizontal(params GUILayoutOption[] options)
		{
			GUI.BeginGroup(true);
		}

		public static void EndHorizontal()
		{
			GUI.EndGroup();
		}

		public static void BeginVertical(params GUILayoutOption[] options)
		{
			GUI.BeginGroup(false);
		}

		public static void EndVertical()
		{
			GUI.EndGroup();
		}

		public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options)
		{
			GUI.BeginGroup(false);
			return scrollPosition;
		}

		public static void EndScrollView()
		{
			GUI.EndGroup();
		}

		// The window's function runs here, in place.
		public static Rect Window(int id, Rect screenRect, GUI.WindowFunction func, string text, params GUILayoutOption[] options)
		{
			GUI.BeginGroup(false);
			func(id);
			GUI.EndGroup();
			return screenRect;
		}

		public static void Label(string text, params GUILayoutOption[] options)
		{
			GUI.AddLabel(text, true);
		}

		public static void Label(string text, GUIStyle style, params GUILayoutOption[] options)
		{
			GUI.AddLabel(text, true);
		}

		public static void Label(Texture image, params GUILayoutOption[] options)
		{
			GUI.AddTexture(image, true);
		}

		public static void Label(Texture image, GUIStyle style, params GUILayoutOption[] options)
		{
			GUI.AddTexture(image, true);
		}

		public static bool Button(string text, params GUILayoutOption[] options)
		{
			return GUI.AddButton(text, GUI.skin.button);
		}

		public static bool Button(string text, GUIStyle style, params GUILayoutOption[] options)
		{
			return GUI.AddButton(text, style);
		}

		public static bool Button(Texture image, GUIStyle style, params GUILayoutOption[] options)
		{
			return GUI.AddButton(null, style);
		}

		public static float VerticalSlider(float value, float topValue, float bottomValue, params GUILayoutOption[] options)
		{
			return GUI.AddSlider(value, topValue, bottomValue);
		}
	}
}
