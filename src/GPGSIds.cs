/// <summary>
/// Compile-time string ids for Play Games achievements and leaderboards. There are ten
/// achievements, bronze, silver, gold, platinum and diamond tiers for each of the gyro and touch
/// input modes. There are eight leaderboards, one per input mode for each of the four difficulty
/// names easy, normal, hard and nightmare, which match the Difficulty enum. Because they are const,
/// each caller's build inlines the string, so changing a value needs a rebuild of its users.
/// </summary>
public static class GPGSIds
{
    public const string achievement_bronzegyro = "ACHIEVEMENT_ID_BRONZE_GYRO";
    public const string achievement_silvergyro = "ACHIEVEMENT_ID_SILVER_GYRO";
    public const string achievement_goldgyro = "ACHIEVEMENT_ID_GOLD_GYRO";
    public const string achievement_platinumgyro = "ACHIEVEMENT_ID_PLATINUM_GYRO";
    public const string achievement_diamondgyro = "ACHIEVEMENT_ID_DIAMOND_GYRO";
    public const string achievement_bronzetouch = "ACHIEVEMENT_ID_BRONZE_TOUCH";
    public const string achievement_silvertouch = "ACHIEVEMENT_ID_SILVER_TOUCH";
    public const string achievement_goldtouch = "ACHIEVEMENT_ID_GOLD_TOUCH";
    public const string achievement_platinumtouch = "ACHIEVEMENT_ID_PLATINUM_TOUCH";
    public const string achievement_diamondtouch = "ACHIEVEMENT_ID_DIAMOND_TOUCH";
    public const string leaderboard_gyroeasy = "LEADERBOARD_ID_GYRO_EASY";
    public const string leaderboard_gyronormal = "LEADERBOARD_ID_GYRO_NORMAL";
    public const string leaderboard_gyrohard = "LEADERBOARD_ID_GYRO_HARD";
    public const string leaderboard_gyronightmare = "LEADERBOARD_ID_GYRO_NIGHTMARE";
    public const string leaderboard_toucheasy = "LEADERBOARD_ID_TOUCH_EASY";
    public const string leaderboard_touchnormal = "LEADERBOARD_ID_TOUCH_NORMAL";
    public const string leaderboard_touchhard = "LEADERBOARD_ID_TOUCH_HARD";
    public const string leaderboard_touchnightmare = "LEADERBOARD_ID_TOUCH_NIGHTMARE";
}
