/*
 * Holds the identifiers of the game's achievements and leaderboards as compile-time string
 * constants, next to the Google Play Games imports. The static class has no state or methods, so
 * it can only be read.
 */
using System.Security;

using UnityEngine;
using GooglePlayGames;

using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;


public static class BWGamePGP
{
	/// <summary>
	/// Being const, each value is copied into any calling code when it is built, so a changed
	/// identifier reaches that code only after it is rebuilt.
	/// </summary>
	public const string achievement_clear_100000_times_in_timeattack = "ACHIEVEMENT_ID_PLACEHOLDER_01";
	public const string leaderboard_exploration_mode = "LEADERBOARD_ID_PLACEHOLDER_01";
	public const string achievement_making_bloodwarrior_full_level = "ACHIEVEMENT_ID_PLACEHOLDER_02";
	public const string achievement_clear_all_of_stages_in_bloodwarrior = "ACHIEVEMENT_ID_PLACEHOLDER_03";
	public const string achievement_clear_all_normal_stages = "ACHIEVEMENT_ID_PLACEHOLDER_04";
	public const string leaderboard_boss_raid = "LEADERBOARD_ID_PLACEHOLDER_02";
	public const string leaderboard_time_attack = "LEADERBOARD_ID_PLACEHOLDER_03";
	public const string achievement_open_timeattack_mode = "ACHIEVEMENT_ID_PLACEHOLDER_05";
	public const string achievement_clear_10000_times_in_exploration_mode = "ACHIEVEMENT_ID_PLACEHOLDER_06";
	public const string achievement_clear_10000_times_in_bossraid = "ACHIEVEMENT_ID_PLACEHOLDER_07";
	public const string achievement_open_exploration_mode = "ACHIEVEMENT_ID_PLACEHOLDER_08";
	public const string leaderboard_best_score = "LEADERBOARD_ID_PLACEHOLDER_04";
}
