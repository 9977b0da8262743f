// Stand-in for the engine's (UnityEngine's) immediate-mode GUI, not the engine itself: nothing is
// rendered. Every call records what it draws, on the screen after GUI.matrix and the scroll view, and a
// button holds the host's click when its rect does.
using System;

namespace UnityEngine
{
	public class GUIStyle
	{
		public string name;
		public int fontSize;
	}

	public class GUISkin : Object
	{
		public GUIStyle button = new GUIStyle { name = "button" };
		public GUIStyle label = new GUIStyle { name = "label" };
	}

	/// <summary>
	/// One thing drawn: kind, rect on the screen, text and style or texture name.
	/// </summary>
	public class Drawn
	{
		public string kind, text, look;
		public Rect rect;

		public override string ToString() => kind + " " + rect + " " + look + (string.IsNullOrEmpty(text) ? "" : " \"" + text + "\"");
	}

	public static class GUI
	{
		public static Matrix4x4 matrix = Matrix4x4.identity;
		static GUISkin current = new GUISkin();
		static Rect? clip;
		static Vector2 scrollOffset;

		/// <summary>
		/// Null brings back the default skin.
		/// </summary>
		public static GUISkin skin
		{
			get => current;
			set => current = value ?? new GUISkin();
		}

		static Rect OnScreen(Rect r)
		{
			if (clip != null)
			{
				r.x += scrollOffset.x;
				r.y += scrollOffset.y;
			}
			Vector3 a = matrix.MultiplyPoint(new Vector3(r.x, r.y, 0f));
			Vector3 b = matrix.MultiplyPoint(new Vector3(r.xMax, r.yMax, 0f));
			return new Rect(a.x, a.y, b.x - a.x, b.y - a.y);
		}

		static Rect Draw(string kind, Rect position, string text, string look)
		{
			Rect r = OnScreen(position);
			Engine.drawn.Add(new Drawn { kind = kind, rect = r, text = text, look = look });
			return r;
		}

		/// <summary>
		/// The first control drawn under the click takes it.
		/// </summary>
		static bool Clicked(Rect r)
		{
			if (!(Engine.click is Vector2 p) || !r.Contains(p) || (clip != null && !clip.Value.Contains(p)))
				return false;
			Engine.click = null;
			return true;
		}

		public static void Box(Rect position, string text, GUIStyle style) => Draw("box", position, text, style?.name);

		public static void Label(Rect position, string text, GUIStyle style) => Draw("label", position, text, style?.name);

		public static void Label(Rect position, string text) => Label(position, text, skin.label);

		public static void DrawTexture(Rect position, Texture image) => Draw("texture", position, null, image?.name);

		public static bool Button(Rect position, string text) => Button(position, text, skin.button);

		public static bool Button(Rect position, string text, GUIStyle style) => Clicked(Draw("button", position, text, style?.name));

		public static bool Toggle(Rect position, bool value, string text, GUIStyle style) => Clicked(Draw(value ? "toggle on" : "toggle off", position, text, style?.name)) != value;

		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect)
		{
			scrollPosition.x = Math.Clamp(scrollPosition.x, 0f, Math.Max(0f, viewRect.width - position.width));
			scrollPosition.y = Math.Clamp(scrollPosition.y, 0f, Math.Max(0f, viewRect.height - position.height));
			clip = Draw("scrollview", position, null, null);
			scrollOffset = new Vector2(position.x - scrollPosition.x, position.y - scrollPosition.y);
			return scrollPosition;
		}

		public static void EndScrollView() => clip = null;
	}
}
