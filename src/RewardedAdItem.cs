/*
 * Button hook that asks RewardedAd to show an ad on click. When no ad is ready, nothing happens
 * and neither event fires.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Events;
using UnityEngine.UI;

public class RewardedAdItem : MonoBehaviour
{

    public UnityEvent OnSuccessEvent;
    public UnityEvent OnFailEvent;

    private Button button;

    private void Start()
    {
        button = GetComponent<Button>();
        button.onClick.AddListener(ShowAd);
    }

    public void ShowAd()
    {
        RewardedAd.instance.ShowRewardedAd(this);
    }
}
