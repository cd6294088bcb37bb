/*
 * Draws a fixed, non-editable text label whose rectangle and font size follow the current screen
 * size. Start sets colour, font and word wrap once. OnGUI recomputes rectangle and font size on
 * every GUI pass, so resizing or rotating the screen takes effect without a restart.
 */
using UnityEngine;

public class FixedTextLabel : MonoBehaviour {	
	public string Text;
	public Color TextColor;
	public Font TextFont;
	/// <summary>
	/// ScreenPosition and ScreenScale are fractions of the screen, so 0.5 means half its width or
	/// height.
	/// </summary>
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
		// Adding 0.5 before the int cast rounds to nearest, e.g. 1080x1920 has ratio 0.5625 and
		// gives (int)(120 + 0.5) = 120.
		if(((float)Screen.width/(float)Screen.height) < 0.88f) {
			AreaStyle.fontSize = (int) (Screen.width / 9f + 0.5f);
		}
		else if (((float)Screen.width/(float)Screen.height) < 1f) {
			AreaStyle.fontSize = (int) (Screen.width / 16f + 0.5f);
		}
		else {
			AreaStyle.fontSize = (int) (Screen.height / 16f + 0.5f);
		}
		AreaStyle.normal.textColor = TextColor;
		AreaStyle.font = TextFont;
		AreaStyle.wordWrap = true;
	}
	
	void OnGUI() {
		TextPosition.x = Screen.width * ScreenPosition.x;
		TextPosition.y = Screen.height * ScreenPosition.y;
		TextScale.x = Screen.width * ScreenScale.x;
		TextScale.y = Screen.height * ScreenScale.y;
		if(((float)Screen.width/(float)Screen.height) < 0.88f) {
			AreaStyle.fontSize = (int) (Screen.width / 9f + 0.5f);
		}
		else if (((float)Screen.width/(float)Screen.height) < 1f) {
			AreaStyle.fontSize = (int) (Screen.width / 16f + 0.5f);
		}
		else {
			AreaStyle.fontSize = (int) (Screen.height / 16f + 0.5f);
		}
		GUI.Label(new Rect(TextPosition.x, TextPosition.y, TextScale.x, TextScale.y), Text, AreaStyle);
	}
}
