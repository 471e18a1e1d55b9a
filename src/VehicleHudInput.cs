using UnityEngine;
using RacingGameKit;
using RacingGameKit.RGKCar.CarControllers;

/// <summary>
/// The HUD's input for the player's car: the buttons raise these flags and the car's controller
/// reads them. Reset and camera change are one-shot requests, acted on and lowered here.
/// </summary>
public class VehicleHudInput : MonoBehaviour
{
	//held while the button is down
	public static bool isAccelPress;
	public static bool isBrakePress;
	public static bool isLeftSteer;
	public static bool isRightSteer;
	public static bool isNosPress;
	public static bool isNosPressDouble;
	public static bool isHandbrakePress;

	//requests
	public static bool isReset;
	public static bool isCameraChange;

	void Update()
	{
		if (isReset)
		{
			isReset = false;
			SingeltonBase<GameData>.Instance.playerVehicle.GetComponent<RGKCar_C2_ControllerControllerBase>().CheckIfRecoverable();
		}

		if (isCameraChange)
		{
			isCameraChange = false;
			FindObjectOfType<Race_Camera>().ChangeCamera();
		}
	}

	/// <summary>
	/// Lowers every held flag, so no button stays pressed after the layout changes.
	/// </summary>
	public void ResetInputValues()
	{
		isAccelPress = false;
		isBrakePress = false;
		isLeftSteer = false;
		isRightSteer = false;
		isNosPress = false;
		isNosPressDouble = false;
		isHandbrakePress = false;
	}
}
