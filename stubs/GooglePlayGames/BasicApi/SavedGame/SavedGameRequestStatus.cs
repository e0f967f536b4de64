// Stand-in for Google Play Games: GooglePlayGames.BasicApi.SavedGame.SavedGameRequestStatus (values as in the plugin).
namespace GooglePlayGames.BasicApi.SavedGame
{
	public enum SavedGameRequestStatus
	{
		Success = 1,
		AuthenticationError = -3,
		BadInputError = -4,
	}
}
