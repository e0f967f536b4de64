// Stand-in for the Google Mobile Ads (AdMob) Unity plugin: GoogleMobileAds.Api.AdRequest (+ Builder).
namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		AdRequest(Builder builder)
		{
		}

		public class Builder
		{
			public AdRequest Build()
			{
				return new AdRequest(this);
			}
		}
	}
}
