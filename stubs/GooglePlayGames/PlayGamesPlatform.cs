// Stand-in for Google Play Games (play-games-plugin-for-unity): GooglePlayGames.PlayGamesPlatform, the social
// platform Social.Active becomes. A plain local sign-in: one local player, signed in at once. Achievements and
// scores are kept in the data folder (<Application.persistentDataPath>/PlayGames.txt, one per line: "achievement",
// id, percent, steps or "score", board, best, tab-separated), as are saved games (see LocalSavedGameClient).
// Callbacks are called at once.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform
	{
		public const string LocalUserId = "local_player";
		public const string LocalUserName = "LocalPlayer";

		static PlayGamesPlatform sInstance = null;

		readonly PlayGamesClientConfiguration mConfiguration;
		readonly PlayGamesLocalUser mLocalUser;
		readonly LocalSavedGameClient mSavedGameClient;
		readonly Dictionary<string, PlayGamesAchievement> mAchievements = new Dictionary<string, PlayGamesAchievement>();
		readonly Dictionary<string, long> mScores = new Dictionary<string, long>();
		bool mAuthenticated = false;

		PlayGamesPlatform(PlayGamesClientConfiguration configuration)
		{
			mConfiguration = configuration;
			mLocalUser = new PlayGamesLocalUser(this);
			mSavedGameClient = new LocalSavedGameClient(this);
			Load();
		}

		static string FilePath
		{
			get { return Path.Combine(Application.persistentDataPath, "PlayGames.txt"); }
		}

		void Load()
		{
			if (!File.Exists(FilePath))
				return;
			foreach (string line in File.ReadAllLines(FilePath))
			{
				string[] fields = line.Split('\t');
				if (fields.Length == 4 && fields[0] == "achievement")
				{
					PlayGamesAchievement achievement = GetAchievement(fields[1]);
					achievement.percentCompleted = double.Parse(fields[2], CultureInfo.InvariantCulture);
					achievement.currentSteps = int.Parse(fields[3], CultureInfo.InvariantCulture);
				}
				else if (fields.Length == 3 && fields[0] == "score")
					mScores[fields[1]] = long.Parse(fields[2], CultureInfo.InvariantCulture);
			}
		}

		void Save()
		{
			List<string> lines = new List<string>();
			foreach (PlayGamesAchievement achievement in mAchievements.Values)
				lines.Add(string.Join("\t", "achievement", achievement.id, achievement.percentCompleted.ToString("R", CultureInfo.InvariantCulture),
					achievement.currentSteps.ToString(CultureInfo.InvariantCulture)));
			foreach (KeyValuePair<string, long> score in mScores)
				lines.Add(string.Join("\t", "score", score.Key, score.Value.ToString(CultureInfo.InvariantCulture)));
			File.WriteAllLines(FilePath, lines);
		}

		public static PlayGamesPlatform Instance
		{
			get
			{
				if (sInstance == null)
					sInstance = new PlayGamesPlatform(new PlayGamesClientConfiguration());
				return sInstance;
			}
		}

		// As the plugin: the first configuration wins; later calls are ignored.
		public static void InitializeInstance(PlayGamesClientConfiguration configuration)
		{
			if (sInstance != null)
			{
				Debug.LogWarning("PlayGamesPlatform already initialized. Ignoring this call.");
				return;
			}
			sInstance = new PlayGamesPlatform(configuration);
		}

		public static PlayGamesPlatform Activate()
		{
			Social.Active = Instance;
			return Instance;
		}

		public ILocalUser localUser
		{
			get { return mLocalUser; }
		}

		// Available when the configuration enabled saved games, as in the plugin.
		public ISavedGameClient SavedGame
		{
			get { return mConfiguration.IsSavedGamesEnabled ? mSavedGameClient : null; }
		}

		internal bool IsAuthenticated()
		{
			return mAuthenticated;
		}

		public void Authenticate(Action<bool> callback)
		{
			mAuthenticated = true;
			if (callback != null)
				callback(true);
		}

		public void SignOut()
		{
			mAuthenticated = false;
		}

		public void LoadUsers(string[] userIDs, Action<IUserProfile[]> callback)
		{
			List<IUserProfile> users = new List<IUserProfile>();
			if (mAuthenticated && userIDs != null)
			{
				foreach (string id in userIDs)
				{
					if (id == LocalUserId)
						users.Add(mLocalUser);
				}
			}
			if (callback != null)
				callback(users.ToArray());
		}

		PlayGamesAchievement GetAchievement(string achievementID)
		{
			PlayGamesAchievement achievement;
			if (!mAchievements.TryGetValue(achievementID, out achievement))
			{
				achievement = new PlayGamesAchievement();
				achievement.id = achievementID;
				mAchievements[achievementID] = achievement;
			}
			return achievement;
		}

		// Keeps the highest progress reported (100 unlocks).
		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			if (!mAuthenticated || string.IsNullOrEmpty(achievementID))
			{
				if (callback != null)
					callback(false);
				return;
			}
			PlayGamesAchievement achievement = GetAchievement(achievementID);
			if (progress > achievement.percentCompleted)
				achievement.percentCompleted = progress;
			Save();
			if (callback != null)
				callback(true);
		}

		// Adds the steps to an incremental achievement.
		public void IncrementAchievement(string achievementID, int steps, Action<bool> callback)
		{
			if (!mAuthenticated || string.IsNullOrEmpty(achievementID))
			{
				if (callback != null)
					callback(false);
				return;
			}
			GetAchievement(achievementID).currentSteps += steps;
			Save();
			if (callback != null)
				callback(true);
		}

		public void LoadAchievements(Action<IAchievement[]> callback)
		{
			List<IAchievement> list = new List<IAchievement>();
			if (mAuthenticated)
			{
				foreach (PlayGamesAchievement achievement in mAchievements.Values)
					list.Add(achievement);
			}
			if (callback != null)
				callback(list.ToArray());
		}

		// Keeps the local player's best score on each board.
		public void ReportScore(long score, string board, Action<bool> callback)
		{
			if (!mAuthenticated || string.IsNullOrEmpty(board))
			{
				if (callback != null)
					callback(false);
				return;
			}
			long best;
			if (!mScores.TryGetValue(board, out best) || score > best)
				mScores[board] = score;
			Save();
			if (callback != null)
				callback(true);
		}

		public ILeaderboard CreateLeaderboard()
		{
			return new PlayGamesLeaderboard(this);
		}

		// A board holds the local player's best score. A board nothing was reported to is unknown here, and
		// loading it fails as loading an unknown board id does in the plugin.
		internal void LoadScores(PlayGamesLeaderboard board, Action<bool> callback)
		{
			long best = 0;
			bool ok = mAuthenticated && board.id != null && mScores.TryGetValue(board.id, out best);
			if (ok)
			{
				PlayGamesScore score = new PlayGamesScore();
				score.leaderboardID = board.id;
				score.value = best;
				score.userID = LocalUserId;
				score.rank = 1;
				board.SetScores(new IScore[] { score }, board.id);
			}
			else
			{
				board.SetScores(new IScore[0], "");
			}
			if (callback != null)
				callback(ok);
		}

		// The Play Games screens, as log lines: each achievement with its progress, each board with the best score.
		public void ShowAchievementsUI()
		{
			foreach (PlayGamesAchievement achievement in mAchievements.Values)
				Debug.Log("Achievement: " + achievement);
		}

		public void ShowLeaderboardUI()
		{
			foreach (KeyValuePair<string, long> score in mScores)
				Debug.Log("Leaderboard: " + score.Key + " - " + score.Value);
		}
	}
}
