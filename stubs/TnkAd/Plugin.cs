// Stand-in for the Tnk Factory ad SDK: TnkAd.Plugin (interstitial ads; plain: preparing and showing do nothing).
namespace TnkAd
{
	public class Plugin
	{
		static Plugin sInstance = null;

		public static Plugin Instance
		{
			get
			{
				if (sInstance == null)
					sInstance = new Plugin();
				return sInstance;
			}
		}

		public void prepareInterstitialAdForCPC()
		{
		}

		public void showInterstitialAd()
		{
		}
	}
}
