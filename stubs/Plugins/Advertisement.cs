// Stand-in for the ad networks' SDKs (banner, interstitial, native ads, Unity and rewarded videos):
// no ad is fetched. It keeps what is on screen for the host's screen, writes each call to the log,
// and answers a video as finished once initialized, as failed before.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public static class Advertisement
    {
        public static bool isInitialized;
        /// <summary>What is on screen: the banner's place and the interstitial, null when none.</summary>
        public static string banner, interstitial;

        public static void Initialize(string gameId)
        {
            isInitialized = true;
            Debug.Log("ad: initialized " + gameId);
        }

        public static void Load(string placementId) { Debug.Log("ad: loaded " + placementId); }

        public static void Show(string placementId, Action<ShowResult> callback)
        {
            var result = isInitialized ? ShowResult.Finished : ShowResult.Failed;
            Debug.Log("ad: video " + placementId + " " + result);
            callback?.Invoke(result);
        }

        public static void ShowBanner(string adUnitId, bool atTop)
        {
            banner = atTop ? "top" : "bottom";
            Debug.Log("ad: banner " + adUnitId + " shown at the " + banner);
        }

        public static void HideBanner()
        {
            banner = null;
            Debug.Log("ad: banner hidden");
        }

        public static void ShowInterstitial(string adUnitId)
        {
            interstitial = adUnitId;
            Debug.Log("ad: interstitial " + adUnitId + " shown");
        }

        public static void HideInterstitial()
        {
            interstitial = null;
            Debug.Log("ad: interstitial hidden");
        }

        public static void HideNative(string size) { Debug.Log("ad: " + size + " native ad hidden"); }

        public static void ShowTestSuite() { Debug.Log("ad: test suite shown"); }
    }
}
