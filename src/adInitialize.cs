/*
 * Initializes the ad SDKs once per app run and exposes wrappers that UI elements or other scripts
 * can call to show or hide ads. Awake checks the static initializeOnce flag, which every instance
 * shares. Only the first adInitialize to wake sets the banner position and starts the banner,
 * interstitial and Unity Ads setups. Later instances, such as ones in reloaded scenes, skip this
 * step. Each public method forwards one call to AdsManager.Instance and logs any exception against
 * this component instead of letting it propagate.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;
using UnityEngine.Monetization;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using Facebook.Unity;
using AudienceNetwork;

public class adInitialize : MonoBehaviour {

    /// <summary>
    /// It is static, so it lasts for the life of the process across scene loads, and the first
    /// Awake clears it.
    /// </summary>
    public static bool initializeOnce = true;

    //Ad
    [SerializeField] private string BannerId; //store here your BannerId
    [SerializeField] private string InterstitialId; //store here your InterstitialId
    [SerializeField] private string unityid; //store here your UnityId
    [SerializeField] private string heyzappid; //store here your HeyZap AppId
    [SerializeField] private string admobRewardedVideo;
    public string smallNativeID;
    public string mediumNativeID;
    public string largeNativeID;

    public int smallheight =80;
    public int smallwidth =280;
    public int mediumheight =132;
    public int mediumwidth =280;
    public int largeheight =250;
    public int largewidth =280;

    private void Awake() {
        // Runs on every Awake, outside the once-only guard, so time is unpaused even when
        // initialization is skipped.
        Time.timeScale = 1;
        if (initializeOnce) {
            initializeOnce = false;
            try {
                //AdsManager methods --- *do not deleted this method!!
                AdsManager.BannerAtTop=true;
				AdsManager.Instance.initAdmobBanner(BannerId);
				AdsManager.Instance.initAdmobInterstitial(InterstitialId);
				AdsManager.Instance.InitUnityadd(unityid);
			}
			catch(Exception e) {
				Debug.LogException(e,this);
			}
		}
	}

    public void hideInterstitial()
    {
        try
        {
            AdsManager.Instance.HideAdmobInterstitial();
        }
        catch (Exception e)
        {
            Debug.LogException(e, this);
        }
    }
    /// <summary>
    /// Passes the serialized admobRewardedVideo id, while showAdmobRewarded takes no id.
    /// </summary>
    public void requestAdmobRewarded() {
		try {
			AdsManager.Instance.RequestRewardBasedVideo(admobRewardedVideo);
		}
		catch(Exception e) {
			Debug.LogException(e,this);
		}
    }
	public void showAdmobRewarded() {
		try {
			AdsManager.Instance.ShowRewardBasedVideo();
        }
		catch(Exception e) {
			Debug.LogException(e,this);
        }
    }
    public void showAdmobBanner() {
		try {
			AdsManager.Instance.showBanner();
        }
		catch(Exception e) {
			Debug.LogException(e,this);
        }
    }
    public void hideSmallNativeAd() {

		try {

			AdsManager.Instance.hideSmallNativeAd();

		}
		catch(Exception e) {

			Debug.LogException(e,this);
		}

	}
    public void hideMediumNativeAd()
    {

        try
        {

            AdsManager.Instance.hideMediumNativeAd();

        }
        catch (Exception e)
        {

            Debug.LogException(e, this);
        }

    }
    public void hideLargeNativeAd()
    {

        try
        {

            AdsManager.Instance.hideLargeNativeAd();

        }
        catch (Exception e)
        {

            Debug.LogException(e, this);
        }
        print("hide large native ad");
    }
    public void hideAdmobBanner() {
		try {
			AdsManager.Instance.hideBanner();
        }
		catch(Exception e) {
			Debug.LogException(e,this);
        }
    }
    public void showAdmobInterstitial() {
		try {
			AdsManager.Instance.ShowInterstitial();
        }
		catch(Exception e) {
			Debug.LogException(e,this);
        }
    }
    public void showUnityAD() {
		try {
			AdsManager.Instance.ShowUnityADS();
        }
		catch(Exception e) {
			Debug.LogException(e,this);
        }
    }
	public void showHeyzap() {
		try {
			AdsManager.Instance.heyzapShow();
        }
		catch(Exception e) {
			Debug.LogException(e,this);
        }
    }
	public void showTestSuite() {
		try {
			AdsManager.Instance.showTestSuite();
        }
		catch(Exception e) {
			Debug.LogException(e,this);
        }
    }

}
