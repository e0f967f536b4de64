// Stand-in for Google Play Games: GooglePlayGames.BasicApi.DataSource (where a request may read from).
namespace GooglePlayGames.BasicApi
{
	public enum DataSource
	{
		ReadCacheOrNetwork = 1,
	}
}
