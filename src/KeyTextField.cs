/*
 * Shows an editable key field of up to six characters that hides its text once the user changes
 * it. Start lays it out and starts a 0.3-second poll. OnGUI writes edits back into KeyText, which
 * the poll compares with the value captured at Start. The unlock buttons read KeyText.
 */
using UnityEngine;

public class KeyTextField : MonoBehaviour {
	public string KeyText;
	/// <summary>
	/// Value of KeyText at Start; any difference from it counts as a change.
	/// </summary>
	private string initialText;
	public Color TextColor;
	public Color SelectionColor;
	public Font TextFont;
	public Vector2 ScreenPosition;
	public Vector2 ScreenScale;
	[HideInInspector] public GUIStyle AreaStyle;
	[HideInInspector] public Vector2 TextPosition;
	[HideInInspector] public Vector2 TextScale;

	public GameObject KeyHiddenMsg;
	
	void Start() {
		initialText = KeyText;
		// The x offset is scaled by 1, 0.88 or 0.72 as the screen widens, e.g. 1920x1080 with
		// ScreenPosition.x 0.5 gives 1920*0.5*0.72 = 691.2.
		if (((float)Screen.width/(float)Screen.height) < 0.88f) {
			TextPosition.x = Screen.width * ScreenPosition.x;
		}
        else if (((float)Screen.width/(float)Screen.height) < 1f) {
			TextPosition.x = Screen.width * ScreenPosition.x * 0.88f;
		}
		else {
			TextPosition.x = Screen.width * ScreenPosition.x * 0.72f;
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
		AreaStyle.normal.textColor = TextColor;
		AreaStyle.font = TextFont;
		AreaStyle.alignment = TextAnchor.MiddleCenter;
		InvokeRepeating("CheckChangeKeyEvent", 0.3f, 0.3f);
	}

	/// <summary>
	/// The first poll that sees a change drops the font and makes the text fully transparent. It
	/// then shows KeyHiddenMsg and cancels itself, so this runs at most once.
	/// </summary>
	void CheckChangeKeyEvent() {
		if(KeyText != initialText) {
			AreaStyle.font = null;
			AreaStyle.normal.textColor = new Color(0f, 0f, 0f, 0f);
			KeyHiddenMsg.SetActive(true);
			CancelInvoke("CheckChangeKeyEvent");
		}
	}
	
	void OnGUI() {
		// The selection colour lives on the shared GUI skin, not on AreaStyle.
		GUI.skin.settings.selectionColor = SelectionColor;
		if (((float)Screen.width/(float)Screen.height) < 0.88f) {
			TextPosition.x = Screen.width * ScreenPosition.x;
		}
        else if (((float)Screen.width/(float)Screen.height) < 1f) {
			TextPosition.x = Screen.width * ScreenPosition.x * 0.88f;
		}
		else {
			TextPosition.x = Screen.width * ScreenPosition.x * 0.72f;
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
		// The third argument caps the text at six characters.
		KeyText = GUI.TextArea(new Rect(TextPosition.x, TextPosition.y, TextScale.x, TextScale.y), KeyText, 6 , AreaStyle);
	}
}
