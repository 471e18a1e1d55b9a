// Stand-ins for UnityEngine.Time, Screen, Random and QualitySettings.
namespace UnityEngine
{
	public static class Time
	{
		internal static double now;

		public static float time
		{
			get { return (float)now; }
		}

		public static float deltaTime { get; internal set; }

		/// <summary>0 freezes time, and with it every wait and invoke.</summary>
		public static float timeScale = 1f;
	}

	public static class Screen
	{
		/// <summary>
		/// The size is fixed at 1280 by 720 here; Unity reports the real screen or window size.
		/// </summary>
		public static int width = 1280;
		public static int height = 720;
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		public static int Range(int min, int max)
		{
			return max <= min ? min : random.Next(min, max);
		}

		public static float Range(float min, float max)
		{
			return min + (float)random.NextDouble() * (max - min);
		}
	}

	public enum QualityLevel
	{
		Fastest,
		Fast,
		Simple,
		Good,
		Beautiful,
		Fantastic
	}

	public static class QualitySettings
	{
		public static QualityLevel currentLevel = QualityLevel.Good;
	}
}
