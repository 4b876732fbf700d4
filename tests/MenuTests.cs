/*
 * Runs the main menu scene through the same command strings and checks panels, saved PlayerPrefs,
 * sprites, button states, the active scene and printed lines. Values saved before Run, such as
 * coins, sound or bought buses, set the starting state, and each test's steps build on the ones
 * before. Store links, Android sharing and ads are checked only through the text they print.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>What a player does in the main menu scene.</summary>
public class MenuTests : Game
{
    [Fact]
    public void MenuOpensWithSavedSoundCoinsAndEscape()
    {
        // A saved Sound of 1 means muted, and the saved 300 coins show as plain digits in
        // CoinText1.
        PlayerPrefs.SetInt("Sound", 1);
        PlayerPrefs.SetInt("coins", 300);
        Run("frames 1");
        Assert.True(Muted());
        Assert.Equal("300", Get<Text>("CoinText1").text);
        // Each Escape swaps between the main menu and the quit panel.
        Then("key Escape", "frames 1");
        Assert.True(Shown("QuitPanel") && !Shown("MainMenuPanel"));
        Then("key Escape", "frames 1");
        Assert.True(Shown("MainMenuPanel") && !Shown("QuitPanel"));
    }

    [Fact]
    public void SoundOnOffFlipsSavedSoundMuteAndSprite()
    {
        // One click saves Sound 1, mutes and shows the soundOff sprite, and a second click saves 0
        // and reverses the other two.
        Run("click GameManagerMM SoundOnOff");
        GameManagerMM menu = Find<GameManagerMM>();
        Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
        Assert.True(Muted());
        Assert.Same(menu.soundOff, menu.sound.GetComponent<Image>().sprite);
        Then("click GameManagerMM SoundOnOff");
        Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
        Assert.False(Muted());
        Assert.Same(menu.soundOn, menu.sound.GetComponent<Image>().sprite);
    }

    [Fact]
    public void BackButtonWalksThePanelsAndCountsBackAds()
    {
        // Back steps from level selection to the garage and then to the main menu. BackAds reads 2
        // after those two backs but 1 after the next one, so the saved count does not just keep
        // rising.
        Run("click GameManagerMM playButton", "click GarageUpdation goButton", "click GameManagerMM BackButton");
        Assert.True(Shown("GaragePanel") && !Shown("LevelSelectionPanel"));
        Then("click GameManagerMM BackButton");
        Assert.True(Shown("MainMenuPanel") && !Shown("GaragePanel"));
        Assert.Equal(2, PlayerPrefs.GetInt("BackAds"));
        // Back from the not-enough-coins panel returns to the garage rather than to the main menu.
        Then("click GameManagerMM playButton", "click GarageUpdation rightButton", "click GarageUpdation PurchaseFunction 1", "click GameManagerMM BackButton");
        Assert.True(Shown("GaragePanel") && !Shown("notEnoughPricePanel"));
        Assert.Equal(1, PlayerPrefs.GetInt("BackAds"));
        Then("click GameManagerMM BackButton", "click GameManagerMM QuitButton");
        Assert.True(Shown("QuitPanel") && !Shown("MainMenuPanel"));
        Then("click GameManagerMM QuitNo");
        Assert.True(Shown("MainMenuPanel") && !Shown("QuitPanel"));
        Assert.Contains("Application.Quit", Then("click GameManagerMM QuitYes"));
        Assert.True(Engine.quit);
    }

    [Fact]
    public void LinksOpenTheirStoreAddresses()
    {
        // Each link handler goes through Application.OpenURL, so its address turns up in the
        // output: two store pages and one market address.
        string printed = Run("click GameManagerMM RateUs", "click GameManagerMM moreGames", "click ShareAndRate RateUs");
        Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=com.examplestudio.busgame", printed);
        Assert.Contains("OpenURL: https://play.google.com/store/apps/developer?id=Example+Studio", printed);
        Assert.Contains("OpenURL: market://details?id=com.examplestudio.busgame", printed);
    }

    [Fact]
    public void SharingStartsTheChooserAtTheEndOfTheFrame()
    {
        // Nothing reaches startActivity within the click itself. The intent with its subject and
        // chooser is built and started only after a frame.
        Assert.DoesNotContain("startActivity", Run("click ShareAndRate OnAndroidTextSharingClick"));
        string printed = Then("frames 1");
        Assert.Contains("android.content.Intent.putExtra(android.content.Intent.EXTRA_SUBJECT, Bus Simulation)", printed);
        Assert.Contains("android.content.Intent.createChooser(android.content.Intent, Share Via)", printed);
        Assert.Contains("currentActivity.startActivity(android.content.Intent.createChooser)", printed);
    }

    [Fact]
    public void GarageStepsThroughBusesShowingGoOrPurchase()
    {
        // Bus 0 and a bus saved as purchased show GoButton. Any other bus shows the purchase
        // button numbered one below it, so bus 1 uses PurchaseButtons0 and bus 3 uses
        // PurchaseButtons2.
        PlayerPrefs.SetInt("carpurchased2", 1);
        Run("click GameManagerMM playButton");
        Assert.True(Shown("CarsArray0") && Shown("GoButton") && !Shown("LeftButton"));
        Then("click GarageUpdation rightButton");
        Assert.True(Shown("CarsArray1") && Shown("PurchaseButtons0") && !Shown("GoButton"));
        Then("click GarageUpdation rightButton");
        Assert.True(Shown("CarsArray2") && Shown("GoButton") && !Shown("PurchaseButtons0") && !Shown("PurchaseButtons1"));
        // From bus 2, two rights reach bus 4 and a left returns to 3, and LeftButton stays hidden
        // on bus 0.
        Then("click GarageUpdation rightButton", "click GarageUpdation rightButton", "click GarageUpdation leftButton");
        Assert.True(Shown("CarsArray3") && Shown("PurchaseButtons2") && !Shown("CarsArray4"));
    }

    [Fact]
    public void PurchaseTakesCoinsOrOpensNotEnoughCoins()
    {
        // Bus 2 costs 10000: the 12000 coins fall to 2000, and carpurchased2 is saved, which turns
        // its purchase button into Go.
        PlayerPrefs.SetInt("coins", 12000);
        Run("click GameManagerMM playButton", "click GarageUpdation rightButton", "click GarageUpdation rightButton", "click GarageUpdation PurchaseFunction 2");
        Assert.Equal(2000, PlayerPrefs.GetInt("coins"));
        Assert.Equal(1, PlayerPrefs.GetInt("carpurchased2"));
        Assert.True(Shown("GoButton") && !Shown("PurchaseButtons1"));
        // Bus 1 costs more than the 2000 left, so coins and carpurchased1 stay unchanged, the
        // garage gives way to the not-enough panel, and every bus model is hidden.
        Then("click GarageUpdation leftButton", "click GarageUpdation PurchaseFunction 1");
        Assert.Equal(2000, PlayerPrefs.GetInt("coins"));
        Assert.Equal(0, PlayerPrefs.GetInt("carpurchased1"));
        Assert.True(Shown("notEnoughPricePanel") && !Shown("GaragePanel"));
        for (int i = 0; i < 5; i++)
            Assert.False(Get<Transform>("CarsArray" + i).gameObject.activeSelf);
    }

    [Fact]
    public void GoSavesTheShownBusAndUnlocksLevelButtons()
    {
        // Go saves the shown bus index as car. With unlock 2, level buttons up to index 2 are
        // interactable and index 3 is not.
        PlayerPrefs.SetInt("carpurchased1", 1);
        PlayerPrefs.SetInt("unlock", 2);
        Run("click GameManagerMM playButton", "click GarageUpdation rightButton", "click GarageUpdation goButton");
        Assert.Equal(1, PlayerPrefs.GetInt("car"));
        Assert.True(Shown("LevelSelectionPanel") && !Shown("GaragePanel"));
        Assert.True(Get<Button>("levelButtons2").interactable);
        Assert.False(Get<Button>("levelButtons3").interactable);
    }

    [Theory]
    [InlineData("Level2", 1)]
    [InlineData("Level4", 3)]
    public void LevelButtonSavesItsIndexAndLoadsGP(string button, int index)
    {
        // The loading screen shows at once, but the scene switches to GP only after a frame, with
        // unlocklevel saved as the button's number minus one.
        Run("click GameManagerMM " + button);
        Assert.True(Shown("loadingScreen"));
        Assert.Equal("MainMenu", Engine.activeScene);
        Then("frames 1");
        Assert.Equal(index, PlayerPrefs.GetInt("unlocklevel"));
        Assert.Equal("GP", Engine.activeScene);
    }

    [Fact]
    public void UnityAdsShowAndLogTheirResult()
    {
        // Run with no steps already prints the ads initialization.
        Assert.Contains("Unity Ads: initialized", Run());
        Assert.Contains("Ad Finished. Rewarding player...", Then("click UnityAdsForAdvertisment ShowAd"));
        Assert.Contains("Moves Ad Finished.", Then("click UnityAdsForAdvertisment MoreMovesAd"));
        // The MoreLivesAd output is split at each newline so that whole lines can be counted, and
        // the rewarding line appears there twice.
        string[] lines = Then("click UnityAdsForAdvertisment MoreLivesAd").Split(Environment.NewLine);
        Assert.Equal(2, lines.Count(l => l == "Ad Finished. Rewarding player..."));
    }

    [Fact]
    public void MenuRewardsAndReset()
    {
        // MyCoinsGet saves 1000 coins and reloads the menu, so after a frame Find returns a
        // different GameManagerMM.
        Run("click GameManagerMM MyCoinsGet");
        GameManagerMM before = Find<GameManagerMM>();
        Then("frames 1");
        Assert.Equal(1000, PlayerPrefs.GetInt("coins"));
        Assert.NotSame(before, Find<GameManagerMM>());
        // Called from the menu, My_levelsGet leaves unlock and level at 1, and playerprefsdelete
        // then empties every saved value.
        Then("click GameManagerMM My_levelsGet", "frames 1");
        Assert.Equal(1, PlayerPrefs.GetInt("unlock"));
        Assert.Equal(1, PlayerPrefs.GetInt("level"));
        Then("click GameManagerMM playerprefsdelete");
        Assert.Empty(PlayerPrefs.values);
    }
}
