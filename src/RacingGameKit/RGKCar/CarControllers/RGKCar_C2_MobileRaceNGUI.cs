/*
 * Turns touch-screen controls and device tilt into the shared car controller's throttle, brake,
 * steer and handbrake fields each frame, then hands off to the base update. Start finds a manager
 * object by name, trying the Pro name before the free one, and caches its iRGKTDM component.
 * Update does nothing until both RaceManager and that component exist. The race state then decides
 * whether the car is held still before the start, driven freely, or forced to stop after
 * finishing. Pedal flags, steering and the button slots in the manager's TouchItems are read after
 * that state is settled.
 */
using System;
using RacingGameKit;
using RacingGameKit.RGKCar;
using RacingGameKit.RGKCar.CarControllers;
using RacingGameKit.TouchDrive;
using UnityEngine;
namespace RacingGameKit.RGKCar.CarControllers
{
	/// <summary>
	/// Racing Game Kit - Controller 2 - Mobile Device - NGUI
	/// 
	/// Third person car controller for mobile devices. Reads steering, throttle, brake,
	/// nitro, handbrake, gear and camera input from the TouchDrive manager found in the scene.
	/// </summary>
	[AddComponentMenu("Racing Game Kit/Vehicle Controllers/RGKCar C2 - Mobile Race NGUI")]
	[RequireComponent(typeof(RGKCar_Engine))]
	public class RGKCar_C2_MobileRaceNGUI : RGKCar_C2_ControllerControllerBase
	{
		public GameObject RGKMobileControls;
		/// <summary>
		/// True whenever an object was present before the free-manager lookup, including one
		/// assigned in the Inspector; it only chooses which error Start logs.
		/// </summary>
		private bool m_IsProTouchDrive = false;
		/// <summary>
		/// Latches on the first racing frame so the forced gear and handbrake release happen once,
		/// leaving later shifts to the player.
		/// </summary>
		private bool m_IsFirstGearShifted = false;
		private bool AutoGear = true;
		
		public iRGKTDM touchDriveManager;
		
		public bool SmoothThrottle = true;
		public bool SmoothSteering = false;
		public bool AutoThrottle = false;
		public bool InvertAxis = false;
		public bool UseXAxis = false;
		public bool UseAccSteer = false;
		public bool UseTouchSteer = true;
		public bool UseButtonSteer = false;
		public bool UseCurve = false;
		public AnimationCurve SteeringCurve;
		public float AccSteerTreshhold = 0.025f;	// Minimum accelerometer tilt needed to steer.
		/// <summary>
		/// Multiplies tilt before it is halved on the non-curve tilt path only; touch, button and
		/// curve steering ignore it.
		/// </summary>
		public float SteeringSensitivity = 1.0f;
		
		public override void Start()
		{
			Debug.LogError("mobile reace ngui");
			
			// The Pro manager name is tried first, so it wins when both objects exist.
			if (RGKMobileControls == null)
			{
				RGKMobileControls  = GameObject.Find("_TouchDriveProManager");
			}
			
			if (RGKMobileControls == null)
			{
				RGKMobileControls  = GameObject.Find("_TouchDriveFreeManager");
			}
			else
			{
				m_IsProTouchDrive = true;
			}
			
			if (RGKMobileControls == null)
			{
				Debug.LogWarning("TOUCHDRIVE WARNING : TouchDrive Manager Not Found!");
			}
			else
			{
				// Yields null when no component on the object implements iRGKTDM, which leaves
				// Update returning early every frame.
				touchDriveManager = RGKMobileControls.GetComponent(typeof(iRGKTDM)) as iRGKTDM;
			}
			
			if (touchDriveManager == null && m_IsProTouchDrive)
			{
				Debug.LogError("TOUCHDRIVE ERROR : TouchDrive Pro Manager found but it doesn't implement iRGKTDM interface. Please check documentation.");
			}
			
			
			// Runs after the lookup so the manager is resolved before base setup.
			base.Start();
			Input.multiTouchEnabled = true; // ngui mobile race dif
			
		}
		
		public override void Update()
		{
			if (RaceManager == null)
			{
				return;
			}
			
			if (touchDriveManager == null)
			{
				return;
			}
			
			// While the manager enables driving options, its values overwrite these fields every
			// frame, so Inspector edits to them have no effect.
			if (touchDriveManager.EnableDrivingOptions)
			{
				AutoThrottle = touchDriveManager.EnableAutoThrottle;
				UseXAxis = touchDriveManager.UseXAxis;
				InvertAxis = touchDriveManager.InvertAxis;
				SteeringSensitivity = touchDriveManager.SteeringSensitivity;
				
				AutoGear = touchDriveManager.EnableAutoGear;
				UseTouchSteer = touchDriveManager.EnableTouchWheelSteer;
				UseAccSteer = touchDriveManager.EnableTiltSteer;
			}
			
			bool isBoosting = true;
			
			smoothThrottle = SmoothThrottle;
			smoothSteering = SmoothSteering;
			
			if (RaceManager.IsRaceStarted && !RacerRegister.IsRacerFinished)
			{ // Race was started
				
				CarSetup.EngineData.Automatic = AutoGear;
				
				// The pre-start branch holds CurrentGear at 1; the first racing frame moves it to
				// 2 and releases the handbrake.
				if (!m_IsFirstGearShifted)
				{
					handbrake = 0f;
					CarEngine.CurrentGear = 2;
					m_IsFirstGearShifted = true;
				}
				isBoosting = true;
			}
			else if (RacerRegister.IsRacerFinished)
			{ // Force to brake race when you are finished.
				isBoosting = false;
				steer = 0.0f;
				throttle = 0.0f;
				handbrake = 1.0f;
				
				CarSetup.EngineData.Automatic = AutoGear;
				CarEngine.Gear = 1;
				CarEngine.UseNitro = false;
			}
			else
			{  // Race not started yet, hold the car
				steer = 0.0f;
				CarSetup.EngineData.Automatic = false;
				CarEngine.CurrentGear = 1;
				handbrake = 1.0f;
				isBoosting = false;
				CarEngine.UseNitro = false;
			}
			
			
			
			#region Arrows
			// Accelerate and brake buttons swap roles when CurrentGear is 0; a negative gear
			// matches neither branch, so the flags keep last frame's values.
			if (!AutoThrottle)
			{	// AutoThrottle is not enabled, so user hits to brake
				
				if (CarEngine.CurrentGear > 0)
				{ // My gear is forwards
					if (VehicleHudInput.isAccelPress)
					{
						ThrottlePressed = true;
						BrakePressed  = false;
					}
					else
					{
						ThrottlePressed = false;
					}
					
					// Checked after the accelerate button, so with both held in a forward gear the
					// brake wins.
					if (VehicleHudInput.isBrakePress)
					{
						BrakePressed  = true;
						ThrottlePressed = false;
					}
					else
					{
						BrakePressed = false;
					}
				}
				else if (CarEngine.CurrentGear == 0)
				{ // My gear is backwards
					// In gear 0 the accelerate button brakes and the brake button drives; with
					// both held, ThrottlePressed ends true.
					if (VehicleHudInput.isAccelPress)
					{
						BrakePressed  = true;
						ThrottlePressed = false;
					}
					else
					{
						BrakePressed = false;
					}
					
					if (VehicleHudInput.isBrakePress)
					{
						ThrottlePressed = true;
						BrakePressed  = false;
					}
					else
					{
						ThrottlePressed = false;
					}
				}
			}
			else
			{	// AutoThrottle enabled, so reverse is other way around
				// With auto throttle, simply not pressing brake drives; any gear of 0 or below
				// takes the else branch.
				if (CarEngine.CurrentGear > 0)
				{ // My gear is forwards
					if (!VehicleHudInput.isBrakePress)
					{
						ThrottlePressed = true;
						BrakePressed  = false;
					}
					else
					{
						ThrottlePressed = false;
						BrakePressed = true;
					}
				}
				else
				{ // My gear is backwards
					if (!VehicleHudInput.isBrakePress)
					{
						ThrottlePressed = false;
						BrakePressed = true;
					}
					else
					{
						ThrottlePressed = true;
						BrakePressed  = false;
					}
				}
			}
			#endregion
			
			#region Steer
			// Touch wheel beats tilt, and tilt beats buttons; slot 0's value is used as given,
			// without clamping here.
			if (touchDriveManager.TouchItems[0] != null && UseTouchSteer)
			{ // Touch steering enabled
				Debug.LogError("mobile reace ngui");
				steerInput = touchDriveManager.TouchItems[0].CurrentFloat;
			}
			else if (UseAccSteer)
			{ // Accelerometer steering enabled
				Debug.LogError("mobile reace ngui");
				if (!UseCurve)
				{
					if (UseXAxis)
					{
						// Tilt below the threshold gives zero steer, e.g. 0.02 against 0.025.
						if (Math.Abs(Input.acceleration.x) >= AccSteerTreshhold)
						{
							
							if(!InvertAxis)
							{
							    // Example: x = 0.8 with sensitivity 1 gives 0.4; with sensitivity
							    // 3 it gives 1.2, clamped to 1.
							    steerInput = Mathf.Clamp(Input.acceleration.x * SteeringSensitivity / 2, -1.0f, 1.0f);
							}
							else
							{
								steerInput = Mathf.Clamp(-Input.acceleration.x * SteeringSensitivity / 2, -1.0f, 1.0f);
							}
						}
						else
						{
							steerInput = 0.0f;
						}
					}
					else
					{
						if (Math.Abs(Input.acceleration.y) >= AccSteerTreshhold)
						{
							if(!InvertAxis)
							{
								steerInput = Mathf.Clamp(Input.acceleration.y * SteeringSensitivity / 2, -1.0f, 1.0f);
							}
							else
							{
							    steerInput = Mathf.Clamp(-Input.acceleration.y * SteeringSensitivity / 2, -1.0f, 1.0f);
							}
						}
						else
						{
							steerInput = 0.0f;
						}
					}
				}
				else
				{
					if (UseXAxis)
					{
						if(!InvertAxis)
						{
							// Evaluates the curve on the absolute tilt and restores the sign
							// afterwards, so the curve only needs values from 0 to 1. The other
							// curve branches pass the signed tilt. No threshold applies on curve
							// paths.
							if(Input.acceleration.x < 0)
							{
							    steerInput = - Mathf.Clamp(SteeringCurve.Evaluate(Math.Abs(Input.acceleration.x)), -1.0f, 1.0f);
							}
							else
							{
								steerInput = Mathf.Clamp(SteeringCurve.Evaluate(Math.Abs(Input.acceleration.x)), -1.0f, 1.0f);
							}
						}
						else
						{
							steerInput = Mathf.Clamp(- SteeringCurve.Evaluate(Input.acceleration.x), -1.0f, 1.0f);
						}
					}
					else
					{
						if(!InvertAxis)
						{
						    steerInput = Mathf.Clamp(SteeringCurve.Evaluate(Input.acceleration.y), -1.0f, 1.0f);
						}
						else
						{
						steerInput = Mathf.Clamp(- SteeringCurve.Evaluate(Input.acceleration.y), -1.0f, 1.0f);
						}
					}
				}
			}
			else
			{ // Arrows/Buttons steering enabled
				Debug.LogError("mobile reace ngui");
				 // Left is checked first, so it wins when both steer buttons are held.
				 if (VehicleHudInput.isLeftSteer)
				 {
					 steerInput = -1.0f;
				 }
				 else if (VehicleHudInput.isRightSteer)
				 {
					 steerInput =  1.0f;
				 }
				 else
				 {
					 steerInput = 0.0f;
				}
			}
			#endregion
			
			// Shift, recovery, nitro and handbrake buttons are read only while isBoosting, which
			// is false before the start and after finishing.
			if (isBoosting)
			{
				if (touchDriveManager.TouchItems[5] != null)
				{
					if (touchDriveManager.TouchItems[5].IsPressed)
					{
						// Runs on every frame the button reads pressed, since IsPressed is not
						// cleared here as it is for the camera button.
						CarEngine.ShiftUp();
					}
				}
				
				if (touchDriveManager.TouchItems[6] != null)
				{
					if (touchDriveManager.TouchItems[6].IsPressed)
					{
						CarEngine.ShiftDown();
					}
				}
				
				if (touchDriveManager.TouchItems[9] != null)
				{
					if (touchDriveManager.TouchItems[9].IsPressed)
					{
						CheckIfRecoverable();
					}
				}
				
				if (VehicleHudInput.isNosPress)
				{
					CarEngine.UseNitro = true;
				}
				else
				{
					CarEngine.UseNitro = false;
				}
				
				if (VehicleHudInput.isNosPressDouble)
				{
					CarEngine.UseNitroDouble = true;
				}
				else
				{
					CarEngine.UseNitroDouble = false;
				}
				
				if (VehicleHudInput.isHandbrakePress)
				{
					// Writes the engine's handbrake, not the controller's handbrake field set in
					// the race-state branches.
					CarEngine.handbrake = 1.0f;
				}
				else
				{
					CarEngine.handbrake = 0.0f;
				}
			}
			
			if (RaceCamera != null)
			{
				
				
				if (touchDriveManager.TouchItems[7] != null)
				{
					if (touchDriveManager.TouchItems[7].IsPressed)
					{
						RaceCamera.ChangeCamera();
						// Clearing the flag gives one camera change per press; otherwise the
						// camera would cycle every frame while pressed.
						touchDriveManager.TouchItems[7].IsPressed = false;
					}
				}
				
				if (touchDriveManager.TouchItems[8] != null)
				{
					if (touchDriveManager.TouchItems[8].IsPressed)
					{
						// Requested again on every frame the button stays pressed.
						RaceCamera.ShowBackView();
					}
				}
			}
			
			
			
			// Called last so the base update sees this frame's pedal flags, steer input and
			// smoothing settings.
			base.Update();
		}

	}
}
