/*
 * Builds in code the scene the start and the tests use, after resetting Player, so every build
 * begins from an empty scene at time zero. Positions and sizes are fractions of the screen: the
 * tests expect a 1920x1080 title at (96, 21.6) sized 1728x108. The three fields and the three
 * messages start inactive, and the help window holds the field objects and the placeholders drawn
 * in their place; the tests show the fields drawn only once it closes. The button scripts share
 * the same fields, so Decode reads what Encode writes.
 */
using UnityEngine;

/// <summary>
/// The scene that a Unity scene file would hold, built in code: its objects, their components and
/// the fields an inspector would set. The start and the tests both build it here.
/// </summary>
public class Scene
{
	public 显示关于帮助信息 Help;
	public KeyTextField Key;
	public TextInputWatcher Text;
	public ProcessingTextInput Result;
	public UnlockTextButton Encode;
	public UnlockTextButtonAlt Decode;
	public QuitButton Quit;

	static readonly Color White = new Color(1, 1, 1, 1);
	static readonly Color Selection = new Color(0.2f, 0.4f, 1, 1);

	public static Scene Build(int width, int height)
	{
		// Player's lists are static: without the reset, objects from an earlier build would still
		// take frames and draw.
		Player.Reset();
		Screen.SetResolution(width, height, true);
		var scene = new Scene();

		var title = new GameObject("标题").AddComponent<FixedTextLabel>();
		title.Text = "Encode and decode a text with a key";
		title.TextColor = White;
		title.ScreenPosition = new Vector2(0.05f, 0.02f);
		title.ScreenScale = new Vector2(0.9f, 0.1f);
		Hint("Key", 0.15f);
		Hint("Text", 0.3f);
		Hint("Result", 0.55f);

		// Player.Frame skips every component of an inactive object, so this field gets no Start or
		// OnGUI until it is activated.
		scene.Key = Inactive("密钥").AddComponent<KeyTextField>();
		scene.Key.TextColor = White;
		scene.Key.SelectionColor = Selection;
		scene.Key.ScreenPosition = new Vector2(0.5f, 0.15f);
		scene.Key.ScreenScale = new Vector2(0.3f, 0.1f);
		// The message is an inactive label; the tests show it drawn once the key is hidden.
		scene.Key.KeyHiddenMsg = Message("The key is hidden", 0.5f, 0.25f);

		scene.Text = Inactive("上框").AddComponent<TextInputWatcher>();
		scene.Text.TextColor = White;
		scene.Text.ScreenPosition = new Vector2(0.3f, 0.3f);
		scene.Text.ScreenScale = new Vector2(0.65f, 0.2f);
		scene.Text.ObjectHiddenMsg = Message("The text is hidden", 0.3f, 0.5f);

		scene.Result = Inactive("下框").AddComponent<ProcessingTextInput>();
		scene.Result.TextColor = White;
		scene.Result.ScreenPosition = new Vector2(0.3f, 0.55f);
		scene.Result.ScreenScale = new Vector2(0.65f, 0.2f);
		scene.Result.ObjectHiddenMsg = Message("The result is hidden", 0.3f, 0.75f);

		scene.Encode = Button<UnlockTextButton>("Encode", 0.1f);
		// An empty key field makes both buttons use their fallback, and the tests show decoding
		// fails unless both hold the same one.
		scene.Encode.FallbackKey = "k";
		scene.Encode.KeyField = scene.Key;
		scene.Encode.TextArea = scene.Text;
		scene.Encode.OutputField = scene.Result;
		scene.Decode = Button<UnlockTextButtonAlt>("Decode", 0.45f);
		scene.Decode.FallbackKey = "k";
		scene.Decode.KeyField = scene.Key;
		scene.Decode.TextArea = scene.Text;
		scene.Decode.OutputField = scene.Result;
		scene.Quit = Button<QuitButton>("Quit", 0.8f);

		// The window script is given its own object, the three field objects, and placeholders at
		// the same rects as the fields.
		var help = scene.Help = new GameObject("本窗体").AddComponent<显示关于帮助信息>();
		help.本窗体 = help.gameObject;
		help.窗体.ID = 1;
		help.窗体.GUI_Content = "Help\nType a key of up to six characters and a text, then click Encode. "
			+ "Type an encoded text and click Decode to read it. Close this window to begin.";
		help.窗体.窗体样式.normal.textColor = White;
		help.按钮.图示 = new Texture();
		help.实体.图示 = new Texture();
		help.密钥 = scene.Key.gameObject;
		help.上框 = scene.Text.gameObject;
		help.下框 = scene.Result.gameObject;
		// Each placeholder has a short and a long text; the tests show "(key)" at 870x1000 and the
		// long text at 880x1000.
		help.密钥_ = Placeholder("密钥_", scene.Key.ScreenPosition, scene.Key.ScreenScale, "(key)", "(the key goes here)");
		help.上框_ = Placeholder("上框_", scene.Text.ScreenPosition, scene.Text.ScreenScale, "(text)", "(the text goes here)");
		help.下框_ = Placeholder("下框_", scene.Result.ScreenPosition, scene.Result.ScreenScale, "(result)", "(the result comes here)");
		return scene;
	}

	/// <summary>The user's click on the help window's close button, and the frame that takes it.</summary>
	public void CloseHelp()
	{
		// The GUI stub places controls in a window relative to it, so the window's corner is
		// added. At 1920x1080 the window is at (660, 180), with the close button at (468, 2) sized
		// 120, so the click lands at (1188, 242).
		var window = Help.窗体.窗体大小位置信息;
		var close = Help.实体.大小位置信息;
		Player.Click(new Vector2(window.x + close.x + close.width / 2, window.y + close.y + close.height / 2));
		Player.Frame();
	}

	/// <summary>The user's click in the middle of a field, the text typed there, and the frame that takes it.</summary>
	public static void TypeInto(Vector2 position, Vector2 scale, string text)
	{
		// The click must fall inside the field's drawn rect for TextArea to take the typed text,
		// so it aims at the centre.
		Player.Type(new Vector2(position.x + scale.x / 2, position.y + scale.y / 2), text);
		Player.Frame();
	}

	static GameObject Inactive(string name)
	{
		var obj = new GameObject(name);
		obj.SetActive(false);
		return obj;
	}

	/// <summary>
	/// The tests expect font 73 at 870x1000 and 37 at 880x1000, matching 870 / 12 and 880 / 24
	/// rounded.
	/// </summary>
	static void Hint(string text, float y)
	{
		var label = new GameObject(text).AddComponent<FontSizedLabel>();
		label.DisplayText = text;
		label.DisplayColor = White;
		label.NarrowFontDivisor = 12;
		label.WideFontDivisor = 24;
		label.ScreenPosition = new Vector2(0.05f, y);
		label.ScreenScale = new Vector2(0.2f, 0.1f);
	}

	static GameObject Message(string text, float x, float y)
	{
		var label = Inactive(text).AddComponent<FixedTextLabel>();
		label.Text = text;
		label.TextColor = White;
		label.ScreenPosition = new Vector2(x, y);
		label.ScreenScale = new Vector2(0.45f, 0.05f);
		return label.gameObject;
	}

	static GameObject Placeholder(string name, Vector2 position, Vector2 scale, string text, string alternateText)
	{
		var label = new GameObject(name).AddComponent<SelectableTextLabel>();
		label.Text = text;
		label.AlternateText = alternateText;
		label.TextColor = White;
		label.SelectionColor = Selection;
		label.ScreenPosition = position;
		label.ScreenScale = scale;
		return label.gameObject;
	}

	/// <summary>
	/// The button script goes on the caption's object, so SendMessage("OnMouseUp") to that object
	/// reaches it.
	/// </summary>
	static T Button<T>(string caption, float x) where T : MonoBehaviour
	{
		var label = new GameObject(caption).AddComponent<ResponsiveLabel>();
		label.DisplayText = caption;
		label.TextColor = White;
		label.SelectionColor = Selection;
		label.ScreenPosition = new Vector2(x, 0.85f);
		label.ScreenScale = new Vector2(0.25f, 0.1f);
		return label.gameObject.AddComponent<T>();
	}
}
