/// <summary>
/// Compile-time string identifiers for 56 achievements and one leaderboard, declared in no
/// particular order. Each value is the member name without its achievement_ or leaderboard_ prefix,
/// upper-cased, behind ACHIEVEMENT_ID_ or LEADERBOARD_ID_; for example,
/// achievement_wind_destroyer_i holds "ACHIEVEMENT_ID_WIND_DESTROYER_I". Tiered names combine a
/// strength word (breeze, wind, gale, storm, hurricane) with a kind (destroyer, cascader, runner,
/// highscorer) and a roman-numeral level. Because these are const, C# copies their values into
/// every caller at compile time, so a changed value reaches a caller only once that caller is
/// rebuilt.
/// </summary>
public static class GPGSIds
{
    public const string achievement_wind_destroyer_i = "ACHIEVEMENT_ID_WIND_DESTROYER_I";
    public const string achievement_ride_the_lightning = "ACHIEVEMENT_ID_RIDE_THE_LIGHTNING";
    public const string achievement_gale_destroyer_ii = "ACHIEVEMENT_ID_GALE_DESTROYER_II";
    public const string achievement_breeze_cascader_ii = "ACHIEVEMENT_ID_BREEZE_CASCADER_II";
    public const string achievement_gone_with_the_wind = "ACHIEVEMENT_ID_GONE_WITH_THE_WIND";
    public const string achievement_rocked_it_like_a_hurricane = "ACHIEVEMENT_ID_ROCKED_IT_LIKE_A_HURRICANE";
    public const string achievement_hurricane_cascader_ii = "ACHIEVEMENT_ID_HURRICANE_CASCADER_II";
    public const string achievement_breeze_cascader_i = "ACHIEVEMENT_ID_BREEZE_CASCADER_I";
    public const string achievement_gonna_ride_the_whirlwind = "ACHIEVEMENT_ID_GONNA_RIDE_THE_WHIRLWIND";
    public const string achievement_summer_breeze = "ACHIEVEMENT_ID_SUMMER_BREEZE";
    public const string achievement_storm_destroyer_ii = "ACHIEVEMENT_ID_STORM_DESTROYER_II";
    public const string achievement_hurricane_highscorer_iii = "ACHIEVEMENT_ID_HURRICANE_HIGHSCORER_III";
    public const string achievement_wind_runner_i = "ACHIEVEMENT_ID_WIND_RUNNER_I";
    public const string achievement_hurricane_highscorer_ii = "ACHIEVEMENT_ID_HURRICANE_HIGHSCORER_II";
    public const string achievement_storm_destroyer_i = "ACHIEVEMENT_ID_STORM_DESTROYER_I";
    public const string achievement_rider_on_the_storm = "ACHIEVEMENT_ID_RIDER_ON_THE_STORM";
    public const string achievement_gale_cascader_ii = "ACHIEVEMENT_ID_GALE_CASCADER_II";
    public const string achievement_storm_runner_ii = "ACHIEVEMENT_ID_STORM_RUNNER_II";
    public const string achievement_eyes_of_the_hurricane_ii = "ACHIEVEMENT_ID_EYES_OF_THE_HURRICANE_II";
    public const string achievement_wind_highscorer_i = "ACHIEVEMENT_ID_WIND_HIGHSCORER_I";
    public const string achievement_breeze_highscorer_i = "ACHIEVEMENT_ID_BREEZE_HIGHSCORER_I";
    public const string achievement_hurricane_highscorer_i = "ACHIEVEMENT_ID_HURRICANE_HIGHSCORER_I";
    public const string achievement_wind_of_change = "ACHIEVEMENT_ID_WIND_OF_CHANGE";
    public const string achievement_newer_season = "ACHIEVEMENT_ID_NEWER_SEASON";
    public const string achievement_storm_runner_i = "ACHIEVEMENT_ID_STORM_RUNNER_I";
    public const string leaderboard_laderboard = "LEADERBOARD_ID_LADERBOARD";
    public const string achievement_hurricane_destroyer_ii = "ACHIEVEMENT_ID_HURRICANE_DESTROYER_II";
    public const string achievement_storm_highscorer_i = "ACHIEVEMENT_ID_STORM_HIGHSCORER_I";
    public const string achievement_gale_cascader_i = "ACHIEVEMENT_ID_GALE_CASCADER_I";
    public const string achievement_breeze_destroyer_i = "ACHIEVEMENT_ID_BREEZE_DESTROYER_I";
    public const string achievement_gale_runner_i = "ACHIEVEMENT_ID_GALE_RUNNER_I";
    public const string achievement_breeze_highscorer_ii = "ACHIEVEMENT_ID_BREEZE_HIGHSCORER_II";
    public const string achievement_wind_runner_ii = "ACHIEVEMENT_ID_WIND_RUNNER_II";
    public const string achievement_gale_destroyer_i = "ACHIEVEMENT_ID_GALE_DESTROYER_I";
    public const string achievement_new_season = "ACHIEVEMENT_ID_NEW_SEASON";
    public const string achievement_hurricane_cascader_i = "ACHIEVEMENT_ID_HURRICANE_CASCADER_I";
    public const string achievement_hurricane_highscorer_iv = "ACHIEVEMENT_ID_HURRICANE_HIGHSCORER_IV";
    public const string achievement_storm_cascader_ii = "ACHIEVEMENT_ID_STORM_CASCADER_II";
    public const string achievement_gale_highscorer_ii = "ACHIEVEMENT_ID_GALE_HIGHSCORER_II";
    public const string achievement_gust_of_wind = "ACHIEVEMENT_ID_GUST_OF_WIND";
    public const string achievement_eyes_of_the_hurricane = "ACHIEVEMENT_ID_EYES_OF_THE_HURRICANE";
    public const string achievement_gale_runner_ii = "ACHIEVEMENT_ID_GALE_RUNNER_II";
    public const string achievement_gale_of_stones = "ACHIEVEMENT_ID_GALE_OF_STONES";
    public const string achievement_newest_season = "ACHIEVEMENT_ID_NEWEST_SEASON";
    public const string achievement_storm_highscorer_ii = "ACHIEVEMENT_ID_STORM_HIGHSCORER_II";
    public const string achievement_wind_destroyer_ii = "ACHIEVEMENT_ID_WIND_DESTROYER_II";
    public const string achievement_wind_cascader_ii = "ACHIEVEMENT_ID_WIND_CASCADER_II";
    public const string achievement_hurricane_destroyer_i = "ACHIEVEMENT_ID_HURRICANE_DESTROYER_I";
    public const string achievement_breeze_destroyer_ii = "ACHIEVEMENT_ID_BREEZE_DESTROYER_II";
    public const string achievement_storm_cascader_i = "ACHIEVEMENT_ID_STORM_CASCADER_I";
    public const string achievement_any_colour_you_like = "ACHIEVEMENT_ID_ANY_COLOUR_YOU_LIKE";
    public const string achievement_gale_highscorer_i = "ACHIEVEMENT_ID_GALE_HIGHSCORER_I";
    public const string achievement_breeze_runner_ii = "ACHIEVEMENT_ID_BREEZE_RUNNER_II";
    public const string achievement_wind_cascader_i = "ACHIEVEMENT_ID_WIND_CASCADER_I";
    public const string achievement_the_great_gig_in_the_sky = "ACHIEVEMENT_ID_THE_GREAT_GIG_IN_THE_SKY";
    public const string achievement_breeze_runner_i = "ACHIEVEMENT_ID_BREEZE_RUNNER_I";
    public const string achievement_wind_highscorer_ii = "ACHIEVEMENT_ID_WIND_HIGHSCORER_II";
}
