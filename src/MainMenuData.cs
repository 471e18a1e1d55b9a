/*
 * Keeps the main menu's cash and gem labels and the daily gift indicator in step with GameData
 * every frame. Two seconds after the menu is enabled, it opens the daily gift menu if a reward is
 * available.
 */
using UnityEngine;

public class MainMenuData : MonoBehaviour
{
    public UILabel LblCash;
    public UILabel LblDiamonds;
	public GameObject DailyGiftButtonSprite;

	private void Start()
    {
		
		RaceSoundsManager.Instance.StartMenuBGMusic();   	
    }

	private void OnEnable()
	{
		SetData ();
		// Invoke looks the method up by name, so renaming CheckDailyGift silently stops the check.
		Invoke ("CheckDailyGift", 2.0f);
	}
	private void Update()
	{
		SetData();
		DailyGiftButtonSprite.SetActive (MenusManager.Instance.DailyGift.GetComponent<DailyRewardMenuData>().isRewardAvailable());
	}

    public void SetData()
    {
        LblCash.text = GameData.Instance.playerData.totalCash.ToString();
        LblDiamonds.text = GameData.Instance.playerData.totalGems.ToString();
    }

	void CheckDailyGift()
	{
		if (MenusManager.Instance.DailyGift.GetComponent<DailyRewardMenuData> ().isRewardAvailable ()==true) {
			MenusManager.Instance.ShowMenu(MenusManager.Instance.DailyGift);

		}
	}
}
