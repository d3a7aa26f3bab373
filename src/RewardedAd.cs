/*
 * Shows Unity Ads rewarded videos with a cooldown between completed views. The requesting item is
 * remembered as the invoker and receives its success or fail event when the result arrives.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class RewardedAd : MonoBehaviour
{


    public static RewardedAd instance;

    private RewardedAdItem adInvoker;


    public string androidID;
    public string appleID;
    public float adWatchInterval = 600f;
    private float lastAdWatchTime;
    public bool testMode;

    private void Awake()
    {
        instance = this;
        InitAds();
    }

    private void Start()
    {
        // Starting one interval in the past makes the first ad available at once: at time 1, 1 -
        // (-600) = 601, which is more than 600.
        lastAdWatchTime = -adWatchInterval;
    }

    public void InitAds()
    {

        // Every platform except iPhone, the editor included, uses the Android ID.
        string gameId = Application.platform == RuntimePlatform.IPhonePlayer ? appleID : androidID;
        Advertisement.Initialize(gameId, testMode);
    }

    public void ShowRewardedAd(RewardedAdItem item)
    {
        if (RewardedAdReady())
        {
            adInvoker = item;
            ShowOptions options = new ShowOptions();
            options.resultCallback = HandleShowResult;
            Advertisement.Show("rewardedVideo", options);
        }
    }

    public bool RewardedAdReady()
    {
        return Advertisement.IsReady("rewardedVideo") && ((Time.realtimeSinceStartup - lastAdWatchTime) > adWatchInterval);
    }

    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                // Only a finished view restarts the cooldown; a skipped or failed view leaves it
                // unchanged.
                lastAdWatchTime = Time.realtimeSinceStartup;
                adInvoker.OnSuccessEvent.Invoke();
                break;
            case ShowResult.Skipped:
            case ShowResult.Failed:
                adInvoker.OnFailEvent.Invoke();
                break;
        }

    }

}
