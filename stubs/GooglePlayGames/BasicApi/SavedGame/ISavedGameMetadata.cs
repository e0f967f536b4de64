// Stand-in for Google Play Games: GooglePlayGames.BasicApi.SavedGame.ISavedGameMetadata (a saved game's details).
using System;

namespace GooglePlayGames.BasicApi.SavedGame
{
	public interface ISavedGameMetadata
	{
		bool IsOpen { get; }
		string Filename { get; }
		string Description { get; }
		TimeSpan TotalTimePlayed { get; }
	}
}
