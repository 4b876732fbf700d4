/*
 * Plays the gameplay scene through command strings handed to Run, Play and Then from Game, which
 * return what was printed, then checks shown objects, UI values, saved PlayerPrefs, Time.timeScale
 * and printed lines. Steps inside one test share the scene and saved values, so each assert rests
 * on every step before it. Commands click a component's method, step frames, press keys, show
 * objects and send enter, stay or exit events named by tag, as the StartPoint message shows.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>What a player does in the gameplay scene, and the rules beneath it.</summary>
public class GameplayTests : Game
{
    [Fact]
    public void LevelStartsWithSavedBusAtItsPositionBehindTheStartPanel()
    {
        // Car 2 is the saved bus, so only PlayersArray2 is shown, and the Level3 button opens the
        // third level, whose objects are Levels2, with a timer of 80 and health 30.
        PlayerPrefs.SetInt("car", 2);
        Run("click GameManagerMM Level3", "frames 2");
        GameManagerGP game = Find<GameManagerGP>();
        Assert.True(Shown("PlayersArray2") && !Shown("PlayersArray0"));
        Assert.Equal(game.StartingPositions[2].position, game.PlayersArray[2].transform.position);
        Assert.Equal(game.StartingPositions[2].rotation, game.PlayersArray[2].transform.rotation);
        Assert.True(Shown("Levels2") && !Shown("Levels0") && !Shown("Levels3"));
        Assert.Equal(80, game.MyTimer);
        Assert.Equal(30, game.HealthSlider.value);
        Assert.Equal("Drive the passengers to every stop (level 3)", Get<Text>("StartMissionText").text);
        Assert.True(Shown("StartPanel"));
        // The level waits behind the start panel with time stopped until startButton sets
        // timeScale back to 1.
        Assert.Equal(0, Time.timeScale);
        Then("click GameManagerGP startButton");
        Assert.True(!Shown("StartPanel") && Time.timeScale == 1);
    }

    [Fact]
    public void FuelDrainsInScaledTimeAndRefillsWithHealthAtAStation()
    {
        Play(0);
        Image fuel = Get<Image>("fuelmage");
        Slider health = Get<Slider>("HealthSlider");
        float start = fuel.fillAmount;
        // The asserts imply a drain of 1/60 for each unit in the second frames argument: frames 6
        // 1 takes 6/60 = 0.1 off, and frames 1 1 later takes 1/60.
        Then("frames 6 1");
        Assert.Equal(start - 0.1f, fuel.fillAmount, 4);
        health.value = 20;
        Then("stay Fuel 2");
        // Each stay adds 0.8/60 of fuel while 0.02/60 drains, which matches one 0.02 fixed step.
        // Each stay also adds 4 health, so 20 becomes 28 after two stays.
        Assert.Equal(start - 0.1f + 2 * (0.8f - 0.02f) / 60, fuel.fillAmount, 4);
        Assert.Equal(28, health.value);
        Then("stay Fuel", "exit Fuel");
        // A third stay would reach 32, so reading 30 shows health stops there. After exit, only
        // the plain drain is left.
        Assert.Equal(30, health.value);
        float left = fuel.fillAmount;
        Then("frames 1 1");
        Assert.Equal(left - 1f / 60, fuel.fillAmount, 4);
    }

    [Fact]
    public void EscapeAndButtonsPauseAndResume()
    {
        // Escape and PauseGameButton both stop time and show the pause panel, and Escape again or
        // ResumeButton undoes it.
        Play(0, "key Escape", "frames 1");
        Assert.True(Shown("GamePausedPanel") && Time.timeScale == 0);
        Assert.Equal("Paused (level 1)", Get<Text>("pauseText").text);
        Then("key Escape", "frames 1");
        Assert.True(!Shown("GamePausedPanel") && Time.timeScale == 1);
        Then("click GameManagerGP PauseGameButton");
        Assert.True(Shown("GamePausedPanel") && Time.timeScale == 0);
        Then("click GameManagerGP ResumeButton");
        Assert.True(!Shown("GamePausedPanel") && Time.timeScale == 1);
    }

    [Fact]
    public void EmptyFuelFailsTheLevel()
    {
        // Sixty one-unit frames take the full 60/60 of fuel, which fails the level with the
        // driving controls and timer hidden, sound muted and an interstitial printed.
        string printed = Play(0, "frames 60 1");
        Assert.True(Shown("GameFailPanel") && !Shown("Gas") && !Shown("brake") && !Shown("TimerObject"));
        Assert.Equal("Out of fuel or wrecked (level 1)", Get<Text>("failText").text);
        Assert.Contains("GoogleMobileAds: interstitial shown", printed);
        Assert.True(Muted());
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void HittingAnObstacleFailsTheLevelAfterTheDelay()
    {
        // Hitting a gameover tag removes the controls at once, but the fail panel and the muting
        // come only after the further 76 frames.
        Play(0, "enter gameover", "frames 1");
        Assert.True(!Shown("Gas") && !Shown("GameFailPanel") && !Muted());
        Then("frames 76");
        Assert.True(Shown("GameFailPanel") && Muted());
        // Taking the health reward after failing restarts time. Splitting on the phrase gives two
        // parts, so exactly one interstitial is printed over those frames.
        string printed = Then("show HealthRewardRewardedVideo", "click GameManagerGP My_RewardHealth", "frames 100");
        Assert.True(Time.timeScale == 1 && printed.Split("interstitial shown").Length == 2);
    }

    [Fact]
    public void BusStopSeatsPassengersAndMovesTheRouteOn()
    {
        // Entering a stop fills the parking spot and walks a passenger in from below x 2. By 60
        // frames the walker is hidden, and by 100 the route has moved from Points0 to Points1 with
        // the fader shown.
        Play(0, "enter StartPoint", "frames 1");
        Assert.True(Shown("ParkingFill"));
        Transform walker = Get<Transform>("passengerWalk");
        Assert.True(walker.position.x < 2);
        Then("frames 60");
        Assert.False(walker.gameObject.activeSelf);
        Assert.False(Shown("Points1"));
        Then("frames 40");
        Assert.True(Shown("passengers0") && !Shown("passengers20"));
        Assert.True(!Shown("Points0") && Shown("Points1") && Shown("FaderPanel"));
        Then("frames 155");
        Assert.True(!Shown("FaderPanel") && !Shown("ParkingFill"));
        // A second stop shows passengers20 and Points2, so each stop brings on the next passenger
        // group and route point.
        Then("enter StartPoint", "frames 110");
        Assert.True(Shown("passengers20") && Shown("Points2"));
    }

    [Fact]
    public void ReachingTheFinalPointCompletesTheLevel()
    {
        // Finishing slows time to 0.33 and hides the controls at once. The complete panel, the
        // 2000 coins and unlock 1 come only after the 310 frames.
        string printed = Play(0, "show Points2", "enter levelcomplete", "frames 1");
        Assert.Equal(0.33f, Time.timeScale);
        Assert.True(!Shown("Gas") && Muted() && !Shown("GameCompletePanel"));
        printed = Then("frames 310");
        Assert.True(Shown("GameCompletePanel") && Time.timeScale == 0);
        Assert.Equal("Well driven (level 1)", Get<Text>("winningText").text);
        Assert.Contains("GoogleMobileAds: interstitial shown", printed);
        Assert.Equal(2000, PlayerPrefs.GetInt("coins"));
        Assert.Equal(1, PlayerPrefs.GetInt("unlock"));
    }

    [Fact]
    public void ReplayingAnEarlierLevelUnlocksNothing()
    {
        // With unlock already at 3, finishing index 0 still pays 2000 coins but does not lower
        // unlock.
        PlayerPrefs.SetInt("unlock", 3);
        Play(0, "show Points2", "enter levelcomplete", "frames 310");
        Assert.Equal(2000, PlayerPrefs.GetInt("coins"));
        Assert.Equal(3, PlayerPrefs.GetInt("unlock"));
    }

    [Fact]
    public void LevelIndexNineShowsTheSecondCompletePanel()
    {
        // Index 9 ends on the second complete panel after 160 frames, with no interstitial and no
        // coins.
        string printed = Play(9, "show FinalPoint", "enter levelcomplete", "frames 160");
        Assert.True(Shown("GameCompletePanelSecond") && !Shown("GameCompletePanel"));
        Assert.DoesNotContain("interstitial", printed);
        Assert.Equal(0, PlayerPrefs.GetInt("coins"));
    }

    [Theory]
    [InlineData(7, 3)]
    [InlineData(9, 4)]
    public void UpperLevelRouteOpensTheFinalPointAfterItsStops(int level, int stops)
    {
        // Level indexes 7 and 9 take 3 and 4 stops. FinalPoint stays hidden until the last stop,
        // and after it no StartPoint is left active to enter.
        Play(level);
        for (int stop = 0; stop < stops; stop++)
        {
            Assert.False(Shown("FinalPoint"));
            Then("enter StartPoint", "frames 100");
        }
        Assert.True(Shown("FinalPoint"));
        Assert.Contains("no active object tagged StartPoint", Then("enter StartPoint"));
    }

    [Fact]
    public void RestartNextAndMainMenuLeaveTheLevel()
    {
        // Restart reloads GP and saves next as 1, while NextButton and MainmenuButton both go to
        // MainMenu, the latter saving AdsTurn as 1.
        Play(0, "click GameManagerGP RestartButton", "frames 1");
        Assert.Equal("GP", Engine.activeScene);
        Assert.Equal(1, PlayerPrefs.GetInt("next"));
        Then("frames 1", "click GameManagerGP NextButton", "frames 1");
        Assert.Equal("MainMenu", Engine.activeScene);
        Play(0, "click GameManagerGP MainmenuButton", "frames 1");
        Assert.Equal("MainMenu", Engine.activeScene);
        Assert.Equal(1, PlayerPrefs.GetInt("AdsTurn"));
    }

    [Fact]
    public void RewardedOffersGiveTimeOrHealthOrNothing()
    {
        // ActiveFader leaves the fader hidden while the time offer is shown, and it shows the
        // fader at the end, once no offer is up.
        Play(0, "show TimeRewardRewardedVideo", "click GameManagerGP ActiveFader");
        GameManagerGP game = Find<GameManagerGP>();
        Assert.False(Shown("FaderPanel"));
        Time.timeScale = 0;
        // The time reward adds 10 to the timer of 80 and restarts time, the health reward refills
        // 5 to 30, and Canceladplay restarts time but gives neither.
        Then("click GameManagerGP My_Rewardtime");
        Assert.True(game.MyTimer == 90 && Time.timeScale == 1 && !Shown("TimeRewardRewardedVideo"));
        game.HealthSlider.value = 5;
        Then("show HealthRewardRewardedVideo", "click GameManagerGP My_RewardHealth");
        Assert.True(game.HealthSlider.value == 30 && !Shown("HealthRewardRewardedVideo"));
        Time.timeScale = 0;
        Then("show HealthRewardRewardedVideo", "click GameManagerGP Canceladplay");
        Assert.True(game.HealthSlider.value == 30 && game.MyTimer == 90 && Time.timeScale == 1 && !Shown("HealthRewardRewardedVideo"));
        Then("click GameManagerGP ActiveFader");
        Assert.True(Shown("FaderPanel"));
    }

    [Fact]
    public void SettingsChooseTheController()
    {
        // SettingsBtn stops time, and tilt closes settings and restarts it. The three buttons set
        // controller to 1 for tilt, 2 for steering and 0 for arrows.
        Play(0, "click GameManagerGP SettingsBtn");
        Assert.True(Shown("settingsPanel") && Time.timeScale == 0);
        Then("click GameManagerGP tilt");
        Assert.True(!Shown("settingsPanel") && Time.timeScale == 1);
        Assert.Equal(1, Find<RCC_MobileButtons>().controller);
        Then("click GameManagerGP steering");
        Assert.Equal(2, Find<RCC_MobileButtons>().controller);
        Then("click GameManagerGP arrowbuttons");
        Assert.Equal(0, Find<RCC_MobileButtons>().controller);
    }

    [Fact]
    public void LevelsGetUnlocksOneMoreLevelFromGameplay()
    {
        // Called from gameplay, My_levelsGet raises unlock from 2 to 3 and returns to MainMenu.
        PlayerPrefs.SetInt("unlock", 2);
        Play(0, "click GameManagerGP My_levelsGet", "frames 1");
        Assert.Equal(3, PlayerPrefs.GetInt("unlock"));
        Assert.Equal("MainMenu", Engine.activeScene);
    }
}
