/*
 * Shows a text message as a menu through MenusManager; OnOkPress, or Escape checked each frame,
 * hides it again.
 */
using UnityEngine;

public class InfoMessage : MonoBehaviour {

	public UILabel messageLabel;

	void OnEnable()
	{

	}

	void Update () {
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			OnOkPress();
		}
	}
	
	public void ShowMessage(string msg)
	{
		messageLabel.text = msg;
		SingeltonBase<MenusManager>.Instance.ShowMenu(gameObject);
	}
	
	public void OnOkPress()
	{
		SingeltonBase<MenusManager>.Instance.HideMenu(gameObject);
	}
}
