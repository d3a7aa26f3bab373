// Stand-in for Unity Ads' UnityEngine.Advertisements.Advertisement (the ad service is not available here): ads are
// ready once initialized; Show answers with the result the host set (Finished unless a test chose otherwise).
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        internal static bool initialized;
        public static bool isShowing { get; internal set; }

        public static void Initialize(string gameId, bool testMode) { initialized = true; }

        public static bool IsReady(string placementId) { return initialized; }

        public static void Show(string placementId, ShowOptions options)
        {
            isShowing = true;
            options.resultCallback(Host.adResult);
            isShowing = false;
        }
    }
}
