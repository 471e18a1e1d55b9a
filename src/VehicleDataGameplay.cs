using UnityEngine;
using RacingGameKit;
using RacingGameKit.RGKCar;
using RacingGameKit.RGKCar.CarControllers;

/// <summary>
/// The player's car in a race: its engine and setup for the HUD, the scores the results screen
/// pays, and the control settings applied to its controller.
/// </summary>
public class VehicleDataGameplay : MonoBehaviour
{
	[HideInInspector]
	public RGKCar_Engine m_RGKCarEngine;
	[HideInInspector]
	public RGKCar_Setup m_RGKCarSetup;

	//scores
	public int airTime;
	public int safeDrive;
	public int flying;
	public int participation;

	/// <summary>
	/// Makes this car the race's player vehicle as soon as it wakes.
	/// </summary>
	void Awake()
	{
		m_RGKCarEngine = GetComponent<RGKCar_Engine>();
		m_RGKCarSetup = GetComponent<RGKCar_Setup>();
		SingeltonBase<GameData>.Instance.playerVehicle = gameObject;
		SingeltonBase<GameData>.Instance.raceManager = FindObjectOfType<Race_Manager>();
	}

	/// <summary>
	/// Applies the player's control settings: tilt, button or touch-wheel steering, auto throttle
	/// and sensitivity.
	/// </summary>
	public void SetControl()
	{
		RGKCar_C2_MobileRaceNGUI controller = GetComponent<RGKCar_C2_MobileRaceNGUI>();
		PlayerData playerData = SingeltonBase<GameData>.Instance.playerData;

		controller.AutoThrottle = playerData.isAutoAcceleration;
		controller.UseAccSteer = playerData.controlType == CustomTypes.ControlType.TILT;
		controller.UseTouchSteer = playerData.controlType == CustomTypes.ControlType.SWIPE;
		controller.UseButtonSteer = playerData.controlType == CustomTypes.ControlType.TOUCH;
		controller.SteeringSensitivity = playerData.sensitivity;
	}
}
