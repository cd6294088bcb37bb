/*
 * Shows a word-wrapped text area that users cannot lastingly edit until processing starts. While
 * the static isProcessing flag is false, a 0.3-second poll started in Start reverts any edit to
 * the text captured at Start. Once an unlock button sets the flag, the poll stops and that button
 * writes its result into InputText.
 */
using UnityEngine;

public class ProcessingTextInput : MonoBehaviour {	
	public string InputText;
	private string initialText;
	public Color TextColor;
	public Font TextFont;
	public Vector2 ScreenPosition;
	public Vector2 ScreenScale;
	[HideInInspector] public GUIStyle AreaStyle;
	[HideInInspector] public Vector2 TextPosition;
	[HideInInspector] public Vector2 TextScale;
	/// <summary>
	/// The unlock buttons activate this object after writing their result.
	/// </summary>
	public GameObject ObjectHiddenMsg;
	/// <summary>
	/// Static, so one flag covers every instance. The unlock buttons set it to true, and nothing
	/// here resets it.
	/// </summary>
	public static bool isProcessing;

	void Start() {
		initialText = InputText;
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
		AreaStyle.normal.textColor = TextColor;
		AreaStyle.font = TextFont;
		AreaStyle.wordWrap = true;
		InvokeRepeating("CheckChangeValueEvent", 0.3f, 0.3f);
	}

	void CheckChangeValueEvent() {
		if(isProcessing == true)
		{
			CancelInvoke("CheckChangeValueEvent");
			return;
		}
		// Typing is undone within about 0.3 seconds.
		if(isProcessing == false && initialText != InputText) {
			InputText = initialText;
		}
	}
	
	void OnGUI() {
		TextPosition.x = Screen.width * ScreenPosition.x;
		TextPosition.y = Screen.height * ScreenPosition.y;
		TextScale.x = Screen.width * ScreenScale.x;
		TextScale.y = Screen.height * ScreenScale.y;
        if (((float)Screen.width/(float)Screen.height) < 0.88f) {
			AreaStyle.fontSize = (int) (Screen.width / 9f + 0.5f);
		}
        else if (((float)Screen.width/(float)Screen.height) < 1f) {
			AreaStyle.fontSize = (int) (Screen.width / 16f + 0.5f);
		}
		else {
			AreaStyle.fontSize = (int) (Screen.height / 16f + 0.5f);
		}
		InputText = GUI.TextArea(new Rect(TextPosition.x, TextPosition.y, TextScale.x, TextScale.y), InputText, AreaStyle);
	}
}
