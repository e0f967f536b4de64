// Stand-in for the Unity engine: UnityEngine.SocialPlatforms.IAchievementDescription (what an achievement is).
namespace UnityEngine.SocialPlatforms
{
	public interface IAchievementDescription
	{
		string id { get; set; }
		string title { get; }
	}
}
