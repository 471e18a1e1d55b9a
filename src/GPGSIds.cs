/// <summary>
/// Holds five constant string leaderboard identifiers, one per named track or zone; the class is
/// static with only constants, so it needs no setup.
/// </summary>
public static class GPGSIds
{
    public const string leaderboard_green_valley = "YOUR_LEADERBOARD_ID_GREEN_VALLEY";
    public const string leaderboard_dirt_track = "YOUR_LEADERBOARD_ID_DIRT_TRACK";
    public const string leaderboard_green_house = "YOUR_LEADERBOARD_ID_GREEN_HOUSE";
    public const string leaderboard_full_metal_zone = "YOUR_LEADERBOARD_ID_FULL_METAL_ZONE";
    public const string leaderboard_water_world = "YOUR_LEADERBOARD_ID_WATER_WORLD";
}
