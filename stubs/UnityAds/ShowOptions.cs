// Stand-in for Unity Ads: UnityEngine.Advertisements.ShowOptions (what Show calls back with the result).
using System;

namespace UnityEngine.Advertisements
{
	public class ShowOptions
	{
		public Action<ShowResult> resultCallback { get; set; }
	}
}
