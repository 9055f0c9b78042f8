// Stand-in for Unity Ads (an ad service, not rebuilt here): always ready; it prints the zone it
// shows and reports the result at once.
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
		/// <summary>What a shown video reports: Finished, unless a test sets another result.</summary>
		public static ShowResult result = ShowResult.Finished;

		public static bool IsReady(string zone)
		{
			return true;
		}

		public static void Show(string zone, ShowOptions options)
		{
			Console.WriteLine("ads: shows " + zone + ", " + result);
			options.resultCallback(result);
		}
	}
}
