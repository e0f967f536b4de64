// Stand-in for the Google Mobile Ads (AdMob) Unity plugin: GoogleMobileAds.Api.BannerView (no ad content;
// showing and destroying it do nothing).
namespace GoogleMobileAds.Api
{
	public class BannerView
	{
		public void Show()
		{
		}

		public void Destroy()
		{
		}
	}
}
