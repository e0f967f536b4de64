// Stand-in for the RevMob SDK: RevMob (banner ads; no ad content: creating, showing and hiding the banner do nothing).
using System.Collections.Generic;

public class RevMob
{
	public enum Position
	{
		BOTTOM = 0,
		TOP = 1,
	}

	RevMob()
	{
	}

	public static RevMob Start(Dictionary<string, string> appIds, string gameObjectName)
	{
		return new RevMob();
	}

	public void CreateBanner(Position position, int x, int y, int w, int h)
	{
	}

	public void ShowBanner(Position position, int x, int y, int w, int h)
	{
	}

	public void HideBanner()
	{
	}
}
