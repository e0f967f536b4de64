// Stand-in for Google Play Games: GooglePlayGames.PlayGamesLeaderboard (a leaderboard query; loads through the platform).
using System;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesLeaderboard : ILeaderboard
	{
		readonly PlayGamesPlatform mPlatform;
		IScore[] mScores = new IScore[0];
		string mTitle = "";

		internal PlayGamesLeaderboard(PlayGamesPlatform platform)
		{
			mPlatform = platform;
		}

		public string id { get; set; }
		public UserScope userScope { get; set; }
		public TimeScope timeScope { get; set; }

		public IScore[] scores
		{
			get { return mScores; }
		}

		public string title
		{
			get { return mTitle; }
		}

		public void LoadScores(Action<bool> callback)
		{
			mPlatform.LoadScores(this, callback);
		}

		internal void SetScores(IScore[] scores, string title)
		{
			mScores = scores;
			mTitle = title;
		}
	}
}
