// Stand-in for Google Play Games: GooglePlayGames.PlayGamesAchievement (an achievement's progress, kept locally).
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesAchievement : IAchievement
	{
		public string id { get; set; }
		public double percentCompleted { get; set; }
		public int currentSteps { get; set; }

		public bool completed
		{
			get { return percentCompleted >= 100.0; }
		}

		public override string ToString()
		{
			return id + " - " + percentCompleted + " - " + completed;
		}
	}
}
