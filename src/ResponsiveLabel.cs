using UnityEngine;

/// <summary>
/// Text label whose position, size and font size follow the screen's aspect ratio. It has three
/// bands: below 0.88, from 0.88 up to 1, and 1 or more.
/// </summary>
public class ResponsiveLabel : MonoBehaviour 
{
	/* Variables */
	public string DisplayText;
	private	string _displayText;

	public Color TextColor;
	public Color SelectionColor;

	public Font TextFont;
	public Vector2 ScreenPosition;
	public Vector2 ScreenScale;

	[HideInInspector]
	public GUIStyle AreaStyle;
	[HideInInspector]
	public Vector2 TextPosition;
	[HideInInspector]
	public Vector2 TextScale;

	void Start()
	{
		// 赋值
		_displayText = DisplayText;



		/* 显示位置 */
		// 若 荧幕长宽比例 < 0.88 , x = 荧幕长度 * ScreenPosition.x ;
		if (((float)Screen.width / (float)Screen.height) < 0.88f)
		{
			// In the narrowest band x is not scaled down. The wider bands pull x left by
			// multiplying it by 0.88 or 0.72.
			TextPosition.x = Screen.width * ScreenPosition.x;
		}
		// 若 荧幕长宽比例 < 1 , x = 荧幕长度 * ScreenPosition.x * 0.88 ;
		else if (((float)Screen.width / (float)Screen.height) < 1f)
		{
			TextPosition.x = Screen.width * ScreenPosition.x * 0.88f;
		}
		// 若 荧幕长宽比例 >= 1 , x = 荧幕长度 * ScreenPosition.x * 0.72 ;
		else
		{
			TextPosition.x = Screen.width * ScreenPosition.x * 0.72f;
		}
		// y = 荧幕宽度 * ScreenPosition.y ;
		TextPosition.y = Screen.height * ScreenPosition.y;

		/* 显示大小 */
		TextScale.x = Screen.width * ScreenScale.x;
		// Size is a plain fraction of the screen, so 0.5 by 0.1 on 1920x1080 gives 960x108.
		TextScale.y = Screen.height * ScreenScale.y;

		/* 样式 */
		// 若 荧幕长宽比例 < 0.88 , AreaStyle.fontSize = (int)(Screen.width / 7) (+ 0.5f 是为了四舍五入) ;
		if (((float)Screen.width / (float)Screen.height) < 0.88f)
		{
			// The +0.5 makes the int cast round to nearest. For example, 1080 wide in portrait
			// gives 1080/7 = 154.3, then 154.
			AreaStyle.fontSize = (int)(Screen.width / 7f + 0.5f);
		}
		// 若 荧幕长宽比例 < 1 , AreaStyle.fontSize = (int)(Screen.width / 12.444445) (+ 0.5f 是为了四舍五入) ;
		else if (((float)Screen.width / (float)Screen.height) < 1f)
		{
			AreaStyle.fontSize = (int)(Screen.width / 12.444445f + 0.5f);
		}
		// 若 荧幕长宽比例 >= 1 , AreaStyle.fontSize = (int)(Screen.height / 12.444445) (+ 0.5f 是为了四舍五入) ;
		else
		{
			// When width/height is 1 or more, height drives the font size. For example, 1920x1080
			// gives 1080/12.444445 = 86.8, then 87.
			AreaStyle.fontSize = (int)(Screen.height / 12.444445f + 0.5f);
		}

		// Colour, font and alignment are set only here. OnGUI reapplies just size and position.
		AreaStyle.normal.textColor = TextColor;
		AreaStyle.font = TextFont;
		AreaStyle.alignment = TextAnchor.MiddleCenter;
	}

	/// <summary>
	/// Layout is recomputed on every GUI pass, so a screen resize takes effect on the next frame.
	/// </summary>
	void OnGUI()
	{
		/* 计算位置，样式 */
		GUI.skin.settings.selectionColor = SelectionColor;

		/* 显示位置 */
		// 若 荧幕长宽比例 < 0.88 , x = 荧幕长度 * ScreenPosition.x ;
		if(((float)Screen.width / (float)Screen.height) < 0.88f)
		{
			TextPosition.x = Screen.width * ScreenPosition.x;
		}
		// 若 荧幕长宽比例 < 1 , x = 荧幕长度 * ScreenPosition.x * 0.88 ;
		else if(((float)Screen.width / (float)Screen.height) < 1f)
		{
			TextPosition.x = Screen.width * ScreenPosition.x * 0.88f;
		}
		// 若 荧幕长宽比例 >= 1 , x = 荧幕长度 * ScreenPosition.x * 0.72 ;
		else
		{
			TextPosition.x = Screen.width * ScreenPosition.x * 0.72f;
		}
		// y = 荧幕宽度 * ScreenPosition.y ;
		TextPosition.y = Screen.height * ScreenPosition.y;

		/* 显示大小 */
		TextScale.x = Screen.width * ScreenScale.x;
		TextScale.y = Screen.height * ScreenScale.y;

		/* 样式 */
		// 若 荧幕长宽比例 < 0.88 , AreaStyle.fontSize = (int)(Screen.width / 7) (+ 0.5f 是为了四舍五入) ;
		if(((float)Screen.width / (float)Screen.height) < 0.88f)
		{
			AreaStyle.fontSize = (int)(Screen.width / 7f + 0.5f);
		}
		// 若 荧幕长宽比例 < 1 , AreaStyle.fontSize = (int)(Screen.width / 12.444445) (+ 0.5f 是为了四舍五入) ;
		else if(((float)Screen.width / (float)Screen.height) < 1f)
		{
			AreaStyle.fontSize = (int)(Screen.width / 12.444445f + 0.5f);
		}
		// 若 荧幕长宽比例 >= 1 , AreaStyle.fontSize = (int)(Screen.height / 12.444445) (+ 0.5f 是为了四舍五入) ;
		else
		{
			AreaStyle.fontSize = (int)(Screen.height / 12.444445f + 0.5f);
		}



		/* 显示 */
		GUI.Label(new Rect(TextPosition.x, TextPosition.y, 
		TextScale.x, TextScale.y), DisplayText, AreaStyle);
	}
}
