using UnityEngine;
using ModeSelectionLoadingData;

/// <summary>
/// Routes HUD buttons and the Escape key to HudMenuData and the vehicle input flags.
/// </summary>
public class HudMenuListener : MonoBehaviour 
{
	//componet
	HudMenuData _hudMenuData;
	
	/// <summary>
	/// geting Components
	/// </summary>
	void Start () 
	{
		_hudMenuData = GetComponent<HudMenuData>();
	}
	
	//update to check the user input
	void Update () 
	{
		// Escape, the back key on Android, pauses the race.
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			OnPausePress();
		}
	}
	
	/// <summary>
	/// Hud Buttons Functionality on screen
	/// </summary>
	public void OnControlChangePress()
	{
		SingeltonBase<RaceSoundsManager>.Instance.PlayButtonSound();
		_hudMenuData.ChangeControleType();
		// Clears held input so a control from the old layout does not stay pressed.
		GetComponent<VehicleHudInput>().ResetInputValues();
	}
	
	//reset action
	public void OnResetPress()
	{
		SingeltonBase<RaceSoundsManager>.Instance.PlayButtonSound();
		// The vehicle input reads this static flag to reset the car.
		VehicleHudInput.isReset = true;
	}
	

	//change camera
	public void OnCameraPress()
	{
		SingeltonBase<RaceSoundsManager>.Instance.PlayButtonSound();
		VehicleHudInput.isCameraChange = true;
	}
		
	//pause the race
	public void OnPausePress()
	{
		SingeltonBase<RaceSoundsManager>.Instance.PlayButtonSound();
		_hudMenuData.PauseRace();
	}
	
}
