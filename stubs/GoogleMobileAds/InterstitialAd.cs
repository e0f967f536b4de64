// Stand-in for the Google Mobile Ads (AdMob) Unity plugin: GoogleMobileAds.Api.InterstitialAd. Plain: loading
// succeeds at once (no ad content), Show shows nothing and uses up the loaded ad.
namespace GoogleMobileAds.Api
{
	public class InterstitialAd
	{
		bool mLoaded = false;

		public InterstitialAd(string adUnitId)
		{
		}

		public void LoadAd(AdRequest request)
		{
			mLoaded = true;
		}

		public bool IsLoaded()
		{
			return mLoaded;
		}

		public void Show()
		{
			mLoaded = false;
		}

		public void Destroy()
		{
			mLoaded = false;
		}
	}
}
