// Stand-in for Google Play Games: the details of one saved game kept by LocalSavedGameClient.
using System;
using GooglePlayGames.BasicApi.SavedGame;

namespace GooglePlayGames
{
	public class LocalSavedGameMetadata : ISavedGameMetadata
	{
		readonly string mFilename;
		readonly string mDescription;
		readonly TimeSpan mTotalTimePlayed;
		readonly bool mIsOpen;

		internal LocalSavedGameMetadata(string filename, string description, TimeSpan totalTimePlayed, bool isOpen)
		{
			mFilename = filename;
			mDescription = description;
			mTotalTimePlayed = totalTimePlayed;
			mIsOpen = isOpen;
		}

		public bool IsOpen { get { return mIsOpen; } }
		public string Filename { get { return mFilename; } }
		public string Description { get { return mDescription; } }
		public TimeSpan TotalTimePlayed { get { return mTotalTimePlayed; } }
	}
}
