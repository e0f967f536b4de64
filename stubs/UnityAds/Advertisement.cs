// Stand-in for Unity Ads: UnityEngine.Advertisements.Advertisement. Plain: an ad is ready and showing one
// completes at once (the result callback gets ShowResult.Finished; nothing is shown), except while the device is
// offline (GAME_NETWORK=off): then no ad is ready and showing one fails.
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
			return !Application.NetworkOff;
		}

		public static bool IsReady(string placementId)
		{
			return !Application.NetworkOff;
		}

		public static void Show(string placementId, ShowOptions showOptions)
		{
			if (showOptions != null && showOptions.resultCallback != null)
				showOptions.resultCallback(Application.NetworkOff ? ShowResult.Failed : ShowResult.Finished);
		}
	}
}
