/// <summary>
/// Holds the platform identifiers of leaderboards and achievements as string constants, so callers
/// such as SharkLeaderBoard name a constant instead of repeating a literal. The four constants
/// prefixed leaderboard_ name leaderboards and the other twenty-five name achievements. Because
/// they are const, each value is compiled into the code that uses it, so an edited value reaches
/// another assembly only when that assembly is rebuilt.
/// </summary>
public static class GPGSIds {
    /// <summary>
    /// Each value is the key passed to the platform's report calls, so it must match the identifier
    /// registered there character for character.
    /// </summary>
    public const string leaderboard_completed_7s_levels = "LEADERBOARD_COMPLETED_7S_LEVELS_ID";
    public const string achievement_unlock_5th_level = "ACHIEVEMENT_UNLOCK_5TH_LEVEL_ID";
    public const string achievement_earn_1000_points = "ACHIEVEMENT_EARN_1000_POINTS_ID";
    public const string achievement_all_levels_with_3_stars = "ACHIEVEMENT_ALL_LEVELS_WITH_3_STARS_ID";
    public const string achievement_earn_100_stars = "ACHIEVEMENT_EARN_100_STARS_ID";
    public const string achievement_unlock_6th_level = "ACHIEVEMENT_UNLOCK_6TH_LEVEL_ID";
    public const string achievement_finish_level_42 = "ACHIEVEMENT_FINISH_LEVEL_42_ID";
    public const string achievement_earn_30_stars = "ACHIEVEMENT_EARN_30_STARS_ID";
    public const string achievement_finish_level_84 = "ACHIEVEMENT_FINISH_LEVEL_84_ID";
    public const string achievement_unlock_4th_level = "ACHIEVEMENT_UNLOCK_4TH_LEVEL_ID";
    public const string achievement_unlock_3rd_level = "ACHIEVEMENT_UNLOCK_3RD_LEVEL_ID";
    public const string achievement_standard_mode_50_times = "ACHIEVEMENT_STANDARD_MODE_50_TIMES_ID";
    public const string achievement_earn_5000_points = "ACHIEVEMENT_EARN_5000_POINTS_ID";
    /// <summary>
    /// Three standard-mode achievement names are spelled standrad while the 50-times one is spelled
    /// standard, so references must use each name exactly as declared; the string values all read
    /// STANDARD.
    /// </summary>
    public const string achievement_standrad_mode_100_times = "ACHIEVEMENT_STANDARD_MODE_100_TIMES_ID";
    public const string leaderboard_standard_mode_played = "LEADERBOARD_STANDARD_MODE_PLAYED_ID";
    public const string achievement_standrad_mode_1000_times = "ACHIEVEMENT_STANDARD_MODE_1000_TIMES_ID";
    public const string achievement_earn_10000_points = "ACHIEVEMENT_EARN_10000_POINTS_ID";
    public const string achievement_earn_500_points = "ACHIEVEMENT_EARN_500_POINTS_ID";
    public const string achievement_earn_2500_points = "ACHIEVEMENT_EARN_2500_POINTS_ID";
    public const string achievement_earn_300_stars = "ACHIEVEMENT_EARN_300_STARS_ID";
    public const string achievement_earn_50_stars = "ACHIEVEMENT_EARN_50_STARS_ID";
    public const string achievement_unlock_7th_level = "ACHIEVEMENT_UNLOCK_7TH_LEVEL_ID";
    public const string achievement_standrad_mode_500_times = "ACHIEVEMENT_STANDARD_MODE_500_TIMES_ID";
    public const string leaderboard_collected_star = "LEADERBOARD_COLLECTED_STAR_ID";
    public const string leaderboard_collected_7s_points = "LEADERBOARD_COLLECTED_7S_POINTS_ID";
    public const string achievement_achieve_sevens_cup = "ACHIEVEMENT_ACHIEVE_SEVENS_CUP_ID";
    public const string achievement_set_with_3_levels = "ACHIEVEMENT_SET_WITH_3_LEVELS_ID";
    public const string achievement_unlock_2nd_level = "ACHIEVEMENT_UNLOCK_2ND_LEVEL_ID";
    public const string achievement_finish_level_126 = "ACHIEVEMENT_FINISH_LEVEL_126_ID";
}
