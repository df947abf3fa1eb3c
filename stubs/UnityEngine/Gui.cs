// Stand-in for the Unity engine (not the engine itself): immediate-mode GUI that records what each
// OnGUI pass drew into Host.Draws instead of rendering it.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }

	public enum TextAnchor { MiddleLeft, MiddleCenter }

	public class GUIStyleState
	{
		public Texture2D background;
		public Color textColor;
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState(), hover = new GUIStyleState(), active = new GUIStyleState();
		public int fontSize;
		public FontStyle fontStyle;
		public TextAnchor alignment;
	}

	public static class GUI
	{
		public static Color color = Color.white;
		static readonly Stack<Vector2> groups = new Stack<Vector2>();
		static Vector2 offset;

		/// <summary>Rects drawn until EndGroup are relative to the group's top-left corner.</summary>
		public static void BeginGroup(Rect position)
		{
			groups.Push(offset);
			offset = new Vector2(offset.x + position.x, offset.y + position.y);
		}

		public static void EndGroup()
		{
			offset = groups.Pop();
		}

		internal static void Reset()
		{
			groups.Clear();
			offset = new Vector2(0, 0);
		}

		public static void DrawTexture(Rect position, Texture image)
		{
			Draw("texture", image == null ? "none" : image.name, position);
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			Draw("label", text, position);
		}

		/// <summary>True when the host queued a click for this frame inside the button.</summary>
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			return Draw("button", Background(style), position);
		}

		public static bool Toggle(Rect position, bool value, string text, GUIStyle style)
		{
			return Draw("toggle", Background(style), position) ? !value : value;
		}

		static string Background(GUIStyle style)
		{
			return style.normal.background == null ? "none" : style.normal.background.name;
		}

		static bool Draw(string kind, string name, Rect position)
		{
			Rect onScreen = new Rect(position.x + offset.x, position.y + offset.y, position.width, position.height);
			Host.Draws.Add(new Host.Drawn { Kind = kind, Name = name, Rect = onScreen });
			return Host.clicks.Any(onScreen.Contains);
		}
	}
}
