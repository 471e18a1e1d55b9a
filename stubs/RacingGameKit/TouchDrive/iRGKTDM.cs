// Stand-in for Racing Game Kit's iRGKTDM: what a TouchDrive manager offers a car controller, its
// driving options and its touch items.
namespace RacingGameKit.TouchDrive
{
	public interface iRGKTDM
	{
		bool EnableDrivingOptions { get; }
		bool EnableAutoThrottle { get; }
		bool UseXAxis { get; }
		bool InvertAxis { get; }
		float SteeringSensitivity { get; }
		bool EnableAutoGear { get; }
		bool EnableTouchWheelSteer { get; }
		bool EnableTiltSteer { get; }

		/// <summary>
		/// 0 the steering wheel, 5 and 6 gear up and down, 7 camera, 8 back view, 9 recover.
		/// </summary>
		TouchItem[] TouchItems { get; }
	}
}
