/*
 * Quits the application when a mouse click on this object is released.
 */
using UnityEngine;

public class QuitButton : MonoBehaviour {
	void OnMouseUp()
	{
		Application.Quit();
	}
}
