// Stand-in for the Google Mobile Ads (AdMob) Unity plugin: GoogleMobileAds.Api.BannerView (no ad content;
// keeps whether it shows).
namespace GoogleMobileAds.Api
{
	public class BannerView
	{
		bool mShown = false;
		bool mDestroyed = false;

		public void Show()
		{
			if (!mDestroyed)
				mShown = true;
		}

		public void Destroy()
		{
			mDestroyed = true;
			mShown = false;
		}
	}
}
