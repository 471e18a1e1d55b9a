/*
 * Button handlers for the result screen. Each one plays the click sound, and continue and restart
 * also show an ad before leaving the screen.
 */
using UnityEngine;

public class RankMenuListener : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnContinuePress()
	{		
		SingeltonBase<RaceSoundsManager>.Instance.PlayButtonSound();
		SingeltonBase<AdsManager>.Instance.DisplayAd();
		// Passes this object and the name BackToMenu to LoadScene. BackToMenu below sets the
		// vehicle selection menu's comeFromGame flag and then shows that menu.
		SingeltonBase<SceneManager>.Instance.LoadScene(SingeltonBase<SceneManager>.Instance.MenuScene , gameObject  ,"BackToMenu");		
	}
	public void BackToMenu()
	{
		SingeltonBase<MenusManager>.Instance.VehicleSelectionMenu.GetComponent<VehicleSelectionMenuData>().comeFromGame = true;
		SingeltonBase<MenusManager>.Instance.ShowMenu(gameObject,SingeltonBase<MenusManager>.Instance.VehicleSelectionMenu);		
	}	

	public void OnRestartPress()
	{		
		SingeltonBase<RaceSoundsManager>.Instance.PlayButtonSound();
		SingeltonBase<AdsManager>.Instance.DisplayAd();
		SingeltonBase<MenusManager>.Instance.ShowMenu(gameObject,SingeltonBase<MenusManager>.Instance.ModeSelecionLoadingMenu);		
	}

	public void OnClickFBShare()
	{
		SingeltonBase<RaceSoundsManager>.Instance.PlayButtonSound();
		// Sharing is handed to the RankMenuData component on this same object, which must be
		// attached.
		GetComponent<RankMenuData>().PostOnFacebook();
	}
	
	public void OnClickTweet()
	{
		SingeltonBase<RaceSoundsManager>.Instance.PlayButtonSound();
		GetComponent<RankMenuData>().PostOnTwitter();
	}
}
