// Stand-in for Unity's immediate-mode GUI (UnityEngine.GUI): nothing is painted; each control
// is listed in Host.Drawn and answers the host's pointer, clicks and typing.
namespace UnityEngine {
	public static class GUI {
		public static GUISkin skin;
		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static string tooltip = "";
		internal static Rect? focus;

		// The pointer in GUI space: y from the top, through the inverse of the GUI matrix.
		static bool Under(Rect position) {
			Vector3 p = Input.mousePosition;
			return position.Contains(matrix.InversePoint(new Vector3(p.x, Screen.height - p.y, 0)));
		}

		static bool Clicked(Rect position) => Input.GetMouseButtonDown(0) && Under(position);

		public static void Label(Rect position, string text) {
			Host.Drawn.Add(text);
		}

		public static bool Button(Rect position, string text) => Button(position, new GUIContent(text, ""));

		public static bool Button(Rect position, string text, GUIStyle style) => Button(position, new GUIContent(text, ""));

		public static bool Button(Rect position, GUIContent content) {
			Host.Drawn.Add(content.text);
			if (Under(position))
				tooltip = content.tooltip;
			return Clicked(position);
		}

		/// <summary>
		/// The last field clicked has the focus and takes what the host typed, cut at maxLength.
		/// </summary>
		public static string TextField(Rect position, string text, int maxLength) {
			text = text ?? "";
			if (Clicked(position))
				focus = position;
			if (focus.Equals(position)) {
				text += Input.typed;
				Input.typed = "";
			}
			if (text.Length > maxLength)
				text = text.Substring(0, maxLength);
			Host.Drawn.Add(text);
			return text;
		}

		public static bool Toggle(Rect position, bool value, string text) {
			Host.Drawn.Add(text);
			return Clicked(position) ? !value : value;
		}

		public static void DrawTexture(Rect position, Texture image) {
			Host.Drawn.Add(image.name);
		}
	}

	public class GUIContent {
		public string text, tooltip;

		public GUIContent(string text, string tooltip) {
			this.text = text;
			this.tooltip = tooltip;
		}
	}

	public class GUIStyle {
	}

	public class GUISkin : Object {
	}
}
