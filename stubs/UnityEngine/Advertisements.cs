// Stand-in for the Unity Ads service (UnityEngine.Advertisements): no ads are served here. The
// video is ready and reports Finished unless a test sets otherwise; showing it prints one line.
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
		public static bool ready = true;
		public static ShowResult result = ShowResult.Finished;

		public static bool IsReady(string placementId) => ready;

		public static void Show(string placementId, ShowOptions showOptions)
		{
			Console.WriteLine("[ad] " + placementId + " shown: " + result);
			showOptions.resultCallback?.Invoke(result);
		}
	}
}
