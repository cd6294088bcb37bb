// The start: plays the engine's part for the scripts. It builds the scene, runs the stand-in's frame
// loop and acts as the user, printing each step and the frame that follows it.
using System;
using System.Linq;
using UnityEngine;

// Exactly four arguments are expected; any other count prints the usage and exits with code 1.
if (args.Length != 4)
{
	Console.Error.WriteLine("usage: dotnet run --project example -- WIDTH HEIGHT KEY TEXT");
	return 1;
}
// int.Parse throws on a size that is not a whole number.
int width = int.Parse(args[0]), height = int.Parse(args[1]);
string key = args[2], text = args[3];
var scene = Scene.Build(width, height);

Step("1. The first frame", () => { });
Step("2. A click on Encode while the help window is open", () => scene.Encode.gameObject.SendMessage("OnMouseUp"));
Step("3. The window dragged by its title bar", () =>
{
	// The drag starts 30 px inside the window's corner and moves by (-100, +50). GUI.Window draws
	// the old rect before DragWindow moves it, so this extra frame records the move and Step's
	// frame shows it.
	var window = scene.Help.窗体.窗体大小位置信息;
	Player.Drag(new Vector2(window.x + 30, window.y + 30), new Vector2(window.x - 70, window.y + 80));
	Player.Frame();
});
Step("4. The screen turns; 0.3 s pass", () =>
{
	// Width and height are swapped to turn the screen; the tests show the window centred again
	// once time has passed.
	Screen.SetResolution(height, width, true);
	Player.Frame();
}, 0.3f);
Step("5. A click on the window's close button", scene.CloseHelp);
// The tests show the result field undoing this edit until processing has begun, which the 0.3 s
// allow.
Step("6. Text typed into the result field; 0.3 s pass", () => Scene.TypeInto(scene.Result.TextPosition, scene.Result.TextScale, "typed"), 0.3f);
Step("7. The key and the text typed; 0.3 s pass", () =>
{
	// An empty key is left untyped so Encode falls back to its FallbackKey.
	if (key != "")
		Scene.TypeInto(scene.Key.TextPosition, scene.Key.TextScale, key);
	Scene.TypeInto(scene.Text.TextPosition, scene.Text.TextScale, text);
}, 0.3f);
Step("8. A click on Encode", () => scene.Encode.gameObject.SendMessage("OnMouseUp"));
string encoded = scene.Result.InputText;
Console.WriteLine("result: " + Quote(encoded));
Step("9. The result typed into the text field, a click on Decode", () =>
{
	Scene.TypeInto(scene.Text.TextPosition, scene.Text.TextScale, encoded);
	scene.Decode.gameObject.SendMessage("OnMouseUp");
});
Console.WriteLine("result: " + Quote(scene.Result.InputText));
Step("10. A click on Quit", () => scene.Quit.gameObject.SendMessage("OnMouseUp"));
// Application.Quit clears isPlaying, after which Frame draws nothing, so step 10 prints no
// controls.
Console.WriteLine(Player.isPlaying ? "the player still runs" : "the player has stopped");
return 0;

static void Step(string title, Action act, float seconds = 0f)
{
	Console.WriteLine("== " + title);
	act();
	// Invariant formatting keeps the decimal point the same in every culture.
	Player.Frame(seconds);
	foreach (var drawn in Player.screen)
		Console.WriteLine(FormattableString.Invariant(
			$"{drawn.kind} ({drawn.rect.x}, {drawn.rect.y}, {drawn.rect.width}x{drawn.rect.height}) {drawn.fontSize} rgba({drawn.color.r}, {drawn.color.g}, {drawn.color.b}, {drawn.color.a}) {Quote(drawn.text)}"));
}

static string Quote(string text)
{
	return "\"" + string.Concat((text ?? "").Select(c => char.IsControl(c) ? $"\\u{(int)c:X4}" : c.ToString())) + "\"";
}
