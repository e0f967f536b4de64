// Stand-in for Google Play Games: GooglePlayGames.PlayGamesScore (one leaderboard entry).
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesScore : IScore
	{
		public string leaderboardID { get; set; }
		public long value { get; set; }
		public string userID { get; set; }
		public int rank { get; set; }

		public override string ToString()
		{
			return "[PlayGamesScore: mRank=" + rank + " mPlayerId=" + userID + " mValue=" + value + "]";
		}
	}
}
