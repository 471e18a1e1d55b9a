// Stand-in for Racing Game Kit's TouchDrive touch item: one on-screen control, its value and
// whether it is pressed; the host sets them as a touch would.
namespace RacingGameKit.TouchDrive
{
	public class TouchItem
	{
		public float CurrentFloat;
		public bool IsPressed;
	}
}
