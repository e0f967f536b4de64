// Stand-in for Unity Ads: UnityEngine.Advertisements.ShowResult (how an ad ended; values as in Unity Ads).
namespace UnityEngine.Advertisements
{
	public enum ShowResult
	{
		Failed,
		Skipped,
		Finished,
	}
}
