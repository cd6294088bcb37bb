/*
 * Draws a label whose font divisors come from the inspector, keeping the result in
 * ComputedFontSize. Start sets alignment, colour, font and word wrap once. OnGUI recomputes
 * position, size and font size every GUI pass before drawing.
 */
using UnityEngine;

public class FontSizedLabel : MonoBehaviour {
	/// <summary>
	/// NarrowFontDivisor divides the width when width/height is below 0.88. WideFontDivisor divides
	/// the width below 1 and the height at 1 or more.
	/// </summary>
	public float NarrowFontDivisor;
	public float WideFontDivisor;
	[HideInInspector] public int ComputedFontSize;
	public Font TextFont;
	public string DisplayText;
	public Color DisplayColor;
	public Vector2 ScreenPosition;
	public Vector2 ScreenScale;
	[HideInInspector] public GUIStyle AreaStyle;
	[HideInInspector] public Vector2 TextPosition;
	[HideInInspector] public Vector2 TextScale;

	void Start() {
		TextPosition.x = Screen.width * ScreenPosition.x;
		TextPosition.y = Screen.height * ScreenPosition.y;
		TextScale.x = Screen.width * ScreenScale.x;
		TextScale.y = Screen.height * ScreenScale.y;
        if (((float)Screen.width/(float)Screen.height) < 0.88f) {
			ComputedFontSize = (int) (Screen.width / NarrowFontDivisor + 0.5f);
		}
        else if (((float)Screen.width/(float)Screen.height) < 1f) {
			ComputedFontSize = (int) (Screen.width / WideFontDivisor + 0.5f);
		}
		else {
			ComputedFontSize = (int) (Screen.height / WideFontDivisor + 0.5f);
		}
		AreaStyle.fontSize = ComputedFontSize;
		AreaStyle.alignment = TextAnchor.MiddleLeft;
		AreaStyle.normal.textColor = DisplayColor;
		AreaStyle.font = TextFont;
		AreaStyle.wordWrap = true;
	}

	void OnGUI() {
		TextPosition.x = Screen.width * ScreenPosition.x;
		TextPosition.y = Screen.height * ScreenPosition.y;
		TextScale.x = Screen.width * ScreenScale.x;
		TextScale.y = Screen.height * ScreenScale.y;
		// Example with WideFontDivisor 16 on 1920x1080: ratio 1.78 takes the height branch, and
		// 1080/16 + 0.5 = 68.
		if(((float)Screen.width/(float)Screen.height) < 0.88f) {
			ComputedFontSize = (int) (Screen.width / NarrowFontDivisor + 0.5f);
		}
		else if (((float)Screen.width/(float)Screen.height) < 1f) {
			ComputedFontSize = (int) (Screen.width / WideFontDivisor + 0.5f);
		}
		else {
			ComputedFontSize = (int) (Screen.height / WideFontDivisor + 0.5f);
		}
		AreaStyle.fontSize = ComputedFontSize;
		GUI.Label(new Rect(TextPosition.x, TextPosition.y, TextScale.x, TextScale.y), DisplayText, AreaStyle);
	}
}
