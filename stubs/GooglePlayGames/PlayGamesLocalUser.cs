// Stand-in for Google Play Games: GooglePlayGames.PlayGamesLocalUser (the platform's local player).
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesLocalUser : ILocalUser
	{
		readonly PlayGamesPlatform mPlatform;

		internal PlayGamesLocalUser(PlayGamesPlatform platform)
		{
			mPlatform = platform;
		}

		public void Authenticate(Action<bool> callback)
		{
			mPlatform.Authenticate(callback);
		}

		public bool authenticated
		{
			get { return mPlatform.IsAuthenticated(); }
		}

		public bool underage
		{
			get { return false; }
		}

		// As the plugin: "" and "0" until signed in.
		public string userName
		{
			get { return authenticated ? PlayGamesPlatform.LocalUserName : ""; }
		}

		public string id
		{
			get { return authenticated ? PlayGamesPlatform.LocalUserId : "0"; }
		}

		public UserState state
		{
			get { return UserState.Online; }
		}

		public Texture2D image
		{
			get { return null; }
		}
	}
}
