// Stand-in for Unity Ads (an ad service): no ad can be shown here, so every Show answers Failed.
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
		public static void Show(string placementId, ShowOptions showOptions)
		{
			Debug.Log("ad: none can be shown here");
			showOptions.resultCallback?.Invoke(ShowResult.Failed);
		}
	}
}
