// Stand-in for the Unity engine: UnityEngine.SocialPlatforms.IUserProfile (a player as a social platform knows them).
namespace UnityEngine.SocialPlatforms
{
	public interface IUserProfile
	{
		string userName { get; }
		string id { get; }
		UserState state { get; }
		Texture2D image { get; }
	}
}
