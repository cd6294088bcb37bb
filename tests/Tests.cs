/*
 * Drives each script through the scene that Scene.Build makes, acting as the user with clicks,
 * typing, drags and OnMouseUp messages, then checks the fields and what Player.screen recorded.
 * Player and the scripts' flags are static, so tests run one at a time and the constructor clears
 * the flags that Scene.Build does not. Opened, Encode and Decode chain the user's steps; each
 * TypeInto runs its own frame.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each job of the scripts, through the scene that the start builds, acting as the user does.</summary>
public class Tests
{
	/// <summary>
	/// xUnit builds a new instance for each test, so these flags are reset before every test
	/// whatever an earlier one left.
	/// </summary>
	public Tests()
	{
		UnlockTextButton.isWindowClosed = false;
		UnlockTextButtonAlt.isWindowClosed = false;
		ProcessingTextInput.isProcessing = false;
	}

	/// <summary>
	/// Null when the text was not drawn in the last frame; it throws when it was drawn twice.
	/// </summary>
	static Drawn Shown(string text) => Player.screen.SingleOrDefault(d => d.text == text);

	static Rect Window() => Player.screen.Single(d => d.kind == "Window").rect;

	static void AssertRect(Rect rect, float x, float y, float width, float height)
	{
		Assert.Equal((x, y, width, height), (rect.x, rect.y, rect.width, rect.height));
	}

	// The scene with its help window closed and the fields started.
	static Scene Opened()
	{
		// The first frame starts the help window; the click closes it, and the last frame starts
		// the fields it has activated.
		var scene = Scene.Build(1920, 1080);
		Player.Frame();
		scene.CloseHelp();
		Player.Frame();
		return scene;
	}

	static string Encode(Scene scene, string key, string text)
	{
		if (key != "")
			Scene.TypeInto(scene.Key.TextPosition, scene.Key.TextScale, key);
		Scene.TypeInto(scene.Text.TextPosition, scene.Text.TextScale, text);
		// SendMessage calls the script at once, with no frame, so the result can be read straight
		// after.
		scene.Encode.gameObject.SendMessage("OnMouseUp");
		return scene.Result.InputText;
	}

	static string Decode(Scene scene, string text)
	{
		Scene.TypeInto(scene.Text.TextPosition, scene.Text.TextScale, text);
		scene.Decode.gameObject.SendMessage("OnMouseUp");
		return scene.Result.InputText;
	}

	/// <summary>
	/// Both rows centre the window: (1920 - 600) / 2 = 660 and (1080 - 720) / 2 = 180; in portrait,
	/// (1080 - 900) / 2 = 90 and (1920 - 1080) / 2 = 420. The close button's offsets are relative
	/// to the window.
	/// </summary>
	[Theory]
	[InlineData(1920, 1080, 660, 180, 600, 720, 49, 468, 2, 120)]
	[InlineData(1080, 1920, 90, 420, 900, 1080, 72, 702, 3, 180)]
	public void HelpWindow_IsCentredAndSizedByOrientation(int width, int height, float x, float y, float w, float h, int font, float closeX, float closeY, float closeSize)
	{
		Scene.Build(width, height);
		Player.Frame();
		Player.Frame();
		AssertRect(Window(), x, y, w, h);
		Assert.Equal(font, Player.screen.Single(d => d.kind == "Window").fontSize);
		AssertRect(Player.screen.First(d => d.kind == "Button").rect, x + closeX, y + closeY, closeSize, closeSize);
	}

	[Fact]
	public void HelpWindow_MovesByItsTitleBar_AndIsCentredAgainWhenTheScreenChanges()
	{
		Scene.Build(1920, 1080);
		Player.Frame();
		// (700, 300) is (40, 120) inside the window, below where a drag takes, so the window stays
		// at (660, 180).
		Player.Drag(new Vector2(700, 300), new Vector2(600, 350));
		Player.Frame();
		Player.Frame();
		AssertRect(Window(), 660, 180, 600, 720);

		// (700, 200) is (40, 20) inside; the move of (-100, +50) gives (560, 230).
		Player.Drag(new Vector2(700, 200), new Vector2(600, 250));
		Player.Frame();
		Player.Frame(0.3f);
		AssertRect(Window(), 560, 230, 600, 720);

		Screen.SetResolution(1080, 1920, true);
		Player.Frame();
		Player.Frame(0.3f);
		AssertRect(Window(), 90, 420, 900, 1080);
	}

	[Fact]
	public void HelpWindow_CloseButton_SwapsThePlaceholdersForTheFields()
	{
		Scene.Build(1920, 1080);
		Player.Frame();
		Assert.NotNull(Shown("(the key goes here)"));
		// The fields are inactive while the window is open, so no TextArea is drawn.
		Assert.DoesNotContain(Player.screen, d => d.kind == "TextArea");

		// A fresh build, so the first half leaves nothing behind.
		var scene = Scene.Build(1920, 1080);
		Player.Frame();
		scene.CloseHelp();
		Player.Frame();
		Assert.True(UnlockTextButton.isWindowClosed);
		Assert.True(UnlockTextButtonAlt.isWindowClosed);
		Assert.DoesNotContain(Player.screen, d => d.kind == "Window" || d.text.StartsWith("(the "));
		Assert.Equal(3, Player.screen.Count(d => d.kind == "TextArea"));
	}

	/// <summary>
	/// Title and hint rects are plain fractions of the screen, while fonts and caption and
	/// placeholder positions change between 870 and 880 wide. The hint font goes from 870 / 12 ≈ 73
	/// to 880 / 24 ≈ 37.
	/// </summary>
	[Theory]
	[InlineData(870, 1000, 97, 73, 87, 124, 435, "(key)")]
	[InlineData(880, 1000, 55, 37, 77.44, 71, 387.2, "(the key goes here)")]
	[InlineData(1000, 1000, 63, 42, 72, 80, 375, "(the key goes here)")]
	public void Labels_FollowTheAspectBands(int width, int height, int titleFont, int hintFont, double captionX, int captionFont, double placeholderX, string placeholder)
	{
		Scene.Build(width, height);
		Player.Frame();
		var title = Shown("Encode and decode a text with a key");
		AssertRect(title.rect, width * 0.05f, height * 0.02f, width * 0.9f, height * 0.1f);
		Assert.Equal(titleFont, title.fontSize);
		var hint = Shown("Key");
		AssertRect(hint.rect, width * 0.05f, height * 0.15f, width * 0.2f, height * 0.1f);
		Assert.Equal(hintFont, hint.fontSize);
		var caption = Shown("Encode");
		// Compared to three decimals, as the positions come from float arithmetic.
		Assert.Equal(captionX, caption.rect.x, 3);
		Assert.Equal(captionFont, caption.fontSize);
		var key = Shown(placeholder);
		Assert.Equal(placeholderX, key.rect.x, 3);
		Assert.Equal(captionFont, key.fontSize);
	}

	[Fact]
	public void KeyTextField_CutsTheKeyToSix_ThenHidesIt()
	{
		var scene = Opened();
		// Eight characters are typed; the field keeps six and shows them until the hiding runs.
		Scene.TypeInto(scene.Key.TextPosition, scene.Key.TextScale, "abcdefgh");
		Assert.Equal("abcdef", scene.Key.KeyText);
		Assert.Equal(1, Shown("abcdef").color.a);
		Assert.Null(Shown("The key is hidden"));
		// 0.3 s lets the hiding run; the text is then drawn fully transparent, with the message
		// shown instead.
		Player.Frame(0.3f);
		Assert.Equal(0, Shown("abcdef").color.a);
		Assert.NotNull(Shown("The key is hidden"));
	}

	[Fact]
	public void TextInputWatcher_HidesTheTextOnceItChanges()
	{
		var scene = Opened();
		// With no change, the same time leaves the text shown.
		Player.Frame(0.3f);
		Assert.Null(Shown("The text is hidden"));
		Scene.TypeInto(scene.Text.TextPosition, scene.Text.TextScale, "hi");
		Player.Frame(0.3f);
		Assert.Equal(0, Shown("hi").color.a);
		Assert.NotNull(Shown("The text is hidden"));
	}

	[Fact]
	public void ProcessingTextInput_UndoesEdits_UntilProcessingHasBegun()
	{
		var scene = Opened();
		Scene.TypeInto(scene.Result.TextPosition, scene.Result.TextScale, "x");
		// The 0.3 s let the field undo the edit, back to an empty string.
		Player.Frame(0.3f);
		Assert.Equal("", scene.Result.InputText);

		// Set by hand, as after an Encode or Decode.
		ProcessingTextInput.isProcessing = true;
		Scene.TypeInto(scene.Result.TextPosition, scene.Result.TextScale, "y");
		Player.Frame(0.3f);
		Assert.Equal("y", scene.Result.InputText);
	}

	[Fact]
	public void EncodeThenDecode_GivesBackTheTextPaddedToEvenLength()
	{
		var scene = Opened();
		var encoded = Encode(scene, "abc", "Hello world");
		// Eleven characters give twelve, as decoding shows a space padding to even length.
		Assert.Equal(12, encoded.Length);
		Assert.NotEqual("Hello world ", encoded);
		// A frame is run so the result is drawn after the direct SendMessage.
		Player.Frame();
		Assert.Equal(0, Shown(encoded).color.a);
		Assert.NotNull(Shown("The result is hidden"));

		Assert.Equal("Hello world ", Decode(scene, encoded));
	}

	[Fact]
	public void EncodeAndDecode_DoNothingWhileTheHelpWindowIsOpen()
	{
		var scene = Scene.Build(1920, 1080);
		Player.Frame();
		// The text field is inactive, so no TextArea is drawn to type into; the text is set
		// directly.
		scene.Text.InputText = "odd";
		scene.Encode.gameObject.SendMessage("OnMouseUp");
		scene.Decode.gameObject.SendMessage("OnMouseUp");
		Assert.Equal("odd", scene.Text.InputText);
		Assert.Equal("", scene.Result.InputText);
		Assert.False(ProcessingTextInput.isProcessing);
	}

	[Fact]
	public void EncodeAndDecode_UseTheFallbackKeyForAnEmptyKey()
	{
		var withKey = Encode(Opened(), "k", "Hello!");
		var scene = Opened();
		// An empty key encodes as "k" does, and the key field is left holding the fallback.
		Assert.Equal(withKey, Encode(scene, "", "Hello!"));
		Assert.Equal("k", scene.Key.KeyText);

		Assert.Equal("Hello!", Decode(Opened(), withKey));

		// A fallback of several characters: the fields then hold it, and the other button must read it alike.
		scene = Opened();
		scene.Encode.FallbackKey = scene.Decode.FallbackKey = "key";
		Assert.Equal("Hello!", Decode(scene, Encode(scene, "", "Hello!")));
		// Encoded with a typed key, then decoded in a fresh scene where only the empty key's
		// fallback supplies it.
		var encoded = Encode(Opened(), "key", "Hello!");
		scene = Opened();
		scene.Decode.FallbackKey = "key";
		Assert.Equal("Hello!", Decode(scene, encoded));
	}

	[Fact]
	public void QuitButton_StopsThePlayer()
	{
		var scene = Scene.Build(1920, 1080);
		Player.Frame();
		scene.Quit.gameObject.SendMessage("OnMouseUp");
		Assert.False(Player.isPlaying);
		// Frame clears the screen before it sees the player has stopped, so nothing is drawn.
		Player.Frame();
		Assert.Empty(Player.screen);
	}
}
