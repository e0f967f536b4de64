// Stand-in for Google Play Games: GooglePlayGames.BasicApi.SavedGame.ConflictResolutionStrategy (how a save
// conflict is settled; one local copy never conflicts).
namespace GooglePlayGames.BasicApi.SavedGame
{
	public enum ConflictResolutionStrategy
	{
		UseLongestPlaytime = 1,
	}
}
