using UnityEngine;

/// <summary>
/// The loading screen: loads the selected level's track, then shows the race HUD.
/// </summary>
public class LoadingMenuData : MonoBehaviour
{
	/// <summary>
	/// The load waits a moment so the loading screen is drawn first.
	/// </summary>
	void OnEnable()
	{
		Invoke("LoadTrack", 0.1f);
	}

	void LoadTrack()
	{
		// TrackLoaded is the callback the scene loader sends to this object once the track loads.
		SingeltonBase<SceneManager>.Instance.LoadScene(SingeltonBase<ModeSelectionLoadingData.ModesSelectedData>.Instance.TrackName, gameObject, "TrackLoaded");
	}

	void TrackLoaded()
	{
		SingeltonBase<MenusManager>.Instance.ShowMenu(gameObject, SingeltonBase<MenusManager>.Instance.HudMenu);
	}
}
