// Stand-in for the Unity engine: UnityEngine.SocialPlatforms.Local (Social's default platform: one local player who
// signs in at once; achievements and scores kept in memory).
using System;
using System.Collections.Generic;

namespace UnityEngine.SocialPlatforms
{
	public class Local : ISocialPlatform
	{
		public const string LocalUserId = "local";
		public const string LocalUserName = "Player";

		readonly LocalUser m_LocalUser = new LocalUser();
		readonly Dictionary<string, Achievement> m_Achievements = new Dictionary<string, Achievement>();
		readonly Dictionary<string, long> m_Scores = new Dictionary<string, long>();

		public ILocalUser localUser { get { return m_LocalUser; } }

		public void LoadUsers(string[] userIDs, Action<IUserProfile[]> callback)
		{
			List<IUserProfile> users = new List<IUserProfile>();
			if (userIDs != null)
			{
				foreach (string id in userIDs)
				{
					if (id == LocalUserId)
						users.Add(m_LocalUser);
				}
			}
			if (callback != null)
				callback(users.ToArray());
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			if (!m_LocalUser.authenticated || string.IsNullOrEmpty(achievementID))
			{
				if (callback != null)
					callback(false);
				return;
			}
			Achievement achievement;
			// Any non-empty id gets an entry here, while Unity's Local answers false for an id
			// that has no built-in achievement description.
			if (!m_Achievements.TryGetValue(achievementID, out achievement))
			{
				achievement = new Achievement();
				achievement.id = achievementID;
				m_Achievements[achievementID] = achievement;
			}
			if (progress > achievement.percentCompleted)
				achievement.percentCompleted = progress;
			if (callback != null)
				callback(true);
		}

		public void LoadAchievements(Action<IAchievement[]> callback)
		{
			List<IAchievement> list = new List<IAchievement>();
			if (m_LocalUser.authenticated)
			{
				foreach (Achievement achievement in m_Achievements.Values)
					list.Add(achievement);
			}
			if (callback != null)
				callback(list.ToArray());
		}

		// Keeps the local player's best score on each board.
		public void ReportScore(long score, string board, Action<bool> callback)
		{
			// Any non-empty board name is accepted here, while Unity's Local answers false for a
			// board that is not among its built-in leaderboards.
			if (!m_LocalUser.authenticated || string.IsNullOrEmpty(board))
			{
				if (callback != null)
					callback(false);
				return;
			}
			long best;
			if (!m_Scores.TryGetValue(board, out best) || score > best)
				m_Scores[board] = score;
			if (callback != null)
				callback(true);
		}

		public ILeaderboard CreateLeaderboard()
		{
			return new Leaderboard(this);
		}

		public void ShowAchievementsUI()
		{
		}

		public void ShowLeaderboardUI()
		{
		}

		class LocalUser : ILocalUser
		{
			bool m_Authenticated;

			public void Authenticate(Action<bool> callback)
			{
				// Signing in only sets the flag here, while Unity's Local also fills in built-in
				// sample friends, achievement descriptions and a leaderboard.
				m_Authenticated = true;
				if (callback != null)
					callback(true);
			}

			public bool authenticated { get { return m_Authenticated; } }
			public bool underage { get { return false; } }
			public string userName { get { return LocalUserName; } }
			public string id { get { return LocalUserId; } }
			public UserState state { get { return m_Authenticated ? UserState.Online : UserState.Offline; } }
			public Texture2D image { get { return null; } }
		}

		class Achievement : IAchievement
		{
			public string id { get; set; }
			public double percentCompleted { get; set; }
			public bool completed { get { return percentCompleted >= 100.0; } }

			public override string ToString()
			{
				return id + " - " + percentCompleted + " - " + completed;
			}
		}

		class Score : IScore
		{
			public long value { get; set; }
			public string userID { get; set; }
			public int rank { get; set; }

			public override string ToString()
			{
				return "Rank: '" + rank + "' Value: '" + value + "' User: '" + userID + "'";
			}
		}

		class Leaderboard : ILeaderboard
		{
			readonly Local m_Platform;

			public Leaderboard(Local platform)
			{
				m_Platform = platform;
				scores = new IScore[0];
				title = "";
			}

			public string id { get; set; }
			public UserScope userScope { get; set; }
			public TimeScope timeScope { get; set; }
			public IScore[] scores { get; private set; }
			public string title { get; private set; }

			// The board holds the local player's best score, if one was reported.
			public void LoadScores(Action<bool> callback)
			{
				if (!m_Platform.m_LocalUser.authenticated)
				{
					if (callback != null)
						callback(false);
					return;
				}
				title = id ?? "";
				long best;
				if (id != null && m_Platform.m_Scores.TryGetValue(id, out best))
				{
					Score score = new Score();
					score.value = best;
					score.userID = LocalUserId;
					score.rank = 1;
					scores = new IScore[] { score };
				}
				else
				{
					scores = new IScore[0];
				}
				if (callback != null)
					callback(true);
			}
		}
	}
}
