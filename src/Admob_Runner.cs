using UnityEngine;
using GoogleMobileAds.Api;
using System;

/// <summary>
/// Owns the banner, interstitial and rewarded-video ads. All three are requested once in Start.
/// </summary>
public class Admob_Runner : MonoBehaviour {

    private BannerView bannerView;
    private InterstitialAd interstitial;
    private RewardBasedVideoAd videoView;

    public string _bannerId;
    public string _interstitialId;
    public string _videoId;


    private void Start()
    {
        RequestBanner();
        RequestInterstitial();
        LoadRewardedVideoAd();
    }

    // The ads go with the scene; the video singleton stays, so its handler is taken off.
    private void OnDestroy()
    {
        bannerView.Destroy();
        interstitial.Destroy();
        videoView.OnAdRewarded -= VideoHandelReward;
    }

    private void RequestBanner()
    {
        bannerView = new BannerView(_bannerId, AdSize.SmartBanner, AdPosition.Bottom);
        AdRequest request = new AdRequest.Builder().Build();
        bannerView.LoadAd(request);
    }

    private void RequestInterstitial()
    {
        interstitial = new InterstitialAd(_interstitialId);
        // Each call builds a new InterstitialAd, so the closed handler is attached to the fresh
        // instance.
        interstitial.OnAdClosed += InterstitialHandelClosed;
        AdRequest request = new AdRequest.Builder().Build();
        interstitial.LoadAd(request);
    }

    private void LoadRewardedVideoAd()
    {
        videoView = RewardBasedVideoAd.Instance;
        AdRequest request = new AdRequest.Builder().Build();
        videoView.LoadAd(request, _videoId);       
        videoView.OnAdRewarded -= VideoHandelReward;
        videoView.OnAdRewarded += VideoHandelReward;
    }

    private void InterstitialHandelClosed(object sender, EventArgs args)
    {
        // A shown ad is done with once closed; ShowInterstitial requests the next one itself.
        ((InterstitialAd)sender).Destroy();
        print("Interstitial closed");
    }

    private void VideoHandelReward(object sender, EventArgs args)
    {
        // GameManager is looked up at reward time because this object holds no reference to it.
        FindObjectOfType<GameManager>().RewardedVideo();
        print("Rewarded Video");
    }

    public void ShowInterstitial()
    {
        // If nothing has loaded, no ad is shown and the unloaded one is destroyed. Either way a new
        // request follows, so the next call has a fresh ad.
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
        else
        {
            interstitial.Destroy();
        }
        RequestInterstitial();
    }

    public void ShowRewardedVideo()
    {
        // Same pattern as the interstitial: show only if loaded, then request again.
        if (videoView.IsLoaded())
        {
            videoView.Show();
        }
        LoadRewardedVideoAd();
    }
}
