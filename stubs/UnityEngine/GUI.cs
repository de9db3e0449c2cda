// Stand-in for the Unity 4 engine (UnityEngine) immediate-mode GUI: GUI, GUILayout, GUIStyle, GUIStyleState.
// Nothing is drawn; text fields give back their text unless the host types into them, and buttons are not pressed
// unless the host says so.
namespace UnityEngine
{
	public static class GUI
	{
		public static Color color { get; set; } = Color.white;
		public static void Label(Rect position, string text) { }
		public static void DrawTexture(Rect position, Texture image) { }
		// set by the host: what the player types; the next text area drawn takes it (cut at its maxLength), once
		public static string TypedText;

		public static string TextArea(Rect position, string text, int maxLength)
		{
			if (TypedText == null) return text;
			text = TypedText.Length > maxLength ? TypedText.Substring(0, maxLength) : TypedText;
			TypedText = null;
			return text;
		}
		public static string TextArea(Rect position, string text, int maxLength, GUIStyle style) { return TextArea(position, text, maxLength); }
	}

	public sealed class GUILayoutOption { }

	public static class GUILayout
	{
		// set by the host: the next Button drawn with this text returns true, once
		public static string PressedButton;

		public static void Label(string text, params GUILayoutOption[] options) { }
		public static bool Button(string text, params GUILayoutOption[] options)
		{
			if (text != PressedButton) return false;
			PressedButton = null;
			return true;
		}
		public static void BeginHorizontal(params GUILayoutOption[] options) { }
		public static void EndHorizontal() { }
	}

	public class GUIStyleState
	{
		public Texture2D background { get; set; }
		public Color textColor { get; set; }
	}

	public class GUIStyle
	{
		public GUIStyleState normal { get; set; } = new GUIStyleState();
		public GUIStyleState hover { get; set; } = new GUIStyleState();
		public GUIStyleState active { get; set; } = new GUIStyleState();
	}
}
