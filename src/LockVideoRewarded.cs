/*
 * Stores its own object so GameManager.RewardedVideo hides it after the reward.
 */
using UnityEngine;

public class LockVideoRewarded : MonoBehaviour {

    public Admob_Runner Ads;

    public void ShowVideoRewarded()
    {
        GlobalData.CloseObjectRewardedVideo = gameObject;
        Ads.ShowRewardedVideo();
    }
}
