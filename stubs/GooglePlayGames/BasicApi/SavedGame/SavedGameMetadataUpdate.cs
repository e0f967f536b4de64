// Stand-in for Google Play Games: GooglePlayGames.BasicApi.SavedGame.SavedGameMetadataUpdate (+ Builder): the
// changes CommitUpdate makes to a saved game's details.
using System;

namespace GooglePlayGames.BasicApi.SavedGame
{
	public struct SavedGameMetadataUpdate
	{
		readonly bool mDescriptionUpdated;
		readonly string mNewDescription;
		readonly TimeSpan? mNewPlayedTime;

		SavedGameMetadataUpdate(Builder builder)
		{
			mDescriptionUpdated = builder.mDescriptionUpdated;
			mNewDescription = builder.mNewDescription;
			mNewPlayedTime = builder.mNewPlayedTime;
		}

		public bool IsDescriptionUpdated { get { return mDescriptionUpdated; } }
		public string UpdatedDescription { get { return mNewDescription; } }
		public bool IsPlayedTimeUpdated { get { return mNewPlayedTime.HasValue; } }
		public TimeSpan? UpdatedPlayedTime { get { return mNewPlayedTime; } }

		public class Builder
		{
			internal bool mDescriptionUpdated;
			internal string mNewDescription;
			internal TimeSpan? mNewPlayedTime;

			public Builder WithUpdatedDescription(string description)
			{
				mNewDescription = description;
				mDescriptionUpdated = true;
				return this;
			}

			// A saved game here has no cover image; the picture is dropped.
			public Builder WithUpdatedPngCoverImage(byte[] newPngCoverImage)
			{
				return this;
			}

			public Builder WithUpdatedPlayedTime(TimeSpan newPlayedTime)
			{
				mNewPlayedTime = newPlayedTime;
				return this;
			}

			public SavedGameMetadataUpdate Build()
			{
				return new SavedGameMetadataUpdate(this);
			}
		}
	}
}
