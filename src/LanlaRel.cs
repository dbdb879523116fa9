/*
 * Groups achievement and leaderboard identifiers as string constants in one static class, so each
 * can be referred to by a field name rather than a repeated literal; the class holds no state and
 * has no methods.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using GoogleMobileAds.Api;
using ChartboostSDK;
using GooglePlayGames;
using GooglePlayGames.BasicApi;


public static class LanlaRel
{
    /// <summary>
    /// Each value is a const, so it is copied into referencing code at compile time, and changing
    /// one means rebuilding every assembly that uses it.
    /// </summary>
    public const string achievement_champion = "ACHIEVEMENT_CHAMPION_ID";
    public const string achievement_great_challenger = "ACHIEVEMENT_GREAT_CHALLENGER_ID";
    public const string achievement_great_racer = "ACHIEVEMENT_GREAT_RACER_ID";
    /// <summary>
    /// This is the only leaderboard identifier here; every other entry is an achievement.
    /// </summary>
    public const string leaderboard_total_distance_covered = "LEADERBOARD_TOTAL_DISTANCE_COVERED_ID";
    public const string achievement_shining_champion = "ACHIEVEMENT_SHINING_CHAMPION_ID";
    public const string achievement_great_champion = "ACHIEVEMENT_GREAT_CHAMPION_ID";
    public const string achievement_super_client = "ACHIEVEMENT_SUPER_CLIENT_ID";
    public const string achievement_grand_master = "ACHIEVEMENT_GRAND_MASTER_ID";
    public const string achievement_challenger = "ACHIEVEMENT_CHALLENGER_ID";
    public const string achievement_rising_star = "ACHIEVEMENT_RISING_STAR_ID";
    public const string achievement_pro_collector = "ACHIEVEMENT_PRO_COLLECTOR_ID";
    public const string achievement_fantastic_challenger = "ACHIEVEMENT_FANTASTIC_CHALLENGER_ID";
    public const string achievement_shining_star = "ACHIEVEMENT_SHINING_STAR_ID";
    public const string achievement_super_challenger = "ACHIEVEMENT_SUPER_CHALLENGER_ID";
    public const string achievement_review_the_game = "ACHIEVEMENT_REVIEW_THE_GAME_ID";
    public const string achievement_super_star = "ACHIEVEMENT_SUPER_STAR_ID";
    public const string achievement_elite_challenger = "ACHIEVEMENT_ELITE_CHALLENGER_ID";
    public const string achievement_super_champion = "ACHIEVEMENT_SUPER_CHAMPION_ID";
}
