// Stand-in for the RevMob SDK: RevMob (banner ads; no ad content, the banner only keeps whether it shows).
using System.Collections.Generic;

public class RevMob
{
	public enum Position
	{
		BOTTOM = 0,
		TOP = 1,
	}

	bool mBannerCreated = false;
	bool mBannerShown = false;

	RevMob()
	{
	}

	public static RevMob Start(Dictionary<string, string> appIds, string gameObjectName)
	{
		return new RevMob();
	}

	// A created banner shows at once, as RevMob's does.
	public void CreateBanner(Position position, int x, int y, int w, int h)
	{
		mBannerCreated = true;
		mBannerShown = true;
	}

	public void ShowBanner(Position position, int x, int y, int w, int h)
	{
		mBannerCreated = true;
		mBannerShown = true;
	}

	public void HideBanner()
	{
		mBannerShown = false;
	}
}
