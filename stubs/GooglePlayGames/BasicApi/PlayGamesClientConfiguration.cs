// Stand-in for Google Play Games: GooglePlayGames.BasicApi.PlayGamesClientConfiguration (+ Builder): the
// client settings given to PlayGamesPlatform.InitializeInstance.
namespace GooglePlayGames.BasicApi
{
	public struct PlayGamesClientConfiguration
	{
		readonly bool mEnableSavedGames;

		PlayGamesClientConfiguration(Builder builder)
		{
			mEnableSavedGames = builder.HasEnableSaveGames();
		}

		public bool IsSavedGamesEnabled
		{
			get { return mEnableSavedGames; }
		}

		public class Builder
		{
			bool mEnableSaveGames = false;

			public Builder EnableSavedGames()
			{
				mEnableSaveGames = true;
				return this;
			}

			public PlayGamesClientConfiguration Build()
			{
				return new PlayGamesClientConfiguration(this);
			}

			internal bool HasEnableSaveGames()
			{
				return mEnableSaveGames;
			}
		}
	}
}
