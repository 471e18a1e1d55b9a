/*
 * Runs a two-step rating prompt. Step1 asks first, step2 shows stars that fill up to the chosen
 * one, and half a second later the store page opens, the prompt is marked done and the result
 * screen returns.
 */
using UnityEngine;

public class RateUsMenuData : MonoBehaviour
{

	public GameObject step1;
	public GameObject step2;	
	public UISprite[] stars;

	void OnEnable ()
	{
		step1.SetActive (true);
		step2.SetActive (false);
		emptyStars ();
	}

	void emptyStars ()
	{
		for (int i=0; i<stars.Length; i++) 
		{
			stars [i].spriteName = "empty-star";
		}
	}

	public void fillStars (int num)
	{
		// num must not exceed stars.Length. Stars above num stay empty because OnEnable cleared
		// them.
		for (int i=0; i<num; i++) 
		{
			stars [i].spriteName = "star";
		}
		// RateUs is called by name, so renaming it breaks this call. The delay lets the filled
		// stars show first.
		Invoke ("RateUs", 0.5f);
	}

	public void RateUs ()
	{
		if (Constants.isAmazonBuild)
		{
			Application.OpenURL ("amzn://apps/android?p=com.example.racingincity"); 					
		}
		else
		{
			Application.OpenURL ("market://details?id=com.example.racingincity");
		}

		SingeltonBase<GameData>.Instance.playerData.isRateUsDone = true;
		SingeltonBase<GameData>.Instance.Save ();
		SingeltonBase<MenusManager>.Instance.ShowMenu (gameObject, SingeltonBase<MenusManager>.Instance.RankMenu);					
	}

}
