using UnityEngine;

/// <summary>
/// Centred, draggable about/help window. Closing it swaps the placeholder objects for the real ones
/// and flags the unlock-text buttons.
/// </summary>
public class 显示关于帮助信息 : MonoBehaviour
{
	/* 变量 */
	public bool 显示窗体 = true;											// default == true	// true == 显示关于帮助窗体 , false == 不显示关于帮助窗体

	public 关于帮助信息 窗体;
	public 关闭按钮 按钮;
	public 关闭按钮 实体;

	public GameObject 本窗体;
	public GameObject 密钥;
	public GameObject 上框;
	public GameObject 下框;

	public GameObject 密钥_;
	public GameObject 上框_;
	public GameObject 下框_;

	private Vector2 上次荧幕大小;
	private Vector2 本次荧幕大小;


	#region 构造

	[System.Serializable]
	public class 关于帮助信息 
	{
		public int ID;
		public Rect 窗体大小位置信息;
		public GUIStyle 窗体样式;

		[Multiline]
		public string GUI_Content;
	}

	[System.Serializable]
	public class 关闭按钮 
	{
		[Multiline]
		public Rect 大小位置信息;
		public Texture 图示;
		public GUIStyle 按钮样式;
	}

	#endregion



	#region 方法

	void Start()
	{
		// Holds the starting size so CheckResize only recentres after a real change.
		上次荧幕大小 = new Vector2(Screen.width, Screen.height);

		/* 窗体大小位置信息 */
		// 若 荧幕长度大于荧幕宽度 , width = height / 1.8 (四舍五入) , height = width * 252 / 210 (四舍五入) , x = (int)((Screen.width - width) / 2 + 0.5f) , y = (int)((Screen.height - height) / 2 + 0.5f) ;
		if( Screen.width > Screen.height )
		{
			// Example for landscape 1920x1080: width 600, height 720, font 49, then x 660, y 180.
			窗体.窗体大小位置信息.width = (int)(Screen.height / 1.8f + 0.5f);
			窗体.窗体大小位置信息.height = (int)(窗体.窗体大小位置信息.width * 252/210f + 0.5f);
			窗体.窗体样式.fontSize = (int)(Screen.height/22f+ 0.5f);
		}
		// 若 荧幕长度小于等于荧幕宽度 , width = width / 1.2 (四舍五入) , height = width * 252 / 210 (四舍五入) , x = (int)((Screen.width - width) / 2 + 0.5f) , y = (int)((Screen.height - height) / 2 + 0.5f) ;
		else
		{
			// Example for portrait 1080x1920: width 900, height 1080, font 72.
			窗体.窗体大小位置信息.width = (int)(Screen.width / 1.2f + 0.5f);
			窗体.窗体大小位置信息.height = (int)(窗体.窗体大小位置信息.width * 252/210f + 0.5f);
			窗体.窗体样式.fontSize = (int)(Screen.width/15f+ 0.5f);
		}
		窗体.窗体大小位置信息.x = (int)((Screen.width - 窗体.窗体大小位置信息.width) / 2f + 0.5f);
		窗体.窗体大小位置信息.y = (int)((Screen.height - 窗体.窗体大小位置信息.height) / 2f + 0.5f);

		// Polls every 0.3 s for a screen size change.
		InvokeRepeating("CheckResize", 0.3f, 0.3f);

	}

	private void CheckResize()
	{
		// 如果新窗口大小不同於舊窗口大小，更新窗口大小
		本次荧幕大小 = new Vector2(Screen.width, Screen.height);
		// Only x and y are reset here. Width and height are recomputed in OnGUI every pass, so a
		// dragged position survives until the screen size changes.
		if (本次荧幕大小 != 上次荧幕大小)
		{                                                                       

			上次荧幕大小 = 本次荧幕大小;
			/* 窗体大小位置信息 */
			// x = (int)((Screen.width - width) / 2 + 0.5f) , y = (int)((Screen.height - height) / 2 + 0.5f) ;
			窗体.窗体大小位置信息.x = (int)((Screen.width - 窗体.窗体大小位置信息.width) / 2f + 0.5f);
			窗体.窗体大小位置信息.y = (int)((Screen.height - 窗体.窗体大小位置信息.height) / 2f + 0.5f);
		}
	}

	void OnGUI()
	{
		/* 驱动窗体 */
		if (显示窗体)
		{
			// 设置控件名称
			GUI.SetNextControlName("关于帮助信息窗体");												// 在 GUI.Window 之前设置控制项名称

			/* 窗体大小位置信息 */
			// 若 荧幕长度大于荧幕宽度 , width = height / 1.8 (四舍五入) , height = width * 252 / 210 (四舍五入) ;
			if( Screen.width > Screen.height )
			{
				窗体.窗体大小位置信息.width = (int)(Screen.height / 1.8f + 0.5f);
				窗体.窗体大小位置信息.height = (int)(窗体.窗体大小位置信息.width * 252/210f + 0.5f);
				窗体.窗体样式.fontSize = (int)(Screen.height/22f+ 0.5f);
			}
			// 若 荧幕长度小于等于荧幕宽度 , width = width / 1.2 (四舍五入) , height = width * 252 / 210 (四舍五入) ;
			else
			{
				窗体.窗体大小位置信息.width = (int)(Screen.width / 1.2f + 0.5f);
				窗体.窗体大小位置信息.height = (int)(窗体.窗体大小位置信息.width * 252/210f + 0.5f);
				窗体.窗体样式.fontSize = (int)(Screen.width/15f+ 0.5f);
			}

			// 调用窗体
			窗体.窗体大小位置信息 = GUI.Window(窗体.ID, 窗体.窗体大小位置信息, DrawWindow, 窗体.GUI_Content, 窗体.窗体样式);

		}
	}

	// 窗体流程
	void DrawWindow(int windowID)
	{
		/* 实体 */
		// 读取按钮
		if(GUI.Button(实体.大小位置信息, 实体.图示, 实体.按钮样式))					
		{
			// Stops OnGUI from drawing the window from the next pass on.
			显示窗体 = false;								// 窗体_启动按钮为关闭，停用本 脚本
			
			// Each placeholder is destroyed and its real counterpart is activated in the same
			// step.
			Destroy(密钥_);
			密钥.SetActive(true);
			Destroy(上框_);
			上框.SetActive(true);
			Destroy(下框_);
			下框.SetActive(true);

			// The static flags are set before the window object is destroyed.
			UnlockTextButton.isWindowClosed = true;
			UnlockTextButtonAlt.isWindowClosed = true;

			Destroy(本窗体);
		}

		/* 按钮 */
		GUI.Button(按钮.大小位置信息, 按钮.图示, 按钮.按钮样式);							// 按钮大小位置信息

		/* 移动 */
		GUI.DragWindow(new Rect(0, 0, 10000, 60));



		/* 按钮 */
		/* 按钮.大小位置信息 */
		// width = 窗体.窗体大小位置信息.width / 8 , height = width , x = 窗体.窗体大小位置信息.width - width * 1.46 , y = height * 0.32
		按钮.大小位置信息.width = (int)(窗体.窗体大小位置信息.width / 8f + 0.5f);
		// Both buttons are laid out after they are drawn, so new sizes show on the next GUI pass.
		// For a 600-wide window, 按钮 is 75x75 at (490, 24).
		按钮.大小位置信息.height = 按钮.大小位置信息.width;
		按钮.大小位置信息.x = 窗体.窗体大小位置信息.width - (int)(按钮.大小位置信息.width * 1.46f + 0.5f);
		按钮.大小位置信息.y = (int)(按钮.大小位置信息.height * 0.32f + 0.5f);



		/* 实体 */
		/* 实体.大小位置信息 */
		// width = 窗体.窗体大小位置信息.width / 5 , height = width , x = 按钮.大小位置信息.x + (按钮.大小位置信息.width - width) / 2 , y = 按钮.大小位置信息.y + (按钮.大小位置信息.height - height) / 2 (四舍五入)
		实体.大小位置信息.width = (int)(窗体.窗体大小位置信息.width / 5f + 0.5f);
		// 实体 is centred on 按钮. For a 600-wide window it is 120x120 at (468, 2).
		实体.大小位置信息.height = 实体.大小位置信息.width;
		实体.大小位置信息.x = (int)(按钮.大小位置信息.x + (按钮.大小位置信息.width - 实体.大小位置信息.width) / 2f + 0.5f);
		实体.大小位置信息.y = (int)(按钮.大小位置信息.y + (按钮.大小位置信息.height - 实体.大小位置信息.height) / 2f + 0.5f);
	}

	#endregion

}
