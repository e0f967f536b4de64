// Stand-in for the Unity engine: UnityEngine.SocialPlatforms.ISocialPlatform (what Social.* and Social.Active call).
using System;

namespace UnityEngine.SocialPlatforms
{
	/// <summary>
	/// Unity's interface also has CreateAchievement, LoadScores and LoadAchievementDescriptions,
	/// which this one lacks.
	/// </summary>
	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void LoadUsers(string[] userIDs, Action<IUserProfile[]> callback);
		void ReportProgress(string achievementID, double progress, Action<bool> callback);
		void LoadAchievements(Action<IAchievement[]> callback);
		void ReportScore(long score, string board, Action<bool> callback);
		ILeaderboard CreateLeaderboard();
		void ShowAchievementsUI();
		void ShowLeaderboardUI();
	}
}
