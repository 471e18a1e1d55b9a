// Stand-in for Racing Game Kit's TouchDrive manager: ten touch items and its driving options off,
// so the car controller keeps its own settings.
using UnityEngine;

namespace RacingGameKit.TouchDrive
{
	public class TouchDriveManager : MonoBehaviour, iRGKTDM
	{
		public bool EnableDrivingOptions { get; set; }
		public bool EnableAutoThrottle { get; set; }
		public bool UseXAxis { get; set; }
		public bool InvertAxis { get; set; }
		public float SteeringSensitivity { get; set; } = 1f;
		public bool EnableAutoGear { get; set; }
		public bool EnableTouchWheelSteer { get; set; }
		public bool EnableTiltSteer { get; set; }
		public TouchItem[] TouchItems { get; set; }

		void Awake()
		{
			TouchItems = new TouchItem[10];
			for (int i = 0; i < TouchItems.Length; i++)
			{
				TouchItems[i] = new TouchItem();
			}
		}
	}
}
