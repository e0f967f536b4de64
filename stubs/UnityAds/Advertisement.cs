// Stand-in for Unity Ads: UnityEngine.Advertisements.Advertisement. Plain: an ad is always ready and showing
// one completes at once (the result callback gets ShowResult.Finished; nothing is shown).
namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static bool isShowing
		{
			get { return false; }
		}

		public static void Initialize(string appId, bool testMode)
		{
		}

		public static bool IsReady()
		{
			return true;
		}

		public static bool IsReady(string placementId)
		{
			return true;
		}

		public static void Show(string placementId, ShowOptions showOptions)
		{
			if (showOptions != null && showOptions.resultCallback != null)
				showOptions.resultCallback(ShowResult.Finished);
		}
	}
}
