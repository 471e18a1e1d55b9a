// Stand-in for Racing Game Kit's RGKCar_Engine: the car's engine and gearbox. The physics is not
// rebuilt: it keeps the inputs the controller hands it, and the host sets the speed.
using UnityEngine;

namespace RacingGameKit.RGKCar
{
	public class RGKCar_Engine : MonoBehaviour
	{
		public float SpeedAsKM;

		/// <summary>
		/// 0 is reverse, 1 the first forward gear.
		/// </summary>
		public int CurrentGear = 1;
		public int Gear = 1;
		public bool UseNitro;
		public bool UseNitroDouble;

		//inputs, 0 to 1 (Steer -1 to 1)
		public float Throttle;
		public float Brake;
		public float Steer;
		public float handbrake;

		public void ShiftUp()
		{
			CurrentGear++;
		}

		public void ShiftDown()
		{
			if (CurrentGear > 0)
			{
				CurrentGear--;
			}
		}
	}
}
