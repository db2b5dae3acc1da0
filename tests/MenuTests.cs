/*
 * Checks the main menu controller on a fresh game. It covers which panels open and close, the
 * saved sound setting and music, level-grid and garage paging, and the store, info, exit and
 * reward buttons. Where the menu must start with saved values, Reopen saves them and reloads the
 * scene; otherwise values are set just before the buttons that read them. Waits give delayed
 * panels and eased camera and grid moves time to finish.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
    /// <summary>
    /// Found anew on each use, so after Reopen reloads the scene the tests read the new controller,
    /// not the destroyed one.
    /// </summary>
    UIController Menu => Get<UIController>();

    [Fact]
    public void OpeningTheMenuSetsPanelsSoundLocksAndPrompt()
    {
        // A fresh save writes SOUND as ON, starts the music, shows the ON sprite and shows the
        // unlock-everything prompt.
        Assert.True(Menu._MainMenuPanel.activeSelf);
        Assert.False(Menu._levelPanel.activeSelf);
        Assert.Equal("ON", PlayerPrefs.GetString("SOUND"));
        Assert.True(Menu.GetComponent<AudioSource>().isPlaying);
        Assert.Equal(Menu._soundON, Menu._soundImage.sprite);
        Assert.True(Menu.UnlockEverthingPromp.activeSelf);

        PlayerPrefs.SetString("SOUND", "OFF");
        // SOUND is saved before the reload so that the reopened menu starts with the music
        // stopped.
        Reopen(("COMPLETED_LEVEL", 4), ("SELECTED_TRAIN", 3), ("UnlockEveryThing", 1));
        // With COMPLETED_LEVEL 4, the first three lock images are hidden and the fourth still
        // shows.
        Assert.Equal(new[] { false, false, false, true }, Menu._lockImage.GetRange(0, 4).ConvertAll(l => l.activeSelf));
        Assert.False(Menu.GetComponent<AudioSource>().isPlaying);
        // SELECTED_TRAIN 3 shows train 3's details and sets the garage camera value to 60;
        // UnlockEveryThing hides the prompt.
        Assert.True(Menu._train3Details.activeSelf);
        Assert.Equal(60, Menu._moveValueGarageCamera);
        Assert.False(Menu.UnlockEverthingPromp.activeSelf);
    }

    [Fact]
    public void BackFromALevelOpensTheLevelPanel()
    {
        // nextfromlevel 1 makes the reopened menu open on the level panel at level 3's page
        // (-2600), and the key is saved as 2 afterwards.
        Reopen(("nextfromlevel", 1), ("COMPLETED_LEVEL", 3));
        Assert.True(Menu._levelPanel.activeSelf);
        Assert.False(Menu._lockImage[1].activeSelf);
        Assert.Equal(-2600, Menu._moveValueLevelGrid);
        Assert.Equal(2, PlayerPrefs.GetInt("nextfromlevel"));
    }

    [Fact]
    public void EveryFrameFollowsPurchasesAndEasesTheGrid()
    {
        PlayerPrefs.SetInt("COMPLETED_LEVEL", 10);
        PlayerPrefs.SetInt("TOTAL_COIN", 700);
        foreach (var train in new[] { "TRAIN2", "TRAIN3", "TRAIN4", "TRAIN5", "TRAIN6" })
            PlayerPrefs.SetInt(train, 1);
        // With all levels and trains 2 to 6 bought, the coin text shows 700, the unlock buttons
        // hide, and within 3 s the grid eases to the last page at -11700 (checked to whole units).
        var shown = Do("UIController.MenuPlayButton", "wait 3");
        Assert.Contains("_totalCoins text: 700", shown);
        Assert.False(Menu.UnlockAllHideButton.activeSelf);
        Assert.False(Menu.UnlockAlltrainicon.activeSelf);
        Assert.Equal(-11700, Menu._levelGrid.transform.localPosition.x, 0);
        Assert.False(Menu._levelRightMoveButton.activeSelf);
        Assert.True(Menu._levelLeftMoveButton.activeSelf);
    }

    [Fact]
    public void EscapeQuitsFromTheMainMenuButNotOverInfo()
    {
        // Escape over the info panel does not quit; after the panel closes, Escape on the main
        // menu does.
        Do("UIController.MenuInfoButton", "key Escape");
        Assert.False(Engine.HasQuit);
        Do("UIController.InfoPanelTouchClose", "key Escape");
        Assert.True(Engine.HasQuit);
    }

    [Fact]
    public void PlayPlaysAnUnlockedLevelOnThePageShown()
    {
        PlayerPrefs.SetInt("COMPLETED_LEVEL", 3);
        Do("UIController.MenuPlayButton");
        // With COMPLETED_LEVEL 3, the grid opens on level 3's page at -2600 and shows the
        // unlock-all-levels prompt.
        Assert.Equal(-2600, Menu._moveValueLevelGrid);
        Assert.True(Menu.UnlockAllLevelsPromp.activeSelf);
        // One page to the right, past the unlocked levels, play loads nothing and the scene stays
        // Main Menu.
        Do("UIController.LevelRightMoveButton", "UIController.LevelPlayButton");
        Assert.Equal("Main Menu", Scene);
        // Back on level 3's page, play loads _Level3 and saves SELECTED_LEVEL as 3.
        Do("UIController.LevelLeftMoveButton", "UIController.LevelPlayButton");
        Assert.Equal("_Level3", Scene);
        Assert.Equal(3, PlayerPrefs.GetInt("SELECTED_LEVEL"));
    }

    [Fact]
    public void LevelOnePlaysOnAFreshGrid()
    {
        Do("UIController.MenuPlayButton");
        // A fresh grid starts at 0 with the left button hidden.
        Assert.Equal(0, Menu._moveValueLevelGrid);
        Assert.False(Menu._levelLeftMoveButton.activeSelf);
        Do("UIController.LevelPlayButton");
        Assert.Equal("_Level1", Scene);
    }

    [Fact]
    public void LevelPagesStopAtTheFirstAndLast()
    {
        PlayerPrefs.SetInt("COMPLETED_LEVEL", 1);
        // Pressing left on the first page keeps the grid at 0.
        Do("UIController.MenuPlayButton", "UIController.LevelLeftMoveButton");
        Assert.Equal(0, Menu._moveValueLevelGrid);
        // Ten right presses stop at the last page, -11700, and go no further.
        for (int i = 0; i < 10; i++)
            Do("UIController.LevelRightMoveButton");
        Assert.Equal(-11700, Menu._moveValueLevelGrid);
        // Leaving the grid shows an interstitial video ad and hides the level panel.
        Assert.Contains("ad video: shown", Do("UIController.LevelBackButton"));
        Assert.False(Menu._levelPanel.activeSelf);
    }

    [Fact]
    public void StoreOpensFromMenuAndGarageAndPaysItsVideo()
    {
        // The store opens from the menu and from the garage's plus button; back returns to the
        // main menu, and the store's rewarded video saves 500 coins.
        Do("UIController.MenuStoreButton");
        Assert.True(Menu._StorePanel.activeSelf);
        Do("UIController.StoreBackButton");
        Assert.True(Menu._MainMenuPanel.activeSelf);
        Do("UIController.GaragePlusButton");
        Assert.True(Menu._StorePanel.activeSelf);
        Assert.Contains("saved TOTAL_COIN: 500", Do("UIController.StoreRewardedVideo"));
    }

    [Fact]
    public void GarageOpensLateAndSelectsOnlyUnlockedTrains()
    {
        // The garage button shows an interstitial and the unlock-vehicles prompt at once, but the
        // garage panel only after 0.4 s of waiting.
        var shown = Do("UIController.MenuGarageButton");
        Assert.Contains("ad video: shown", shown);
        Assert.True(Menu.UnlockAllVehiclesPromp.activeSelf);
        Assert.False(Menu._GaragePanel.activeSelf);
        Do("wait 0.4");
        Assert.True(Menu._GaragePanel.activeSelf);

        // Paging to train 2, which a fresh save has not bought, shows its details but hides
        // _NextGarageOnOff and leaves SELECTED_TRAIN at 0.
        Do("UIController.GarageRightMoveButton");
        Assert.True(Menu._train2Details.activeSelf);
        Assert.False(Menu._NextGarageOnOff.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("SELECTED_TRAIN"));
        // Once TRAIN3 is saved as bought, paging onto it selects it.
        PlayerPrefs.SetInt("TRAIN3", 1);
        Do("UIController.GarageRightMoveButton");
        Assert.Equal(3, PlayerPrefs.GetInt("SELECTED_TRAIN"));
        // Two left presses pass train 2 and select train 1; after 2 s the camera has eased to x =
        // -15.52, checked to one decimal.
        Do("UIController.GarageLeftMoveButton", "UIController.GarageLeftMoveButton", "wait 2");
        Assert.Equal(1, PlayerPrefs.GetInt("SELECTED_TRAIN"));
        Assert.Equal(-15.52f, Camera.main.transform.localPosition.x, 1);
        Do("UIController.GarageBackButton");
        Assert.True(Menu._MainMenuPanel.activeSelf);
    }

    [Fact]
    public void GaragePagesStopAtTheSixth()
    {
        // Seven right presses stop at the sixth train: the camera value is 150, train 6's details
        // show, and the right button is hidden.
        for (int i = 0; i < 7; i++)
            Do("UIController.GarageRightMoveButton");
        Assert.Equal(150, Menu._moveValueGarageCamera);
        Assert.True(Menu._train6Details.activeSelf);
        Assert.False(Menu._garageRightMoveButton.activeSelf);
    }

    [Fact]
    public void FiveVideosUnlockTheSecondTrain()
    {
        // Garage free cash pays 200 from a fresh 0.
        Assert.Contains("saved TOTAL_COIN: 200", Do("UIController.GarageFreeCashButton"));
        // The doubled backslash makes the expected text hold a backslash and an n, not a line
        // break; the count reads 4 after one video of five.
        Assert.Contains("WatchFiveVideoText text: Watch 4\\nTo Unlock", Do("UIController.FiveVideoWatchButton"));
        // Four videos leave TRAIN2 at 0; the fifth saves it as 1 and hides the button.
        Do("UIController.FiveVideoWatchButton", "UIController.FiveVideoWatchButton", "UIController.FiveVideoWatchButton");
        Assert.Equal(0, PlayerPrefs.GetInt("TRAIN2"));
        Do("UIController.FiveVideoWatchButton");
        Assert.Equal(1, PlayerPrefs.GetInt("TRAIN2"));
        Assert.False(Menu._watchFiveVideoButton.activeSelf);
    }

    [Fact]
    public void InfoOpensClosesAndLinksThePolicy()
    {
        // Info shows its panel and the dark overlay; the policy button opens a link, and touching
        // the panel closes it and hides the overlay.
        Do("UIController.MenuInfoButton");
        Assert.True(Menu._infoPanel.activeSelf);
        Assert.True(Menu.infoBlack.activeSelf);
        Assert.Contains("url opened: http://studio-policy.example/privacy-policy.html", Do("UIController.InfoPrivacyPolicy"));
        Do("UIController.InfoPanelTouchClose");
        Assert.False(Menu.infoBlack.activeSelf);
    }

    [Fact]
    public void ExitShowsABackgroundThenThePanel()
    {
        Do("UIController.MenuExitButton");
        // Exit shows exactly one of the five backgrounds at once; the exit panel follows after 0.4
        // s.
        Assert.Single(new[] { Menu.BgImg1, Menu.BgImg2, Menu.BgImg3, Menu.BgImg4, Menu.BgImg5 }, b => b.activeSelf);
        Assert.False(Menu._exitPanel.activeSelf);
        Do("wait 0.4");
        Assert.True(Menu._exitPanel.activeSelf);
        Do("UIController.ExitNoButton");
        Assert.True(Menu._MainMenuPanel.activeSelf);
        // Each of these four buttons opens a link.
        foreach (var link in new[] { "ExitMoreAppsButton", "ExitGame1Link", "ExitGame2Link", "MenuMoreAppsButton" })
            Assert.Contains("url opened", Do("UIController." + link));
        Do("UIController.ExitYesButton");
        Assert.True(Engine.HasQuit);
    }

    [Fact]
    public void SoundButtonFlipsSoundAndMusic()
    {
        // The sound button saves OFF, swaps the sprite and stops the music; a second press starts
        // the music again.
        Do("UIController.MenuSoundButton");
        Assert.Equal("OFF", PlayerPrefs.GetString("SOUND"));
        Assert.Equal(Menu._soundOFF, Menu._soundImage.sprite);
        Assert.False(Menu.GetComponent<AudioSource>().isPlaying);
        Do("UIController.MenuSoundButton");
        Assert.True(Menu.GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void FreeCashPaysAndCrossClosesPrompts()
    {
        // Menu free cash pays 200; the cross closes the unlock-everything prompt and its black
        // background.
        Assert.Contains("saved TOTAL_COIN: 200", Do("UIController.MenuFreeCashButton"));
        Do("UIController.CrossButton");
        Assert.False(Menu.UnlockEverthingPromp.activeSelf);
        Assert.False(Menu.BlackBg.activeSelf);
    }
}
