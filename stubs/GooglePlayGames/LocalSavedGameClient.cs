// Stand-in for Google Play Games: the saved-game client PlayGamesPlatform.SavedGame returns (the plugin's is
// native). Saved games are files in the data folder: <Application.persistentDataPath>/SavedGames/<name>.data
// (the bytes) and <name>.meta (played time in ticks on the first line, then the description).
using System;
using System.IO;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;
using UnityEngine;

namespace GooglePlayGames
{
	public class LocalSavedGameClient : ISavedGameClient
	{
		readonly PlayGamesPlatform mPlatform;

		internal LocalSavedGameClient(PlayGamesPlatform platform)
		{
			mPlatform = platform;
		}

		static string Folder
		{
			get { return Path.Combine(Application.persistentDataPath, "SavedGames"); }
		}

		static string DataPath(string filename)
		{
			return Path.Combine(Folder, filename + ".data");
		}

		static string MetaPath(string filename)
		{
			return Path.Combine(Folder, filename + ".meta");
		}

		// Opens the saved game, creating an empty one when none exists (as the plugin does).
		public void OpenWithAutomaticConflictResolution(string filename, DataSource source,
			ConflictResolutionStrategy resolutionStrategy, Action<SavedGameRequestStatus, ISavedGameMetadata> callback)
		{
			if (!mPlatform.IsAuthenticated())
			{
				callback(SavedGameRequestStatus.AuthenticationError, null);
				return;
			}
			if (string.IsNullOrEmpty(filename))
			{
				callback(SavedGameRequestStatus.BadInputError, null);
				return;
			}
			string description = "";
			TimeSpan played = TimeSpan.Zero;
			if (File.Exists(MetaPath(filename)))
			{
				string[] lines = File.ReadAllLines(MetaPath(filename));
				if (lines.Length > 0)
					played = TimeSpan.FromTicks(long.Parse(lines[0]));
				if (lines.Length > 1)
					description = string.Join("\n", lines, 1, lines.Length - 1);
			}
			callback(SavedGameRequestStatus.Success, new LocalSavedGameMetadata(filename, description, played, true));
		}

		// The saved bytes; an empty array for a saved game never committed.
		public void ReadBinaryData(ISavedGameMetadata metadata, Action<SavedGameRequestStatus, byte[]> completedCallback)
		{
			if (!mPlatform.IsAuthenticated())
			{
				completedCallback(SavedGameRequestStatus.AuthenticationError, null);
				return;
			}
			if (metadata == null || !metadata.IsOpen)
			{
				completedCallback(SavedGameRequestStatus.BadInputError, null);
				return;
			}
			string path = DataPath(metadata.Filename);
			completedCallback(SavedGameRequestStatus.Success, File.Exists(path) ? File.ReadAllBytes(path) : new byte[0]);
		}

		// Writes the bytes and the updated details; the saved game is closed afterwards.
		public void CommitUpdate(ISavedGameMetadata metadata, SavedGameMetadataUpdate updateForMetadata, byte[] updatedBinaryData,
			Action<SavedGameRequestStatus, ISavedGameMetadata> callback)
		{
			if (!mPlatform.IsAuthenticated())
			{
				callback(SavedGameRequestStatus.AuthenticationError, null);
				return;
			}
			if (metadata == null || !metadata.IsOpen || updatedBinaryData == null)
			{
				callback(SavedGameRequestStatus.BadInputError, null);
				return;
			}
			string description = updateForMetadata.IsDescriptionUpdated ? updateForMetadata.UpdatedDescription : metadata.Description;
			TimeSpan played = updateForMetadata.IsPlayedTimeUpdated ? updateForMetadata.UpdatedPlayedTime.Value : metadata.TotalTimePlayed;
			Directory.CreateDirectory(Folder);
			File.WriteAllBytes(DataPath(metadata.Filename), updatedBinaryData);
			File.WriteAllText(MetaPath(metadata.Filename), played.Ticks + "\n" + (description ?? ""));
			callback(SavedGameRequestStatus.Success, new LocalSavedGameMetadata(metadata.Filename, description, played, false));
		}
	}
}
