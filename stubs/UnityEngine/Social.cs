// Stand-in for the Unity engine: UnityEngine.Social (calls go to Social.Active; until something sets it, a Local platform).
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	/// <summary>
	/// Unity's Social also has CreateLeaderboard, CreateAchievement, LoadScores and
	/// LoadAchievementDescriptions, which this stub does not declare.
	/// </summary>
	public class Social
	{
		static ISocialPlatform s_Active;

		public static ISocialPlatform Active
		{
			get
			{
				if (s_Active == null)
					s_Active = new Local();
				return s_Active;
			}
			set { s_Active = value; }
		}

		public static ILocalUser localUser { get { return Active.localUser; } }

		public static void LoadUsers(string[] userIDs, Action<IUserProfile[]> callback)
		{
			Active.LoadUsers(userIDs, callback);
		}

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			Active.ReportProgress(achievementID, progress, callback);
		}

		public static void LoadAchievements(Action<IAchievement[]> callback)
		{
			Active.LoadAchievements(callback);
		}

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			Active.ReportScore(score, board, callback);
		}

		public static void ShowAchievementsUI()
		{
			Active.ShowAchievementsUI();
		}

		public static void ShowLeaderboardUI()
		{
			Active.ShowLeaderboardUI();
		}
	}
}
