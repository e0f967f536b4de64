// Stand-in for the Tnk Factory ad SDK: TnkAd.Plugin (interstitial ads; plain: preparing succeeds, showing shows nothing).
namespace TnkAd
{
	public class Plugin
	{
		static Plugin sInstance = null;

		bool mPrepared = false;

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
			mPrepared = true;
		}

		public void showInterstitialAd()
		{
			mPrepared = false;
		}
	}
}
