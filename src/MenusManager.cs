using UnityEngine;

/// <summary>
/// The game's screens; switches from one screen to another and opens and closes pop-ups over the
/// current one.
/// </summary>
public class MenusManager : SingeltonBase<MenusManager>
{
	public GameObject RankMenu;
	public GameObject VehicleSelectionMenu;
	public GameObject ModeSelecionLoadingMenu;
	public GameObject PauseMenu;
	public GameObject RaceOverMenu;
	public GameObject InfoMessageMenu;
	public GameObject ShopMenu;
	public GameObject DailyGift;
	public GameObject FacebookMenu;
	public GameObject TweetMenu;
	public GameObject RateUsMenu;
	public GameObject HudMenu;

	/// <summary>
	/// The tweet screen's message.
	/// </summary>
	public UILabel TweetMessageLabel;

	/// <summary>
	/// Hides from, then shows to.
	/// </summary>
	public void ShowMenu(GameObject from, GameObject to)
	{
		from.SetActive(false);
		to.SetActive(true);
	}

	/// <summary>
	/// Opens a pop-up over the current screen, which stays shown.
	/// </summary>
	public void ShowMenu(GameObject menu)
	{
		menu.SetActive(true);
	}

	public void HideMenu(GameObject menu)
	{
		menu.SetActive(false);
	}

	public void SetSocialMessage(string message)
	{
		TweetMessageLabel.text = message;
	}
}
