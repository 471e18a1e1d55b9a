// Stand-in for Racing Game Kit's RGKCar_C2_ControllerControllerBase: the base of the car
// controllers; finds the car's parts and the race, and hands the input to the engine.
using UnityEngine;

namespace RacingGameKit.RGKCar.CarControllers
{
	public class RGKCar_C2_ControllerControllerBase : MonoBehaviour
	{
		[HideInInspector]
		public Race_Manager RaceManager;
		[HideInInspector]
		public Racer_Register RacerRegister;
		[HideInInspector]
		public RGKCar_Setup CarSetup;
		[HideInInspector]
		public RGKCar_Engine CarEngine;
		[HideInInspector]
		public Race_Camera RaceCamera;

		public float handbrake;
		public float steer;
		public float throttle;
		public bool smoothThrottle;
		public bool smoothSteering;
		public bool ThrottlePressed;
		public bool BrakePressed;
		public float steerInput;

		public virtual void Start()
		{
			CarEngine = GetComponent<RGKCar_Engine>();
			CarSetup = GetComponent<RGKCar_Setup>();
			RacerRegister = GetComponent<Racer_Register>();
			RaceManager = FindObjectOfType<Race_Manager>();
			RaceCamera = FindObjectOfType<Race_Camera>();
		}

		/// <summary>
		/// Hands this frame's throttle, brake, steer and (when held) handbrake to the engine.
		/// </summary>
		public virtual void Update()
		{
			CarEngine.Throttle = ThrottlePressed ? 1f : 0f;
			CarEngine.Brake = BrakePressed ? 1f : 0f;
			CarEngine.Steer = steerInput;
			if (handbrake > 0f)
			{
				CarEngine.handbrake = handbrake;
			}
		}

		/// <summary>
		/// Puts the car back on the track: upright, facing its heading, stopped.
		/// </summary>
		public void CheckIfRecoverable()
		{
			transform.rotation = Quaternion.Euler(0f, transform.eulerAngles.y, 0f);
			CarEngine.SpeedAsKM = 0f;
		}
	}
}
