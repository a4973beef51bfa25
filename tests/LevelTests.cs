/*
 * Plays the level scenes end to end through the Play helper. Each test seeds PlayerPrefs as key
 * and value pairs, then enters a level through the menu or straight at a build index. It drives
 * the level with waits, clicks, slider moves, key presses and contacts. It then checks shown
 * objects, texts, saved prefs, counted log lines and static fields of the game's classes.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class LevelTests
{
    /// <summary>Level 2 (build index 3), already paid for, through the menu.</summary>
    static Play InLevel2()
    {
        return new Play("term", 1, "level_Unlocked", 2, "level_played", 2).Do("wait 0.1").ToLevel(2);
    }

    [Fact]
    public void Job18_EntryChargesOnceAndFliesTheChosenPlane()
    {
        var p = new Play("term", 1).Do("wait 0.1", "click Main_Menu play", "wait 4", "click Store_Manager plane1_click",
            "click Store_Manager buy_plane", "click Main_Menu select_level_dialogue", "click Main_Menu level1_Button",
            "click Main_Menu load_level", "wait 2.1");
        Assert.Equal("CASH: 20000", p.Text("life_Health"));
        Assert.Equal(1, PlayerPrefs.GetInt("level_played"));
        Assert.True(p.Shown("instructionBG"));
        Assert.True(p.Shown("plane1"));
        Assert.False(p.Shown("plane0"));
        Assert.True(HeliController.islanded_Success);
        Assert.True(p.Get<SmoothLookAt>("Camera_Start_anim").enabled);

        p.Do("wait 3");
        Assert.True(p.Get<SmoothFollow>("Camera_Start_anim").enabled);
        Assert.False(p.Get<SmoothLookAt>("Camera_Start_anim").enabled);

        // A restart must not take the entry cost a second time, so the cash still reads 20000.
        p.Do("click Game_Manager onRestartClick", "wait 0.1");
        Assert.Equal("CASH: 20000", p.Text("life_Health"));
    }

    [Fact]
    public void Job19_FuelBurnsThenWarnsThenIsRefilled()
    {
        // With full throttle, one of the twelve fuel bars (fuel11) is gone after about 5 s, and at
        // about 51 s the low-fuel alert shows with its sound unmuted.
        var p = InLevel2().Do("slide throtle_Slider 1", "wait 5.1");
        Assert.True(p.Shown("fuel10"));
        Assert.False(p.Shown("fuel11"));
        p.Do("wait 46");
        Assert.True(p.Shown("alert_fuel"));
        Assert.False(p.Get<AudioSource>("fuel_audio").mute);

        p.Do("click Game_Manager close_fuel_bonus");
        Assert.True(p.Shown("fuel_Counter_bg"));
        Assert.False(p.Shown("alert_fuel"));
        // Dismissing the counter and then taking the fuel bonus brings fuel11 back while fuel2
        // stays hidden and the fuel sound is muted; 49 s later the alert shows again.
        p.Do("click fuel_Counter_bg SetActive false", "click Game_Manager Bonus_fuel");
        Assert.True(p.Shown("fuel11"));
        Assert.False(p.Shown("fuel2"));
        Assert.True(p.Get<AudioSource>("fuel_audio").mute);
        p.Do("wait 49");
        Assert.True(p.Shown("alert_fuel"));
    }

    [Fact]
    public void Job20_PauseAndResumeByButtonAndByBack()
    {
        var p = InLevel2().Do("click Game_Manager onPauseClick");
        Assert.True(p.Shown("pauseDialogue"));
        Assert.False(p.Shown("gamePlay"));
        Assert.Equal(1, Time.timeScale);
        // The pause click leaves timeScale at 1 at first, and it reaches 0 within 1.1 s, so the
        // freeze comes after a short delay.
        p.Do("wait 1.1");
        Assert.Equal(0, Time.timeScale);
        p.Do("click Game_Manager onResumeClick");
        Assert.Equal(1, Time.timeScale);
        Assert.False(p.Shown("pauseDialogue"));
        Assert.True(p.Shown("gamePlay"));

        p.Do("key escape");
        Assert.True(p.Shown("pauseDialogue"));
        p.Do("key escape");
        Assert.False(p.Shown("pauseDialogue"));
        Assert.True(p.Shown("joyStick"));
    }

    [Fact]
    public void Job21_LandingCompletesTheLevelWithItsReward()
    {
        // Three sprites collected before landing match the theory row for 3 below: 50000 + 8000 =
        // 58000 cash, 30000 + 10000 = 40000 life cash, an 8000 cash text, and level 3 unlocked.
        var p = InLevel2().Do("enter plane0 sprite0", "enter plane0 sprite1", "enter plane0 sprite2", "hit Runway plane0");
        Assert.False(p.Shown("sprite0"));
        Assert.True(p.Shown("completeDialogue"));
        Assert.False(p.Shown("gamePlay"));
        Assert.Equal(58000, PlayerPrefs.GetInt("p_Cash"));
        Assert.Equal(40000, PlayerPrefs.GetInt("health_Index"));
        Assert.Equal(3, PlayerPrefs.GetInt("level_Unlocked"));
        Assert.Equal("8000", p.Text("cashEarned"));
        Assert.Equal(1, p.Count("sound: completeSound"));
        p.Do("wait 1");
        Assert.Equal(1, p.Count("sound: welldoneSound"));
        Assert.Equal("interstitial-unit", Advertisement.interstitial);
    }

    [Fact]
    public void Job22_ACrashIntoWaterWithFuelLeftFails()
    {
        // Water hit with fuel left counts as a wrong landing, unlike the empty-tank water hit
        // further down, which shows fuel_end_text instead.
        var p = InLevel2().Do("hit plane0 Water");
        Assert.True(collisionDetect.isWaterDetected);
        Assert.True(p.Shown("Wrong_Landing"));
        Assert.True(p.Shown("failedDialogue"));
        Assert.False(p.Shown("gamePlay"));
        Assert.Equal(1, p.Count("sound: failedSound"));
    }

    [Fact]
    public void Job23_RestartMenuNextAndContinueLoadTheirScenes()
    {
        var p = InLevel2();
        var first = Game_Manager.instance;
        p.Do("click Game_Manager onRestartClick", "wait 0.1");
        Assert.Equal(3, Application.loadedLevel);
        // The old manager compares equal to null because it has been destroyed, while instance now
        // holds the manager from the reloaded scene.
        Assert.True(first == null);
        Assert.True(Game_Manager.instance != null);
        // Each button is pressed from level 2 and must load build index 1, with isLevel_Continue
        // true only after Continue; enableSlider 3 then returns to level 2 for the next button.
        foreach (var button in new[] { "onMenuClick", "onNextClick", "Continue" })
        {
            p.Do("click Game_Manager " + button, "wait 0.3");
            Assert.Equal(1, Application.loadedLevel);
            Assert.Equal(button == "Continue", Game_Manager.isLevel_Continue);
            p.Do("click SliderMgr enableSlider 3", "wait 0.1");
        }
    }

    [Fact]
    public void Job24_SkipLevelUnlocksItAndReturnsToTheLevelSelection()
    {
        var p = InLevel2().Do("click Game_Manager skipLevel", "wait 0.5");
        Assert.Equal(3, PlayerPrefs.GetInt("level_Unlocked"));
        Assert.Equal(1, Application.loadedLevel);
        Assert.True(p.Shown("levelsDialogue"));
        Assert.Equal(0, PlayerPrefs.GetInt("isLevelSelectionEnable"));
    }

    [Fact]
    public void Job25_OutOfLifeCashARewardedAdRefundsTheEntryAndReloads()
    {
        // Entering level 2 (build index 3) with level_played 1 and only 5000 life cash brings up
        // the Alert instead of gameplay.
        var p = new Play("term", 1, "level_played", 1, "health_Index", 5000).InScene(3);
        Assert.True(p.Shown("Alert"));
        Assert.False(p.Shown("gamePlay"));
        // The purchase is logged as unpaid, so the Alert stays. A rewarded ad then reloads the
        // scene showing 5000, and once StoreBilling.answerPaid is set the second bundle raises the
        // cash to 100000.
        p.Do("click Game_Manager Buy_player_Health");
        Assert.Equal(1, p.Count("purchase health_bundle1: unpaid"));
        Assert.True(p.Shown("Alert"));

        p.Do("click Game_Manager Bonus_health", "wait 0.1");
        Assert.Equal(3, Application.loadedLevel);
        Assert.Equal("CASH: 5000", p.Text("life_Health"));
        Assert.False(p.Shown("Alert"));

        StoreBilling.answerPaid = true;
        p.Do("click Game_Manager Buy_player_Health2", "wait 0.1");
        Assert.Equal("CASH: 100000", p.Text("life_Health"));
    }

    [Fact]
    public void Job26_CheckpointSoundsOnceAndBrakeHolds()
    {
        var p = InLevel2();
        Assert.Equal(0, p.Count("sound: passThroughSound"));
        p.Do("enter plane0 squareCheckPoint", "wait 0.5", "enter plane0 squareCheckPoint", "wait 0.5");
        Assert.Equal(1, p.Count("sound: passThroughSound"));
        p.Do("click Game_Manager BreakPressedDown");
        Assert.True(Game_Manager.isBreakPressed);
        p.Do("click Game_Manager BreakPressedUp");
        Assert.False(Game_Manager.isBreakPressed);
    }

    [Fact]
    public void Job27_ArrowsBlinkInTurn()
    {
        // The arrows swap about every 0.7 s: Arrow1 is off after one interval and back on after
        // two.
        var p = InLevel2().Do("wait 0.7");
        Assert.False(p.Get<MeshRenderer>("Arrow1").enabled);
        Assert.True(p.Get<MeshRenderer>("Arrow2").enabled);
        p.Do("wait 0.7");
        Assert.True(p.Get<MeshRenderer>("Arrow1").enabled);
        Assert.False(p.Get<MeshRenderer>("Arrow2").enabled);
    }

    /// <summary>
    /// Each row sets the collected count just before landing. Score rises by 2000 per object up to
    /// 10000 at 4, and stars run 1, 1, 2, 2, 3. Life cash is paid only from 3 objects on (10000,
    /// then 20000), and 5 objects earn nothing. The baselines are 50000 cash and 30000 life cash.
    /// </summary>
    [Theory]
    [InlineData(0, 2000, 1, 0)]
    [InlineData(1, 4000, 1, 0)]
    [InlineData(2, 6000, 2, 0)]
    [InlineData(3, 8000, 2, 10000)]
    [InlineData(4, 10000, 3, 20000)]
    [InlineData(5, 0, 0, 0)]
    public void CompletionRewardGoesByCollectedObjects(int count, int score, int stars, int lifeCash)
    {
        var p = new Play("term", 1, "level_played", 2).InScene(3);
        Game_Manager.sprite_obj_count = count;
        p.Do("hit Runway plane0", "wait 1");
        Assert.Equal(50000 + score, PlayerPrefs.GetInt("p_Cash"));
        Assert.Equal(30000 + lifeCash, PlayerPrefs.GetInt("health_Index"));
        Assert.Equal(stars, Enumerable.Range(0, 3).Count(i => p.Shown("stars_on_Complete" + i)));
        Assert.Equal(stars, p.Count("sound: starSound"));
    }

    [Fact]
    public void FuelBurnsOnlyAfterTheThrottleAndNotWhilePausedAndAnEmptyTankStopsTheEngine()
    {
        // 5.5 s without throttle, and then 6 s paused with the throttle on, both leave all twelve
        // fuel bars.
        var p = new Play("term", 1, "level_played", 2).InScene(3).Do("wait 5.5");
        Assert.Equal(12, Enumerable.Range(0, 12).Count(i => p.Shown("fuel" + i)));
        p.Do("slide throtle_Slider 1", "click Game_Manager onPauseClick", "wait 6");
        Assert.Equal(12, Enumerable.Range(0, 12).Count(i => p.Shown("fuel" + i)));

        p.Do("click Game_Manager onResumeClick", "wait 50");
        Assert.True(p.Shown("alert_fuel"));
        p.Do("key escape");
        Assert.False(p.Shown("alert_fuel"));
        Assert.True(p.Shown("fuel_Counter_bg"));
        Assert.False(p.Shown("pauseDialogue"));

        // With the counter dismissed and no refill, 16 more seconds end the flight:
        // islanded_Success turns false and the fuel sound is muted. A water hit then reads as
        // running out of fuel, not as a wrong landing.
        p.Do("click fuel_Counter_bg SetActive false", "wait 16");
        Assert.False(HeliController.islanded_Success);
        Assert.True(p.Get<AudioSource>("fuel_audio").mute);
        p.Do("hit plane0 Water", "wait 0.1");
        Assert.True(p.Shown("fuel_end_text"));
        Assert.False(p.Shown("Wrong_Landing"));
    }

    [Fact]
    public void SceneryCrashShowsWrongLandingAndTimeOverFailsWithNeitherPanel()
    {
        var p = new Play("term", 1, "level_played", 2).InScene(3).Do("hit plane0 Scenery", "wait 0.1");
        Assert.True(collisionDetect.environment_collision);
        Assert.True(p.Shown("Wrong_Landing"));

        // After a restart, 181 s without landing passes the mission time limit; that failure shows
        // failedDialogue but neither the wrong-landing panel nor the fuel panel.
        p.Do("click Game_Manager onRestartClick", "wait 181");
        Assert.True(plane_activator.is_missionTimeOver);
        Assert.True(p.Shown("failedDialogue"));
        Assert.False(p.Shown("Wrong_Landing"));
        Assert.False(p.Shown("fuel_end_text"));
    }

    [Fact]
    public void BackClosesTheInstructionThenTheLandingPanelBeforePausing()
    {
        // In build index 2 the first escape only closes the instruction, the second closes the
        // landing panel, and only the third one pauses.
        var p = new Play("term", 1).InScene(2).Do("key escape");
        Assert.False(p.Shown("instructionBG"));
        Assert.False(p.Shown("pauseDialogue"));
        p.Do("enter plane0 Runway");
        Assert.True(p.Shown("landingInstructionPanel"));
        p.Do("key escape");
        Assert.False(p.Shown("landingInstructionPanel"));
        Assert.False(p.Shown("pauseDialogue"));
        p.Do("key escape");
        Assert.True(p.Shown("pauseDialogue"));
    }

    [Fact]
    public void DemoThrottleHintAndSeagullCamera()
    {
        var p = new Play("term", 1).InScene(2);
        Assert.True(p.Shown("hand"));
        p.Do("slide throtle_Slider 0.6", "wait 1.5");
        Assert.False(p.Shown("hand"));
        Assert.Equal(1, PlayerPrefs.GetInt("Demo"));

        // Build index 5 brings up the seagull shot with the main camera off, and 2.6 s later the
        // game runs at half speed.
        p.Do("click SliderMgr enableSlider 5", "wait 2.1");
        Assert.True(p.Shown("segull"));
        Assert.False(p.Get<Camera>("main_Camera").enabled);
        p.Do("wait 2.6");
        Assert.Equal(0.5f, Time.timeScale);
    }
}
