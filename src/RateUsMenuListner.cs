/*
 * Handles the rating prompt's buttons. Never and No set isRateUsDone, save and return to the
 * result screen, while Skip returns without touching the flag. Yes switches to the star step, and
 * each star button passes its count to RateUsMenuData.fillStars, which ends in RateUs.
 */
using UnityEngine;

public class RateUsMenuListner : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
	}

	public void NeverClicked ()
	{	

		SingeltonBase<GameData>.Instance.playerData.isRateUsDone = true;
		SingeltonBase<GameData>.Instance.Save ();
		SingeltonBase<RaceSoundsManager>.Instance.PlayButtonSound ();
		SingeltonBase<MenusManager>.Instance.ShowMenu (gameObject, SingeltonBase<MenusManager>.Instance.RankMenu);
	}

	public void SkipClicked ()
	{	

		// isRateUsDone is left as it was, unlike in NeverClicked and NoClicked.
		SingeltonBase<RaceSoundsManager>.Instance.PlayButtonSound ();
		SingeltonBase<MenusManager>.Instance.ShowMenu (gameObject, SingeltonBase<MenusManager>.Instance.RankMenu);
	}

	public void ReviewClicked ()
	{	

		SingeltonBase<RaceSoundsManager>.Instance.PlayButtonSound ();
		GetComponent<RateUsMenuData> ().RateUs ();
	}

	public void NoClicked ()
	{
		SingeltonBase<RaceSoundsManager>.Instance.PlayButtonSound ();
		SingeltonBase<GameData>.Instance.playerData.isRateUsDone = true;
		SingeltonBase<GameData>.Instance.Save ();
		SingeltonBase<MenusManager>.Instance.ShowMenu (gameObject, SingeltonBase<MenusManager>.Instance.RankMenu);
	}

	public void YesClicked ()
	{
		SingeltonBase<RaceSoundsManager>.Instance.PlayButtonSound ();
		// Only swaps the visible step; the star sprites were already emptied by
		// RateUsMenuData.OnEnable.
		GetComponent<RateUsMenuData> ().step1.SetActive (false);	
		GetComponent<RateUsMenuData> ().step2.SetActive (true);	
	}

	public void onClickStar1 ()
	{
		GetComponent<RateUsMenuData> ().fillStars (1);
	}

	public void onClickStar2 ()
	{
		GetComponent<RateUsMenuData> ().fillStars (2);
	}

	public void onClickStar3 ()
	{
		GetComponent<RateUsMenuData> ().fillStars (3);
	}

	public void onClickStar4 ()
	{
		GetComponent<RateUsMenuData> ().fillStars (4);
	}

	public void onClickStar5 ()
	{
		GetComponent<RateUsMenuData> ().fillStars (5);
	}
}
