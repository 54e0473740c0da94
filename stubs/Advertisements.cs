// Stand-in for the Unity Ads package (not rebuilt): an ad is always ready, showing one logs its zone and
// reports it finished to the callback.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static bool isReady(string zone) { return true; }

		public static void Show(string zone, ShowOptions options)
		{
			Debug.Log("Ad shown: " + zone);
			options.resultCallback?.Invoke(ShowResult.Finished);
		}
	}
}
