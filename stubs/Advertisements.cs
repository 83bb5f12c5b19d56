// Stand-in for the Unity Ads service: no ad is fetched or shown; every ad shown reports that it finished.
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
        public static bool isInitialized { get; private set; }

        public static void Initialize(string appId) { isInitialized = true; }

        /// <summary>An ad is ready once the service is initialized.</summary>
        public static bool isReady() { return isInitialized; }

        public static void Show(string zoneId, ShowOptions options)
        {
            Debug.Log("Ad shown: " + zoneId);
            options?.resultCallback?.Invoke(ShowResult.Finished);
        }
    }
}
