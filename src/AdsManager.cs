using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Every ad the game shows goes through here: banner, interstitial, native ads, Unity videos (the
/// Heyzap calls show one too) and rewarded videos. A finished rewarded video hands its reward back
/// to the scene that asked for it; a skipped or failed one grants nothing.
/// </summary>
public class AdsManager
{
    public static bool BannerAtTop;
    static AdsManager instance;
    string bannerId, interstitialId, rewardedVideoId;

    /// <summary>
    /// Made on first use and kept for the whole run, across scenes.
    /// </summary>
    public static AdsManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new AdsManager();
            }
            return instance;
        }
    }

    public void initAdmobBanner(string id) { bannerId = id; }
    public void initAdmobInterstitial(string id) { interstitialId = id; }
    public void InitUnityadd(string id) { Advertisement.Initialize(id); }

    public void showBanner() { Advertisement.ShowBanner(bannerId, BannerAtTop); }
    public void hideBanner() { Advertisement.HideBanner(); }
    public void ShowInterstitial() { Advertisement.ShowInterstitial(interstitialId); }
    public void HideAdmobInterstitial() { Advertisement.HideInterstitial(); }

    public void hideSmallNativeAd() { Advertisement.HideNative("small"); }
    public void hideMediumNativeAd() { Advertisement.HideNative("medium"); }
    public void hideLargeNativeAd() { Advertisement.HideNative("large"); }
    public void showTestSuite() { Advertisement.ShowTestSuite(); }

    public void ShowUnityADS() { Advertisement.Show("video", null); }
    public void heyzapShow() { Advertisement.Show("video", null); }
    public void showUnityHeyzap() { Advertisement.Show("video", null); }

    public void RequestRewardBasedVideo(string id)
    {
        rewardedVideoId = id;
        Advertisement.Load(id);
    }
    public void ShowRewardBasedVideo() { Advertisement.Show(rewardedVideoId, reward); }
    public void showRewardedUnity() { Advertisement.Show("rewardedVideo", reward); }

    /// <summary>
    /// The skip-level video: Game_Manager.Update waits for "SkipLevel" 2.
    /// </summary>
    public void ShowRewardedUnityADS()
    {
        Advertisement.Show("rewardedVideo", result =>
        {
            if (result == ShowResult.Finished)
            {
                PlayerPrefs.SetInt("SkipLevel", 2);
            }
        });
    }

    void reward(ShowResult result)
    {
        // Only a level or the menu takes a reward.
        if (result != ShowResult.Finished || (Game_Manager.instance == null && Store_Manager.instance == null))
        {
            return;
        }
        // In a level the flag set before the video tells life cash from fuel; in the menu it tells
        // coins from life cash.
        if (Game_Manager.instance != null)
        {
            if (Game_Manager.ad_bonus_health)
            {
                Game_Manager.instance.bonus_health_granted();
            }
            else
            {
                Game_Manager.instance.bonus_fuel_granted(Store_Manager.fuel_amount);
            }
        }
        else if (Store_Manager.coin_reward)
        {
            Store_Manager.instance.Update_Cash(10000);
        }
        else
        {
            Store_Manager.instance.reward_life();
        }
    }
}
