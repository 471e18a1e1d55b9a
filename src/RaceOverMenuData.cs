using UnityEngine;

/// <summary>
/// The race-over screen: shown briefly, then the rating prompt until the player has dealt with it,
/// else the results.
/// </summary>
public class RaceOverMenuData : MonoBehaviour
{
	void OnEnable()
	{
		Invoke("ShowNextMenu", 1.5f);
	}

	void ShowNextMenu()
	{
		if (SingeltonBase<GameData>.Instance.playerData.isRateUsDone)
		{
			SingeltonBase<MenusManager>.Instance.ShowMenu(gameObject, SingeltonBase<MenusManager>.Instance.RankMenu);
		}
		else
		{
			SingeltonBase<MenusManager>.Instance.ShowMenu(gameObject, SingeltonBase<MenusManager>.Instance.RateUsMenu);
		}
	}
}
