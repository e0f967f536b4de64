// Stand-in for the Unity engine: UnityEngine.SocialPlatforms.ILocalUser (the signed-in player).
using System;

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser : IUserProfile
	{
		void Authenticate(Action<bool> callback);
		bool authenticated { get; }
		bool underage { get; }
	}
}
