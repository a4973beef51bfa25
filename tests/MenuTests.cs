/*
 * Drives the main menu through Play, which starts the game from a saved-prefs file and then runs
 * typed commands, and checks the menu's settings, quit dialogue, links, life cash, level
 * selection, level loading and interstitials. Each test reads results from shown objects, label
 * texts, the log, PlayerPrefs and the audio statics. Waits are in seconds, so several tests pin
 * timings by checking just before and just after a step.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class MenuTests
{
    [Fact]
    public void Job05_SoundAndMusicTogglesAreSavedAndReadBack()
    {
        // The leading short wait lets the menu finish starting before the first click; most tests
        // begin this way.
        var p = new Play("term", 1).Do("wait 0.1", "click Main_Menu setting", "toggle soundToggle off", "toggle musicToggle off");
        Assert.True(p.Shown("soundOff"));
        Assert.False(p.Shown("soundOn"));
        Assert.True(p.Shown("musicOff"));
        Assert.Equal(0, PlayerPrefs.GetInt("SFX"));
        Assert.Equal(0, PlayerPrefs.GetInt("BackgroundSound"));
        Assert.False(p.Get<AudioSource>("planeSound").isPlaying);
        Assert.False(p.Get<AudioSource>("bgMusic").isPlaying);

        // Restart puts every static back to its first value, so the zeros read next can only come
        // from the saved prefs.
        p.Restart().Do("wait 0.1");
        Assert.Equal(0, MyAudioSettings.soundEffects);
        Assert.Equal(0, MyAudioSettings.background);
        Assert.True(p.Shown("musicOff"));
        Assert.False(p.Get<AudioSource>("bgMusic").isPlaying);
    }

    [Fact]
    public void Job06_BackOpensTheQuitDialogueNoClosesItYesQuits()
    {
        // The dialogue is still hidden 0.9 s after the key and shown by 1.1 s, so it opens within
        // that window.
        var p = new Play("term", 1).Do("wait 0.1", "key escape", "wait 0.9");
        Assert.False(p.Shown("quitDialogue"));
        p.Do("wait 0.2");
        Assert.True(p.Shown("quitDialogue"));
        Assert.False(p.Shown("menu"));

        p.Do("wait 1", "key escape", "wait 1.1");
        Assert.False(p.Shown("quitDialogue"));
        Assert.True(p.Shown("menu"));

        // Each round waits a second before pressing the key again, and No leaves the menu shown
        // and the game running.
        p.Do("wait 1", "key escape", "wait 1.1", "click Main_Menu noButton", "wait 1.1");
        Assert.True(p.Shown("menu"));
        Assert.False(p.Over);

        // Yes flushes analytics exactly once and ends the run.
        p.Do("wait 1", "key escape", "wait 1.1", "click Main_Menu yesButton");
        Assert.Equal(1, p.Count("analytics: events flushed"));
        Assert.True(p.Over);
    }

    [Fact]
    public void Job07_MoreGamesAndShare()
    {
        var p = new Play("term", 1).Do("wait 0.1", "click Main_Menu more", "click Main_Menu share");
        // Each link is logged exactly once: one opens the developer's store page, the other shares
        // the title with the app's page.
        Assert.Equal(1, p.Count("open url: https://play.google.com/store/apps/developer?id=Example+Studio"));
        Assert.Equal(1, p.Count("share: Airplane Real Flight Simulator https://play.google.com/store/apps/details?id=com.example.skyapp"));
    }

    [Fact]
    public void Job13_LifeCashLabelsAndTheAdForLifeDialogue()
    {
        // With 5000 saved, the ad-for-life dialogue is already open at start, so it can be closed
        // and reopened here.
        var p = new Play("term", 1, "health_Index", 5000).Do("wait 0.1");
        Assert.Equal("0", p.Text("life_cash_menu"));
        Assert.True(p.Shown("ad_life_dialogue"));
        p.Do("click Store_Manager close_ad_life_dialogue");
        Assert.False(p.Shown("ad_life_dialogue"));
        // The reward bundle leaves 50000 saved and shown, and closes the dialogue.
        p.Do("click Store_Manager Show_ad_life_dialogue", "click Store_Manager reward_life_Bundle1");
        Assert.Equal("50000", p.Text("life_cash_Store"));
        Assert.Equal(50000, PlayerPrefs.GetInt("health_Index"));
        Assert.False(p.Shown("ad_life_dialogue"));
    }

    [Fact]
    public void Job14_EachFullSixMinutesGiveLifeCash()
    {
        // 13 minutes hold two full six-minute steps; from the base of 30000 that gives 50000, so
        // each step is worth 10000.
        var p = new Play("term", 1, "lastTime", Play.MinutesAgo(13)).Do("wait 0.1");
        Assert.Equal(50000, PlayerPrefs.GetInt("health_Index"));
        Assert.Equal("50000", p.Text("life_cash_menu"));
    }

    [Fact]
    public void Job15_LevelSelectionShowsLocksPriceStatsAndTypesTheObjective()
    {
        // Level 2 is unlocked and level 1 was played, so level 2 can start and costs 10000 while
        // level 3 stays locked.
        var p = new Play("term", 1, "level_Unlocked", 2, "level_played", 1)
            .Do("wait 0.1", "click Main_Menu select_level_dialogue", "click Main_Menu level2_Button");
        Assert.False(p.Shown("levels_disable_buttons1"));
        Assert.True(p.Shown("levels_disable_buttons2"));
        Assert.True(p.Shown("start"));
        Assert.False(p.Shown("start_disable"));
        Assert.Equal("Level Price : 10000", p.Text("missions_Text"));
        Assert.Equal("2", p.Text("level_Number_Text"));
        Assert.Equal("50 %", p.Text("level_Accessories_percent0"));
        // The objective is typed out over time: after 0.5 s only its first two letters are
        // present, and after 9.5 s it is complete.
        p.Do("wait 0.5");
        Assert.Equal("Fl", p.Text("mission1").Substring(0, 2));
        p.Do("wait 9");
        Assert.Equal("Fly through the rings and land.", p.Text("mission1"));

        // A locked level swaps Start for its disabled twin, empties the price and disables the
        // first mission text.
        p.Do("click Main_Menu level3_Button");
        Assert.False(p.Shown("start"));
        Assert.True(p.Shown("start_disable"));
        Assert.Equal("", p.Text("missions_Text"));
        Assert.False(p.Get<UnityEngine.UI.Text>("mission1").enabled);
        Assert.Equal("L", p.Text("mission2"));
    }

    [Fact]
    public void Job16_LoadingALevel()
    {
        // Level 1 is build index 2; the scene has not changed 1.9 s after the load click and has
        // by 2.1 s, while the loading screen shows.
        var p = new Play("term", 1).Do("wait 0.1", "click Main_Menu select_level_dialogue", "click Main_Menu level1_Button",
            "click Main_Menu load_level", "wait 1.9");
        Assert.True(p.Shown("loading"));
        Assert.Equal(1, Application.loadedLevel);
        p.Do("wait 0.2");
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void Job17_ContinueOpensTheStoreThenTheNextLevel()
    {
        // Landing plane0 on the Runway finishes level 1; Continue then returns to build index 1
        // with the store open, not the menu.
        var p = new Play("term", 1).Do("wait 0.1").ToLevel(1)
            .Do("click Game_Manager InstructionClose", "hit Runway plane0", "wait 1", "click Game_Manager Continue", "wait 0.5");
        Assert.Equal(1, Application.loadedLevel);
        Assert.True(p.Shown("store_obj"));
        Assert.False(p.Shown("menu"));
        // The level selection then offers level 2 with Start enabled.
        p.Do("click Store_Manager select_level_dialogue");
        Assert.True(p.Shown("levelsDialogue"));
        Assert.Equal("2", p.Text("level_Number_Text"));
        Assert.True(p.Shown("start"));
    }

    [Fact]
    public void ToggleSavesAreInvertedSoOnSavesOneAndOffZero()
    {
        // Turning each toggle off and on again ends with 1 saved and playing, so on is saved as 1
        // and off as 0.
        var p = new Play("term", 1).Do("wait 0.1", "click Main_Menu setting", "toggle soundToggle off", "toggle soundToggle on",
            "toggle musicToggle off", "toggle musicToggle on");
        Assert.Equal(1, PlayerPrefs.GetInt("SFX"));
        Assert.Equal(1, MyAudioSettings.soundEffects);
        Assert.Equal(1, PlayerPrefs.GetInt("BackgroundSound"));
        Assert.Equal(1, MyAudioSettings.background);
        Assert.True(p.Get<AudioSource>("planeSound").isPlaying);
        Assert.True(p.Get<AudioSource>("bgMusic").isPlaying);
    }

    [Theory]
    [InlineData(5, 0)]
    [InlineData(60, 30000)]
    public void TimeBonusCarriesUnderSixMinutesAndPaysAtMostThreeSteps(double minutes, int bonus)
    {
        // 5 minutes is under one step, so nothing is paid and lastTime keeps its value to carry
        // the minutes over; 60 minutes hold ten steps but only three are paid, 30000, and lastTime
        // is rewritten.
        var lastTime = Play.MinutesAgo(minutes);
        new Play("term", 1, "lastTime", lastTime).Do("wait 0.1");
        Assert.Equal(30000 + bonus, PlayerPrefs.GetInt("health_Index"));
        Assert.Equal(bonus == 0, PlayerPrefs.GetString("lastTime") == lastTime);
    }

    [Fact]
    public void BackClosesTheMenuScreensInOrder()
    {
        // Back closes the cash dialogue, and 2.1 s later it still has not opened the quit
        // dialogue.
        var p = new Play("term", 1).Do("wait 0.1", "click Store_Manager inapp_cash", "key escape");
        Assert.False(p.Shown("inapp_cash_dialogue"));
        p.Do("wait 2.1");
        Assert.False(p.Shown("quitDialogue"));

        // Back from the level selection that was opened from the store goes back to the store, not
        // to the menu.
        p.Do("click Main_Menu store_View", "wait 2.1", "click Main_Menu select_level_dialogue", "key escape", "wait 1.1");
        Assert.False(p.Shown("levelsDialogue"));
        Assert.True(p.Shown("store_obj"));
        p.Do("wait 1", "click Store_Manager Show_ad_life_dialogue", "key escape", "wait 1.1");
        Assert.False(p.Shown("ad_life_dialogue"));
        Assert.True(p.Shown("store_obj"));
        p.Do("wait 1", "key escape", "wait 1.1");
        Assert.False(p.Shown("store_obj"));
        Assert.True(p.Shown("menu"));

        // Back from the settings goes back to the menu without opening the quit dialogue.
        p.Do("wait 1", "click Main_Menu setting", "key escape", "wait 1.1");
        Assert.False(p.Shown("settingDialogue"));
        Assert.True(p.Shown("menu"));
        Assert.False(p.Shown("quitDialogue"));
    }

    [Theory]
    [InlineData(1, 10000)]
    [InlineData(2, 10000)]
    [InlineData(3, 20000)]
    [InlineData(4, 30000)]
    [InlineData(5, 40000)]
    [InlineData(6, 50000)]
    public void EachLevelCostsItsPriceOnceInOrder(int level, int price)
    {
        // With one less than the price, loading is refused and the ad-for-life dialogue opens
        // instead; it is closed first because it is already open at start with little cash.
        var menu = new Play("term", 1, "level_Unlocked", 6, "level_played", level - 1, "health_Index", price - 1)
            .Do("wait 0.1", "click Store_Manager close_ad_life_dialogue", "click Main_Menu select_level_dialogue",
                "click Main_Menu level" + level + "_Button", "click Main_Menu load_level");
        Assert.Equal("Level Price : " + price, menu.Text("missions_Text"));
        Assert.True(menu.Shown("ad_life_dialogue"));
        Assert.False(menu.Shown("loading"));

        // With exactly the price, entering the scene leaves 0 cash and records the level as
        // played.
        var p = new Play("term", 1, "level_played", level - 1, "health_Index", price).InScene(level + 1);
        Assert.Equal("CASH: 0", p.Text("life_Health"));
        Assert.Equal(level, PlayerPrefs.GetInt("level_played"));
        // Restarting the same level charges nothing more and raises no Alert, so each level is
        // paid once.
        p.Do("click Game_Manager onRestartClick", "wait 0.1");
        Assert.Equal("CASH: 0", p.Text("life_Health"));
        Assert.False(p.Shown("Alert"));
    }

    [Fact]
    public void EveryThirdLevelLoadShowsAnInterstitial()
    {
        var p = new Play("term", 1);
        // Only the third load of level 1 shows an interstitial, 0.15 s after the load click; each
        // round goes back to the menu through onMenuClick.
        foreach (var shown in new[] { false, false, true })
        {
            p.Do("wait 0.1", "click Main_Menu select_level_dialogue", "click Main_Menu level1_Button", "click Main_Menu load_level", "wait 0.15");
            Assert.Equal(shown, Advertisement.interstitial != null);
            p.Do("wait 2", "click Game_Manager onMenuClick");
        }
    }
}
