/*
 * Stand-in for Unity's immediate-mode GUI (IMGUI): one pass per event (MouseDown, MouseUp, KeyDown,
 * Repaint), buttons, text fields, sliders, groups, tooltips, focus and GUI.matrix. The Repaint pass
 * records what is drawn: that record is the "screen" the player prints.
 */
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum EventType { MouseDown, MouseUp, KeyDown, Repaint, Used }

	public sealed class Event
	{
		public static Event current { get; internal set; } = new Event();
		public EventType type;
		public Vector2 mousePosition;
		public char character;
	}

	public sealed class GUIStyle
	{
		public readonly string name;
		public GUIStyle(string name) { this.name = name; }
		public static GUIStyle none => new GUIStyle("none");
		public static implicit operator GUIStyle(string name) => new GUIStyle(name);
	}

	public sealed class GUIContent
	{
		public string text, tooltip;
		public Texture image;
		public GUIContent(string text) : this(text, null, "") { }
		public GUIContent(string text, string tooltip) : this(text, null, tooltip) { }
		public GUIContent(string text, Texture image, string tooltip) { this.text = text; this.image = image; this.tooltip = tooltip; }
	}

	public sealed class GUIUtility
	{
		public static void ScaleAroundPivot(Vector2 scale, Vector2 pivotPoint) =>
			GUI.matrix = Matrix4x4.TRS(pivotPoint, Quaternion.identity, new Vector3(scale.x, scale.y, 1)) *
				Matrix4x4.TRS(-(Vector3)pivotPoint, Quaternion.identity, Vector3.one) * GUI.matrix;
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint) =>
			GUI.matrix = Matrix4x4.TRS(pivotPoint, Quaternion.Euler(0, 0, angle), Vector3.one) *
				Matrix4x4.TRS(-(Vector3)pivotPoint, Quaternion.identity, Vector3.one) * GUI.matrix;
	}

	public class GUI
	{
		/// <summary>
		/// Never set here, so it stays null; in Unity, GUI.skin inside OnGUI gives the built-in
		/// skin.
		/// </summary>
		public static GUISkin skin;
		public static Color color = Color.white, contentColor = Color.white;
		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static string tooltip = "";
		internal static Vector2 v2Press = new Vector2(-1, -1);
		internal static string sFocus = "", sNext;
		static int iControl, iOwner;
		internal static readonly List<string> lScreen = new List<string>();
		static readonly Stack<Vector2> stGroups = new Stack<Vector2>();

		// Set before each behaviour's OnGUI call.
		internal static void Begin(int iBehaviour)
		{
			iOwner = iBehaviour;
			iControl = 0;
			matrix = Matrix4x4.identity;
			color = contentColor = Color.white;
			tooltip = "";
			stGroups.Clear();
		}

		static Vector2 Pointer => Event.current.mousePosition;
		static bool Is(EventType t) => Event.current.type == t;

		// The rect on screen, after the open groups and GUI.matrix.
		static Rect Screen(Rect r)
		{
			Vector2 o = stGroups.Aggregate(new Vector2(), (a, b) => a + b);
			Vector3 a0 = matrix.MultiplyPoint(new Vector3(r.x + o.x, r.y + o.y, 0));
			Vector3 a1 = matrix.MultiplyPoint(new Vector3(r.xMax + o.x, r.yMax + o.y, 0));
			return new Rect(a0.x, a0.y, a1.x - a0.x, a1.y - a0.y);
		}

		static Rect Control(Rect r, string sKind, string sText, Texture t, GUIStyle s, string sTip, out string sName)
		{
			sName = sNext ?? "#" + iOwner + "." + iControl;
			sNext = null;
			iControl++;
			Rect sr = Screen(r);
			if (!string.IsNullOrEmpty(sTip) && sr.Contains(Pointer)) tooltip = sTip;
			if (Is(EventType.Repaint))
				lScreen.Add($"{sKind} \"{sText}\"{(t ? " [" + t.name + "]" : "")}{(s != null ? " " + s.name : "")} {sr}");
			return sr;
		}

		public static bool Button(Rect position, string text, GUIStyle style) => Button(position, new GUIContent(text), style);
		public static bool Button(Rect position, GUIContent content, GUIStyle style)
		{
			Rect sr = Control(position, "button", content.text, content.image, style, content.tooltip, out _);
			if (!Is(EventType.MouseUp) || !sr.Contains(v2Press) || !sr.Contains(Pointer)) return false;
			Event.current.type = EventType.Used;
			return true;
		}

		public static void Box(Rect position, string text, GUIStyle style) => Box(position, new GUIContent(text), style);
		public static void Box(Rect position, GUIContent content, GUIStyle style) =>
			Control(position, "box", content.text, content.image, style, content.tooltip, out _);
		public static void Label(Rect position, string text, GUIStyle style) => Label(position, new GUIContent(text), style);
		public static void Label(Rect position, GUIContent content, GUIStyle style) =>
			Control(position, "label", content.text, content.image, style, content.tooltip, out _);
		public static void DrawTexture(Rect position, Texture image) => Control(position, "texture", "", image, null, null, out _);

		public static string TextField(Rect position, string text, int maxLength, GUIStyle style)
		{
			Rect sr = Control(position, "textfield", text, null, style, null, out string sName);
			if (Is(EventType.MouseDown) && sr.Contains(Pointer)) sFocus = sName;
			// Typed characters are only appended, up to maxLength; there is no deletion or caret
			// movement, unlike Unity's text field.
			if (Is(EventType.KeyDown) && sFocus == sName && Event.current.character != '\0' && text.Length < maxLength)
			{
				text += Event.current.character;
				Event.current.type = EventType.Used;
			}
			return text;
		}

		// Follows the pointer while the left button is held after a press inside it.
		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
		{
			Rect sr = Control(position, "slider", value.ToString(), null, null, null, out _);
			if (Input.GetMouseButton(0) && sr.Contains(v2Press))
				value = leftValue + Mathf.Clamp01((Pointer.x - sr.x) / sr.width) * (rightValue - leftValue);
			return value;
		}

		public static void BeginGroup(Rect position) => stGroups.Push(new Vector2(position.x, position.y));
		public static void EndGroup() => stGroups.Pop();

		public static void SetNextControlName(string name) => sNext = name;
		public static string GetNameOfFocusedControl() => sFocus.StartsWith("#") ? "" : sFocus;
	}
}
