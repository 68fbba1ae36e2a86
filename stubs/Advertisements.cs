/*
 * Stand-in for the Unity Ads service (UnityEngine.Advertisements): it logs what it is asked. An ad
 * is ready only once Initialize was called, on every placement; a shown video then reports Finished
 * to the callback, and Failed when nothing was initialized or the video fails to play.
 */
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback { get; set; }
	}

	public static class Advertisement
	{
		internal static bool initialized;
		internal static bool failsToPlay;

		public static void Initialize(string gameId, bool testMode)
		{
			initialized = true;
			Debug.Log("Unity Ads: Initialize " + gameId);
		}

		public static bool IsReady(string placementId = null) => initialized;

		public static void Show() => Show(null, null);

		public static void Show(string placementId, ShowOptions options)
		{
			Debug.Log("Unity Ads: Show " + placementId);
			options?.resultCallback?.Invoke(initialized && !failsToPlay ? ShowResult.Finished : ShowResult.Failed);
		}
	}
}
