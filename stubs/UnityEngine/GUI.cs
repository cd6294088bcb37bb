// Stand-in for Unity's engine: the immediate-mode GUI. Each call records what it draws in
// Player.screen and answers the input that the start has made pending in Player.
namespace UnityEngine
{
	/// <summary>One control drawn in a frame: its kind, screen rect, font size, text colour and text.</summary>
	public record Drawn(string kind, Rect rect, int fontSize, Color color, string text);

	public class GUISettings
	{
		public Color selectionColor;
	}

	public class GUISkin
	{
		public GUISettings settings = new GUISettings();
	}

	public static class GUI
	{
		public delegate void WindowFunction(int id);

		public static GUISkin skin = new GUISkin();

		// The window whose function is running: controls inside it are placed relative to it.
		static Rect window;
		static Vector2 offset;

		static Rect OnScreen(Rect position)
		{
			return new Rect(position.x + offset.x, position.y + offset.y, position.width, position.height);
		}

		static void Draw(string kind, Rect position, string text, GUIStyle style)
		{
			Player.screen.Add(new Drawn(kind, OnScreen(position), style.fontSize, style.normal.textColor, text));
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			Draw("Label", position, text, style);
		}

		public static string TextArea(Rect position, string text, GUIStyle style)
		{
			return TextArea(position, text, -1, style);
		}

		public static string TextArea(Rect position, string text, int maxLength, GUIStyle style)
		{
			if (Player.typed != null && Player.click is Vector2 at && OnScreen(position).Contains(at))
			{
				text = maxLength >= 0 && Player.typed.Length > maxLength ? Player.typed.Substring(0, maxLength) : Player.typed;
				Player.typed = null;
				Player.click = null;
			}
			Draw("TextArea", position, text, style);
			return text;
		}

		public static bool Button(Rect position, Texture image, GUIStyle style)
		{
			Draw("Button", position, "", style);
			if (!(Player.click is Vector2 at && OnScreen(position).Contains(at)))
				return false;
			Player.click = null;
			return true;
		}

		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text, GUIStyle style)
		{
			Draw("Window", clientRect, text, style);
			window = clientRect;
			offset = new Vector2(clientRect.x, clientRect.y);
			func(id);
			offset = new Vector2(0, 0);
			return window;
		}

		public static void DragWindow(Rect position)
		{
			if (Player.dragFrom is Vector2 from && Player.dragTo is Vector2 to && OnScreen(position).Contains(from))
			{
				window.x += to.x - from.x;
				window.y += to.y - from.y;
				Player.dragFrom = null;
			}
		}

		public static void SetNextControlName(string name) { }
	}
}
