/*
 * Drives the first run of the game through the Play helper. A fresh start shows the privacy
 * agreement, and its start button only goes on once the toggle is on. It then stores term = 1 and
 * loads build index 1, and every later start goes straight to the menu. The ad buttons are each
 * checked through the Advertisement fields they set and the log lines they leave.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class AgreementTests
{
    [Fact]
    public void Job01_FirstStartShowsTheAgreementAndStartNeedsTheToggle()
    {
        var p = new Play().Do("click Agreemrnt startbtn");
        Assert.True(p.Shown("Agreement"));
        Assert.Equal("You should agree with our privacy policy to play the game. Thanks", p.Text("startText"));
        // HasKey is checked rather than GetInt, because a missing key and a stored 0 both read as
        // 0, and the refused click must write no key at all.
        Assert.False(PlayerPrefs.HasKey("term"));

        GameObject agreement = p["Agreement"], loading = p["loading"];
        p.Do("toggle startt on", "click Agreemrnt startbtn");
        Assert.Equal(1, PlayerPrefs.GetInt("term"));
        Assert.False(agreement.activeSelf);
        Assert.True(loading.activeSelf);
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void Job02_ALaterStartGoesStraightToTheMenu()
    {
        var p = new Play().Do("toggle startt on", "click Agreemrnt startbtn").Restart();
        Assert.Equal(1, Application.loadedLevel);
        Assert.True(p.Shown("Main_Menu"));
    }

    [Fact]
    public void Job03_PrivacyOpensThePolicy()
    {
        var p = new Play().Do("click Agreemrnt Privacy");
        Assert.Equal(1, p.Count("open url: https://studio-policies.example/2018/09/services-conditions.html"));
    }

    [Fact]
    public void Job04_AdsAreSetUpOnceAndEachWrapperReachesAdsManager()
    {
        var p = new Play().Do("click adInitialize showAdmobBanner");
        Assert.Equal("top", Advertisement.banner);
        p.Do("click adInitialize hideAdmobBanner", "click adInitialize showAdmobInterstitial");
        Assert.Null(Advertisement.banner);
        Assert.Equal("interstitial-unit", Advertisement.interstitial);
        p.Do("click adInitialize hideInterstitial");
        Assert.Null(Advertisement.interstitial);

        p.Do("click adInitialize showUnityAD", "click adInitialize showHeyzap", "click adInitialize requestAdmobRewarded",
            "click adInitialize showAdmobRewarded", "click adInitialize hideSmallNativeAd", "click adInitialize hideMediumNativeAd",
            "click adInitialize hideLargeNativeAd", "click adInitialize showTestSuite");
        Assert.Equal(2, p.Count("ad: video video Finished"));
        Assert.Equal(1, p.Count("ad: loaded rewarded-unit"));
        Assert.Equal(1, p.Count("ad: video rewarded-unit Finished"));
        Assert.DoesNotContain(p.Log, l => l.StartsWith("exception"));
        foreach (var size in new[] { "small", "medium", "large" })
            Assert.Equal(1, p.Count("ad: " + size + " native ad hidden"));
        Assert.Equal(1, p.Count("ad: test suite shown"));

        // Going back to build index 0 shows adInitialize again, and the single "initialized" line
        // shows the ad setup is not repeated on that return.
        p.Do("click SliderMgr enableSlider 0", "wait 0.1");
        Assert.True(p.Shown("adInitialize"));
        Assert.Equal(1, p.Count("ad: initialized unity-game"));
    }
}
