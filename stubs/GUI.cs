// Stand-in for the Unity engine (not Unity's code): immediate-mode GUI that records what each
// OnGUI pass draws (labels, textures, windows, text fields, buttons) so a host can show it.
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GUISkin : Object
	{
	}

	public sealed class GUIStyleState
	{
		public Texture2D background;
	}

	public sealed class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState();
		public string name = "";

		public static implicit operator GUIStyle(string styleName)
		{
			return new GUIStyle { name = styleName };
		}
	}

	public sealed class GUILayoutOption
	{
	}

	/// <summary>One thing drawn in an OnGUI pass: its kind, its text or texture name, its colour.</summary>
	public sealed class GUIItem
	{
		public string kind;
		public string text;
		public Color color;

		public override string ToString()
		{
			return kind + " " + text;
		}
	}

	public static class GUI
	{
		private static List<GUIItem> drawing = new List<GUIItem>();
		/// <summary>What the last OnGUI pass drew.</summary>
		public static List<GUIItem> Drawn = new List<GUIItem>();
		/// <summary>The button caption the host clicks in the coming OnGUI pass.</summary>
		public static string HostClick;
		public static GUISkin skin;
		public static Color contentColor = Color.white;
		public static bool enabled = true;

		public delegate void WindowFunction(int id);

		internal static void Reset()
		{
			drawing = new List<GUIItem>();
			Drawn = new List<GUIItem>();
			HostClick = null;
			skin = null;
			contentColor = Color.white;
			enabled = true;
		}

		internal static void BeginFrame()
		{
			drawing = new List<GUIItem>();
			contentColor = Color.white;
			enabled = true;
		}

		internal static void EndFrame()
		{
			Drawn = drawing;
			HostClick = null;
			Input.inputString = "";
		}

		internal static void Record(string kind, string text)
		{
			if (!string.IsNullOrEmpty(text))
				drawing.Add(new GUIItem { kind = kind, text = text, color = contentColor });
		}

		public static void Label(Rect position, string text)
		{
			Record("label", text);
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			if (style.normal.background)
				Record("texture", style.normal.background.name);
			Record("label", text);
		}

		public static void Label(Rect position, Texture image)
		{
			if (image)
				Record("texture", image.name);
		}

		public static void DrawTexture(Rect position, Texture image)
		{
			Label(position, image);
		}
	}

	public static class GUILayout
	{
		public static void Label(string text, params GUILayoutOption[] options)
		{
			GUI.Record("label", text);
		}

		public static void Space(float pixels)
		{
		}

		public static void BeginVertical(params GUILayoutOption[] options)
		{
		}

		public static void EndVertical()
		{
		}

		public static void BeginHorizontal(params GUILayoutOption[] options)
		{
		}

		public static void EndHorizontal()
		{
		}

		/// <summary>Edits the text with the characters typed this frame; '\b' erases one.</summary>
		public static string TextField(string text, params GUILayoutOption[] options)
		{
			foreach (char c in Input.inputString)
				text = c == '\b' ? (text.Length > 0 ? text.Substring(0, text.Length - 1) : text) : text + c;
			GUI.Record("textfield", text);
			return text;
		}

		public static bool Button(string text, params GUILayoutOption[] options)
		{
			GUI.Record("button", text);
			return GUI.HostClick == text;
		}

		public static Rect Window(int id, Rect screenRect, GUI.WindowFunction func, string text, params GUILayoutOption[] options)
		{
			GUI.Record("window", text);
			func(id);
			return screenRect;
		}
	}
}
