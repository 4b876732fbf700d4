// Stand-in for Unity Ads (UnityEngine.Advertisements), an ad service that is not rebuilt: an ad is
// ready once initialized, and showing one prints its placement and reports it finished.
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
        static bool initialized;

        public static bool isShowing { get { return false; } }

        public static void Initialize(string gameId, bool testMode)
        {
            initialized = true;
            Console.WriteLine("Unity Ads: initialized " + gameId);
        }

        public static bool IsReady(string placementId) { return initialized; }

        public static void Show(string placementId, ShowOptions options)
        {
            Console.WriteLine("Unity Ads: showing " + (placementId ?? "the default placement"));
            options.resultCallback?.Invoke(ShowResult.Finished);
        }
    }
}
