/*
 * Loads and shows rewarded video ads. Start initializes Mobile Ads and loads the first ad. Each
 * watch method records which reward the adReward object should apply, then shows the ad if one is
 * loaded.
 */
using UnityEngine;

using GoogleMobileAds.Api;

public class googleAD : MonoBehaviour
{
    adReward reward;
    private RewardBasedVideoAd rewardBasedVideo;

    // Use this for initialization
    void Start()
    {
        reward = GameObject.Find("adReward").GetComponent<adReward>();
        string appId = "ca-app-pub-0000000000000000~0000000000";
        MobileAds.Initialize(appId);
        rewardBasedVideo = RewardBasedVideoAd.Instance;
        this.RequestRewardBasedVideo();

    }
    public void RequestRewardBasedVideo()
    {

        string adUnitId = "ca-app-pub-0000000000000000/0000000001";
        AdRequest request = new AdRequest.Builder().Build();
        rewardBasedVideo.LoadAd(request, adUnitId);


    }

    /// <summary>
    /// Loads a different ad unit into the same shared rewarded-video instance.
    /// </summary>
    public void RequestRewardBasedVideo2()
    {

        string adUnitId = "ca-app-pub-0000000000000000/0000000002";
        AdRequest request = new AdRequest.Builder().Build();
        rewardBasedVideo.LoadAd(request, adUnitId);


    }



    public void watchAds1()
    {

        // adType is set even when no ad is loaded and nothing is shown.
        reward.adType = 1;
        if (rewardBasedVideo.IsLoaded())
        {
            rewardBasedVideo.Show();
        }
    }

    public void watchAds2()
    {

        reward.adType = 2;
        if (rewardBasedVideo.IsLoaded())
        {
            rewardBasedVideo.Show();
        }
    }
}
