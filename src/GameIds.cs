/// <summary>
/// Holds the identifier strings for achievements and leaderboards, grouped by game mode: level,
/// stage clears, explore, boss raid and time attack. The achievement ids are compile-time
/// constants, so their values are copied into calling code when it is compiled. The leaderboard ids
/// are static readonly fields read at run time. The nested Achievements class declares no members.
/// </summary>
public static class GameIds
{
	public const string LEVEL_40 = "YOUR_ACHIEVEMENT_ID_LEVEL_40";

	public const string NORMAL_STAGE = "YOUR_ACHIEVEMENT_ID_NORMAL_STAGE";

	public const string ALL_STAGE = "YOUR_ACHIEVEMENT_ID_ALL_STAGE";

	public const string EXPLORE_MODE = "YOUR_ACHIEVEMENT_ID_EXPLORE_MODE";

	public const string TIME_ATTACK = "YOUR_ACHIEVEMENT_ID_TIME_ATTACK";

	public const string EXPLORE_CLEAR10000 = "YOUR_ACHIEVEMENT_ID_EXPLORE_CLEAR10000";

	public const string BOSSRAD_CLEAR10000 = "YOUR_ACHIEVEMENT_ID_BOSSRAD_CLEAR10000";

	public const string TIMEATTACK_CLEAR100000 = "YOUR_ACHIEVEMENT_ID_TIMEATTACK_CLEAR100000";

	public static readonly string LeaderboardId = "YOUR_LEADERBOARD_ID";

	public static readonly string lb_ClearCount_Explore = "YOUR_LEADERBOARD_ID_CLEARCOUNT_EXPLORE";

	public static readonly string lb_MaxTIme_TimeAttack = "YOUR_LEADERBOARD_ID_MAXTIME_TIMEATTACK";

	public static readonly string lb_ClearCount_BossRaid = "YOUR_LEADERBOARD_ID_CLEARCOUNT_BOSSRAID";

	public static readonly string lb_ClearCount_TimeAttack = "YOUR_LEADERBOARD_ID_CLEARCOUNT_TIMEATTACK";

	public class Achievements
	{
	}
}
