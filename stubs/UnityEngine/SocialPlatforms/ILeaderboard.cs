// Stand-in for the Unity engine: UnityEngine.SocialPlatforms.ILeaderboard (a leaderboard query and its loaded scores).
using System;

namespace UnityEngine.SocialPlatforms
{
	public interface ILeaderboard
	{
		void LoadScores(Action<bool> callback);
		string id { get; set; }
		UserScope userScope { get; set; }
		TimeScope timeScope { get; set; }
		IScore[] scores { get; }
		string title { get; }
	}
}
