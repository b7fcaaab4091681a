// Stand-in for Unity Ads (an ad service): no ad is shown here. Show answers at once with answer,
// Finished (as if the ad were watched to its end) unless a test sets another.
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
		public static ShowResult answer = ShowResult.Finished;

		public static void Show(string placementId, ShowOptions showOptions)
		{
			Debug.Log("ad: none shown here, answered " + answer);
			showOptions.resultCallback?.Invoke(answer);
		}
	}
}
