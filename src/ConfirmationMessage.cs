/*
 * A yes/no dialog. ShowMessage records a caller object and a method name, then shows the text. Yes
 * sends that method name to the caller and hides the menu through MenusManager, while No or Escape
 * only deactivates the dialog.
 */
using UnityEngine;

public class ConfirmationMessage : MonoBehaviour {
    public UILabel descriptionLabel;
    public GameObject caller;
    private string callback;

    void OnEnable()
    {

    }
	// Update is called once per frame
	void Update () {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            OnNoPress();
        }
	}

    public void ShowMessage(GameObject _caller, string message, string callBackFuncionName)
    {
        callback = callBackFuncionName;
        caller = _caller;
        descriptionLabel.text = message;
        this.gameObject.SetActive(true);
    }

    public void OnYesPress()
    {
        // SendMessage calls the named method on the caller's components by name, so ShowMessage
        // must have run before this.
        caller.SendMessage(callback);
        SingeltonBase<MenusManager>.Instance.HideMenu(this.gameObject);
    }

    public void OnNoPress()
    {
        this.gameObject.SetActive(false);
    }
}
