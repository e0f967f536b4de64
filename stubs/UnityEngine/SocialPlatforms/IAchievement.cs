// Stand-in for the Unity engine: UnityEngine.SocialPlatforms.IAchievement (an achievement and the player's progress on it).
namespace UnityEngine.SocialPlatforms
{
	public interface IAchievement
	{
		string id { get; set; }
		double percentCompleted { get; set; }
		bool completed { get; }
	}
}
