/*
 * Draws a centred, non-editable label that picks its text by screen shape. It shows Text when
 * width/height is below 0.88 and AlternateText otherwise. Start sets colour, font and alignment
 * once. OnGUI recomputes position and font size each GUI pass and sets the shared skin's selection
 * colour before drawing.
 */
using UnityEngine;

public class SelectableTextLabel : MonoBehaviour {	
	public string Text;
	public string AlternateText;
	public Color TextColor;
	public Color SelectionColor;
	public Font TextFont;
	public Vector2 ScreenPosition;
	public Vector2 ScreenScale;
	[HideInInspector] public GUIStyle AreaStyle;
	[HideInInspector] public Vector2 TextPosition;
	[HideInInspector] public Vector2 TextScale;

	void Start() {
		// The x offset is scaled by 1, 0.88 or 0.75 as the screen widens, e.g. 1280x720 with
		// ScreenPosition.x 0.4 gives 1280*0.4*0.75 = 384.
		if(((float)Screen.width/(float)Screen.height) < 0.88f) {
			TextPosition.x = Screen.width * ScreenPosition.x;
		}
		else if(((float)Screen.width/(float)Screen.height) < 1f) {
			TextPosition.x = Screen.width * ScreenPosition.x * 0.88f;
		}
		else {
			TextPosition.x = Screen.width * ScreenPosition.x * 0.75f;
		}
		TextPosition.y = Screen.height * ScreenPosition.y;
		TextScale.x = Screen.width * ScreenScale.x;
		TextScale.y = Screen.height * ScreenScale.y;
        // Example: 1080x1920 portrait gives 1080/7 + 0.5 = 154.79, which the cast truncates to
        // 154.
        if (((float)Screen.width/(float)Screen.height) < 0.88f) {
			AreaStyle.fontSize = (int) (Screen.width / 7f + 0.5f);
		}
        else if (((float)Screen.width/(float)Screen.height) < 1f) {
			AreaStyle.fontSize = (int) (Screen.width / 12.444445f + 0.5f);
		}
		else {
			AreaStyle.fontSize = (int) (Screen.height / 12.444445f + 0.5f);
		}
		AreaStyle.normal.textColor = TextColor;
		AreaStyle.font = TextFont;
		AreaStyle.alignment = TextAnchor.MiddleCenter;
	}
	
	void OnGUI() {
		GUI.skin.settings.selectionColor = SelectionColor;
        if (((float)Screen.width/(float)Screen.height) < 0.88f) {
			TextPosition.x = Screen.width * ScreenPosition.x;
		}
        else if (((float)Screen.width/(float)Screen.height) < 1f) {
			TextPosition.x = Screen.width * ScreenPosition.x * 0.88f;
		}
		else {
			TextPosition.x = Screen.width * ScreenPosition.x * 0.75f;
		}
		TextPosition.y = Screen.height * ScreenPosition.y;
		TextScale.x = Screen.width * ScreenScale.x;
		TextScale.y = Screen.height * ScreenScale.y;
        if (((float)Screen.width/(float)Screen.height) < 0.88f) {
			AreaStyle.fontSize = (int) (Screen.width / 7f + 0.5f);
		}
        else if (((float)Screen.width/(float)Screen.height) < 1f) {
			AreaStyle.fontSize = (int) (Screen.width / 12.444445f + 0.5f);
		}
		else {
			AreaStyle.fontSize = (int) (Screen.height / 12.444445f + 0.5f);
		}
		// Uses the same 0.88 threshold as the layout, so the narrow text is always drawn with the
		// narrow position and font size.
		if (((float)Screen.width/(float)Screen.height) < 0.88f) {
			GUI.Label(new Rect(TextPosition.x, TextPosition.y, TextScale.x, TextScale.y), Text, AreaStyle);
		}
		else {
			GUI.Label(new Rect(TextPosition.x, TextPosition.y, TextScale.x, TextScale.y), AlternateText, AreaStyle);
		}
	}
}
