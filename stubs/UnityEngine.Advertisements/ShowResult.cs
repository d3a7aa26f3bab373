// Stand-in for Unity Ads' ShowResult (the ad service is not available here).
namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }
}
