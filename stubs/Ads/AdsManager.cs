// Stand-in for the game's ad service: no ad network here, so showing an ad only logs it.
using UnityEngine;

public class AdsManager : SingeltonBase<AdsManager>
{
	public void DisplayAd()
	{
		Debug.Log("Ad shown");
	}
}
