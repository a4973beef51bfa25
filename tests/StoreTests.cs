/*
 * Exercises the store through Play: the timed opening of the store, browsing planes, buying with
 * saved cash, the cash and life dialogues, and rewarded ads. Results are read from shown objects,
 * label texts, the log and PlayerPrefs, on a base of 50000 cash and 30000 life cash when nothing
 * else is saved. StoreBilling.answerPaid and Advertisement.isInitialized are set by the tests
 * themselves to choose whether a purchase is paid or an ad finishes.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class StoreTests
{
    /// <summary>
    /// Starts with the given prefs, presses Play and waits 4 s, long enough for the store's opening
    /// sequence to end.
    /// </summary>
    static Play InStore(params object[] prefs)
    {
        return new Play(prefs).Do("wait 0.1", "click Main_Menu play", "wait 4");
    }

    [Fact]
    public void Job08_PlayOpensTheStoreInItsTimedOrderAndBackShowsTheOwnedPlane()
    {
        // The store replaces the menu by 1.05 s; the interstitial appears between 1.05 and 1.15 s
        // and is gone by 2.95 s, while temploading stays until somewhere between 2.95 and 3.05 s.
        var p = new Play("term", 1).Do("wait 0.1", "click Main_Menu play", "wait 1.05");
        Assert.True(p.Shown("store_obj"));
        Assert.False(p.Shown("menu"));
        Assert.True(p.Shown("temploading"));
        Assert.Null(Advertisement.interstitial);
        p.Do("wait 0.1");
        Assert.Equal("interstitial-unit", Advertisement.interstitial);
        p.Do("wait 1.8");
        Assert.Null(Advertisement.interstitial);
        Assert.True(p.Shown("temploading"));
        p.Do("wait 0.1");
        Assert.False(p.Shown("temploading"));

        // After browsing away, going back to the menu shows the owned plane0, not the one last
        // browsed.
        p.Do("click Store_Manager plane5_click", "click Store_Manager Next_player", "click Main_Menu storeToMenu", "wait 1.1");
        Assert.True(p.Shown("menu"));
        Assert.False(p.Shown("store_obj"));
        Assert.True(p.Shown("static_plane"));
        Assert.True(p.Shown("players0"));
        Assert.False(p.Shown("players6"));

        p.Do("click Main_Menu store_View", "wait 1.1");
        Assert.True(p.Shown("store_obj"));
        Assert.True(p.Shown("next"));
        Assert.Equal("50 %", p.Text("Accessories_percent0"));
    }

    [Fact]
    public void Job09_BrowsingPlanesShowsStatsPriceAndArrows()
    {
        // The next plane shows its stats, a price of 40000 and no owned badge, and the previous
        // arrow appears.
        var p = InStore("term", 1).Do("click Store_Manager Next_player");
        Assert.True(p.Shown("players1"));
        Assert.False(p.Shown("players0"));
        Assert.True(p.Shown("previous"));
        Assert.Equal("60 %", p.Text("Accessories_percent0"));
        Assert.Equal(40f, p.Get<Slider>("Accessories_slider1").value);
        Assert.Equal("40000", p.Text("plane_Price"));
        Assert.True(p.Shown("price_container"));
        Assert.False(p.Shown("owned"));

        // The last plane hides the next arrow, and the first one hides the previous arrow.
        p.Do("click Store_Manager plane5_click", "click Store_Manager Next_player");
        Assert.True(p.Shown("players6"));
        Assert.False(p.Shown("next"));

        p.Do("click Store_Manager plane1_click", "click Store_Manager Previous_player");
        Assert.True(p.Shown("players0"));
        Assert.False(p.Shown("previous"));
        Assert.True(p.Shown("owned"));
    }

    [Fact]
    public void Job10_BuyingAPlaneWithEnoughCash()
    {
        // Buying plane 1 leaves 50000 - 40000 = 10000, marks it owned and shows the button that
        // leads on to the levels.
        var p = InStore("term", 1).Do("click Store_Manager plane1_click", "click Store_Manager buy_plane");
        Assert.Equal(10000, PlayerPrefs.GetInt("p_Cash"));
        Assert.Equal(1, PlayerPrefs.GetInt("plane_1"));
        Assert.True(p.Shown("owned"));
        Assert.True(p.Shown("select_to_level"));
        Assert.False(p.Shown("price_container"));
        Assert.Equal("10000", p.Text("cash_Menu0"));
    }

    [Fact]
    public void Job11_CashDialogueShowsTheVariantsAndABundleIsUnpaidHere()
    {
        // The dialogue shows the first bundle variant, and an unpaid purchase is logged without
        // adding any cash.
        var p = new Play("term", 1).Do("wait 0.1", "click Store_Manager inapp_cash");
        Assert.True(p.Shown("inapp_cash_dialogue"));
        Assert.True(p.Shown("purchase_c_bundle20"));
        Assert.False(p.Shown("purchase_c_bundle21"));
        p.Do("click Store_Manager buy_CoinBundle1");
        Assert.Equal(1, p.Count("purchase coin_bundle1: unpaid"));
        Assert.Equal(50000, PlayerPrefs.GetInt("p_Cash"));
    }

    [Fact]
    public void Job12_RewardedAdsAddCoinsOrLifeCash()
    {
        // Each rewarded ad adds 10000, to cash or to life cash, and closes its dialogue.
        var p = new Play("term", 1).Do("wait 0.1", "click Store_Manager inapp_cash", "click Store_Manager buy_Coins_From_View_add");
        Assert.Equal(60000, PlayerPrefs.GetInt("p_Cash"));
        Assert.False(p.Shown("inapp_cash_dialogue"));
        p.Do("click Store_Manager Show_ad_life_dialogue", "click Store_Manager buy_life_From_View_add");
        Assert.Equal(40000, PlayerPrefs.GetInt("health_Index"));
        Assert.False(p.Shown("ad_life_dialogue"));
    }

    [Fact]
    public void PlanePurchaseBranches()
    {
        // Plane 5 only flashes Coming Soon for about half a second, after which the alert text
        // goes back to Not Enough Cash.
        var p = InStore("term", 1, "p_Cash", 360000).Do("click Store_Manager plane5_click", "click Store_Manager buy_plane");
        Assert.True(p.Shown("alert_cash"));
        Assert.Equal("Coming Soon...!", p.Text("cash_not_enough"));
        p.Do("wait 0.55");
        Assert.False(p.Shown("alert_cash"));
        Assert.Equal("Not Enough Cash !", p.Text("cash_not_enough"));

        p.Do("click Store_Manager plane6_click", "click Store_Manager buy_plane");
        Assert.True(p.Shown("alert_cash"));
        Assert.Equal("Not Enough Cash !", p.Text("cash_not_enough"));

        // Plane 4 costs 360000 - 110000 = 250000; plane 3 is then refused with the alert, since
        // what is left is not enough for it.
        p.Do("wait 0.55", "click Store_Manager plane4_click", "click Store_Manager buy_plane", "click Store_Manager plane3_click",
            "click Store_Manager buy_plane");
        Assert.Equal(110000, PlayerPrefs.GetInt("p_Cash"));
        Assert.Equal(1, PlayerPrefs.GetInt("plane_4"));
        Assert.Equal(0, PlayerPrefs.GetInt("plane_3"));
        Assert.Equal(0, PlayerPrefs.GetInt("plane_5"));
        Assert.True(p.Shown("alert_cash"));
    }

    [Fact]
    public void PurchasesArePaidOnlyByTheTestsOwnCall()
    {
        var p = new Play("term", 1).Do("wait 0.1");
        // With paid answers, the life bundle adds 40000 and coin bundle 2 adds 80000, closes the
        // dialogue, saves AdStatus as false and switches it to its second variant.
        StoreBilling.answerPaid = true;
        p.Do("click Store_Manager buy_life_bundle1_inapp", "click Store_Manager inapp_cash", "click Store_Manager buy_CoinBundle2");
        Assert.Equal(70000, PlayerPrefs.GetInt("health_Index"));
        Assert.Equal(130000, PlayerPrefs.GetInt("p_Cash"));
        Assert.Equal("false", PlayerPrefs.GetString("AdStatus"));
        Assert.False(p.Shown("inapp_cash_dialogue"));
        p.Do("click Store_Manager inapp_cash");
        Assert.True(p.Shown("purchase_c_bundle21"));
    }

    [Fact]
    public void ARewardedAdThatDoesNotFinishGrantsNothing()
    {
        var p = new Play("term", 1).Do("wait 0.1");
        // With ads not initialized, both rewarded ads are logged as Failed and neither balance
        // moves from its base.
        Advertisement.isInitialized = false;
        p.Do("click Store_Manager buy_Coins_From_View_add", "click Store_Manager buy_life_From_View_add");
        Assert.Equal(2, p.Count("ad: video rewardedVideo Failed"));
        Assert.Equal(50000, PlayerPrefs.GetInt("p_Cash"));
        Assert.Equal(30000, PlayerPrefs.GetInt("health_Index"));
    }
}
