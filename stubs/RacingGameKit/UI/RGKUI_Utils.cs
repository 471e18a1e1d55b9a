// Stand-in for Racing Game Kit's RGKUI_Utils: formats race times for the HUD.
namespace RacingGameKit.UI
{
	public static class RGKUI_Utils
	{
		/// <summary>
		/// m:ss, or m:ss.ff with the fraction cut to decimals digits: 83.456 gives 1:23 or 1:23.45.
		/// </summary>
		public static string FormatTime(float seconds, bool showFraction, int decimals)
		{
			// decimal keeps the float's shown digits, so 83.45 is not cut to 83.44.
			decimal value = (decimal)seconds;
			decimal whole = System.Math.Floor(value);
			int minutes = (int)(whole / 60);
			int secs = (int)(whole % 60);
			string text = minutes + ":" + secs.ToString("00");
			if (showFraction && decimals > 0)
			{
				decimal scale = 1;
				for (int i = 0; i < decimals; i++)
				{
					scale *= 10;
				}
				int fraction = (int)System.Math.Floor((value - whole) * scale);
				text += "." + fraction.ToString().PadLeft(decimals, '0');
			}
			return text;
		}
	}
}
