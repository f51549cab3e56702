// Stand-in for the Unity engine (UnityEngine): immediate-mode GUI. Nothing is drawn: each label,
// button and window of a frame is recorded, with its text or texture name and its rect, in
// Engine.screen for the host to show. GUI coordinates have y down from the top. Not Unity's code.
namespace UnityEngine
{
	public class RectOffset
	{
		public int top;
	}

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		// The height of a line of text.
		public const float LINE_HEIGHT = 20;

		public Font font;
		public float fixedHeight;
		public RectOffset margin = new RectOffset();
		public RectOffset padding = new RectOffset();
		public GUIStyleState normal = new GUIStyleState();

		public float CalcHeight (GUIContent content, float width)
		{
			return content.text.Split('\n').Length * LINE_HEIGHT;
		}
	}

	public class GUIContent
	{
		public string text;

		public GUIContent (string text)
		{
			this.text = text;
		}
	}

	public class GUISkin
	{
		public GUIStyle label = new GUIStyle();
		public GUIStyle window = new GUIStyle();
		public GUIStyle button = new GUIStyle();
	}

	public static class GUI
	{
		public delegate void WindowFunction (int id);

		// The open window's rect: what is drawn inside is placed relative to it.
		internal static Rect window;
		internal static float layoutY;
		internal static bool clickTaken;

		internal static void BeginFrame ()
		{
			window = new Rect(0, 0, Screen.width, Screen.height);
			clickTaken = false;
		}

		private static Rect Place (Rect rect)
		{
			return new Rect(window.x + rect.x, window.y + rect.y, rect.width, rect.height);
		}

		private static string Name (Texture texture)
		{
			return texture == null ? string.Empty : texture.name;
		}

		public static void Label (Rect position, string text, GUIStyle style)
		{
			Engine.screen.Add("label \"" + text + "\" " + Place(position));
		}

		public static void Label (Rect position, Texture image, GUIStyle style)
		{
			Label(position, Name(image), style);
		}

		/// <summary>
		/// True in the frame the pointer is released over the button; only the first button drawn
		/// under it takes that click.
		/// </summary>
		public static bool Button (Rect position, string text, GUIStyle style)
		{
			Rect placed = Place(position);
			Engine.screen.Add("button \"" + text + "\" " + placed);
			Vector3 pointer = new Vector3(Input.mousePosition.x, Screen.height - Input.mousePosition.y, 0);
			if (Input.buttonUp && !clickTaken && placed.Contains(pointer))
			{
				clickTaken = true;
				return true;
			}
			return false;
		}

		public static bool Button (Rect position, Texture image, GUIStyle style)
		{
			return Button(position, Name(image), style);
		}

		/// <summary>
		/// Draws the window and calls its function inside it; layout starts at the style's top
		/// padding.
		/// </summary>
		public static Rect Window (int id, Rect clientRect, WindowFunction func, string text, GUIStyle style)
		{
			Engine.screen.Add("window \"" + text + "\" " + clientRect);
			Rect outer = window;
			window = Place(clientRect);
			layoutY = style.padding.top;
			func(id);
			window = outer;
			return clientRect;
		}

		public static float VerticalScrollbar (Rect position, float value, float size, float topValue, float bottomValue)
		{
			return value;
		}
	}

	public static class GUILayout
	{
		public static void BeginVertical ()
		{
		}

		public static void EndVertical ()
		{
		}

		/// <summary>
		/// Stacks down the window: each button as wide as the window and fixedHeight high, margin.top
		/// below the one before.
		/// </summary>
		public static bool Button (string text, GUIStyle style)
		{
			Rect position = new Rect(0, GUI.layoutY, GUI.window.width, style.fixedHeight);
			GUI.layoutY += style.fixedHeight + style.margin.top;
			return GUI.Button(position, text, style);
		}

		public static Rect Window (int id, Rect screenRect, GUI.WindowFunction func, string text, GUIStyle style)
		{
			return GUI.Window(id, screenRect, func, text, style);
		}
	}
}
