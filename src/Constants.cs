/// <summary>
/// Build-wide switches.
/// </summary>
public static class Constants
{
	/// <summary>
	/// Picks the store the rating prompt opens: Amazon's when true, Google Play's otherwise.
	/// </summary>
	public static bool isAmazonBuild = false;
}
