/*
 * Plays levels through the Play base. Each test starts on the main menu, and PlayLevel saves
 * COMPLETED_LEVEL and presses the menu's play buttons. Each typed line then presses a button
 * (Class.Method), lets time pass (wait seconds) or runs the engine into a named trigger (enter
 * Name Engine). Asserts read the gameplay manager's fields, the saved PlayerPrefs and the text a
 * Do call returns, where each reported change reads "key: value". The tests share static engine
 * state, so Play turns off parallel runs.
 */
using System.Linq;
using UnityEngine;
using ZenFulcrum.Track;
using Xunit;

public class LevelTests : Play
{
    /// <summary>
    /// True when every piece in the reverse component's _allTrack list has a target speed of 0; an
    /// empty list also gives true, since All holds when there are no items.
    /// </summary>
    static bool Braked => Get<TrainReverse>()._allTrack.All(t => t.acceleration.targetSpeed == 0);

    /// <summary>
    /// Level 2 opened by a signed-in player pays a prize of 1000 cash and 400 XP, and its timer
    /// text, two digits each side of " : ", loses one second per second waited.
    /// </summary>
    [Fact]
    public void StartSetsTheLevelAndTicksTheTimer()
    {
        Social.localUser.authenticated = true;
        var level = PlayLevel(2);
        Assert.Equal(1000, level._givenLevelPrizeCash);
        Assert.Equal(400, level._givenLevelXP);
        Assert.Equal("02 : 59", level._leveltimer.text);
        Do("wait 1");
        Assert.Equal("02 : 58", level._leveltimer.text);
        Assert.True(level.sound_on.activeSelf);
        // With sound on, the sound_on icon shows and the pause panel's sound button sits at x =
        // -30.
        Assert.Equal(-30, level._pauseSoundButton.GetComponent<RectTransform>().localPosition.x);
    }

    [Fact]
    public void AchievementsAreReportedOnlyWhenSignedIn()
    {
        PlayerPrefs.SetInt("COMPLETED_LEVEL", 2);
        Do("UIController.MenuPlayButton");
        // While signed out, opening level 2 reports nothing containing "achievement".
        Assert.DoesNotContain("achievement", Do("UIController.LevelPlayButton"));
        Social.localUser.authenticated = true;
        // After signing in, a reload from the pause panel reports progress 100; the 0.2 s wait
        // gives the scene load, which spans a few frames, time to finish.
        Assert.Contains("achievement YOUR_ACHIEVEMENT_ID_A: 100", Do("UIManagerGamePlay.PauseReloadButton", "wait 0.2"));
    }

    [Fact]
    public void TimerShowsMinutesAndSecondsThenTimesOut()
    {
        var level = PlayLevel();
        level._givenPlayTime = 126;
        Do("wait 1");
        // The timer shows whole minutes and seconds: 126 less one waited second is 125 = 2 × 60 +
        // 5, shown as 02 : 05.
        Assert.Equal("02 : 05", level._leveltimer.text);
        level._givenPlayTime = 1;
        Do("wait 1");
        // Reaching zero shows 00 : 00 but fails nothing yet; the fail panel, with the time-out
        // image and the second-chance button, comes one second later, and the track is braked.
        Assert.Equal("00 : 00", level._leveltimer.text);
        Assert.False(level._levelFailPanel.activeSelf);
        Do("wait 1");
        Assert.True(level._levelFailPanel.activeSelf);
        Assert.True(level._timeOutImage.activeSelf);
        Assert.True(level._2ndChanceButton.activeSelf);
        Assert.True(LevelFailed._levelFail);
        Assert.True(Braked);
    }

    [Fact]
    public void PauseFreezesTheTimerUntilResumed()
    {
        var level = PlayLevel();
        // While paused, three waited seconds leave the time at 239; after resuming, one waited
        // second takes it to 238.
        Do("UIManagerGamePlay.PauseGame", "wait 3");
        Assert.True(level._pausePanel.activeSelf);
        Assert.Equal(239, level._givenPlayTime);
        Do("UIManagerGamePlay.PauseResumeGame", "wait 1");
        Assert.Equal(238, level._givenPlayTime);
        // The pause panel's sound button saves SOUND as OFF and swaps in the sound_off icon.
        Do("UIManagerGamePlay.PauseSoundButton");
        Assert.Equal("OFF", PlayerPrefs.GetString("SOUND"));
        Assert.True(level.sound_off.activeSelf);
    }

    [Fact]
    public void PauseReloadsWithTheLoadingBarOrGoesHome()
    {
        var level = PlayLevel();
        // Reloading from the pause panel shows the loading screen and leaves Time.timeScale at 1.
        Do("UIManagerGamePlay.PauseGame", "UIManagerGamePlay.PauseReloadButton");
        Assert.True(level._loadingScreen.activeSelf);
        Assert.Equal(1, Time.timeScale);
        // After 0.1 s the reload is done: a different gameplay manager is found, and the scene is
        // _Level1 again.
        Do("wait 0.1");
        Assert.NotEqual(level, Get<UIManagerGamePlay>());
        Assert.Equal("_Level1", Scene);
        Do("UIManagerGamePlay.PauseHomeButton");
        Assert.Equal("Main Menu", Scene);
    }

    [Fact]
    public void ReachingTheStationPaysTheLevelAndUnlocksTheNext()
    {
        var level = PlayLevel();
        // Entering the station brakes the track at once; the complete panel follows two seconds
        // later.
        Do("wait 1", "enter Station Engine");
        Assert.True(Braked);
        Assert.False(level._levelCompletePanel.activeSelf);
        Do("wait 2");
        Assert.True(level._levelCompletePanel.activeSelf);
        // From a fresh save, level 1 pays 500 coins and 400 XP and raises COMPLETED_LEVEL from 1
        // to 2.
        Assert.Equal(500, PlayerPrefs.GetInt("TOTAL_COIN"));
        Assert.Equal(400, PlayerPrefs.GetInt("TOTAL_XP"));
        Assert.Equal(2, PlayerPrefs.GetInt("COMPLETED_LEVEL"));
        // The 3 sec matches the 1 s waited before the station plus the 2 s after it.
        Assert.Equal("3 sec", level._levelCmpltTimeValue.text);
        Assert.Equal("0.01 Km", level._levelCmpltDistanceValue.text);
        Assert.True(level._nextButton.activeSelf);

        // The cash doubler video takes the total from 500 to 1000 and shows the prize as 1000.
        Do("UIManagerGamePlay.CashDoublerWatchVideo");
        Assert.Equal(1000, PlayerPrefs.GetInt("TOTAL_COIN"));
        Assert.Equal("1000", level._levelCmpltCashValue.text);
        Do("UIManagerGamePlay.NextLevel");
        Assert.True(Get<UIController>()._levelPanel.activeSelf);
    }

    [Fact]
    public void CompletionNeverLowersTheUnlockedLevelAndEndsAtTen()
    {
        // Finishing level 10 keeps COMPLETED_LEVEL at 10 and hides the next button.
        var level = PlayLevel(10);
        Do("enter Station Engine", "wait 2");
        Assert.Equal(10, PlayerPrefs.GetInt("COMPLETED_LEVEL"));
        Assert.False(level._nextButton.activeSelf);
        PlayerPrefs.SetInt("COMPLETED_LEVEL", 5);
        // Next opens the grid on level 5's page; four left presses (pages 5 down to 2) bring it
        // back to level 1.
        Do("UIManagerGamePlay.NextLevel");
        for (int page = 5; page > 1; page--)
            Do("UIController.LevelLeftMoveButton");
        Do("UIController.LevelPlayButton", "enter Station Engine", "wait 2");
        Assert.Equal(1, PlayerPrefs.GetInt("SELECTED_LEVEL"));
        // Replaying level 1 leaves COMPLETED_LEVEL at 5, because a completion never lowers it.
        Assert.Equal(5, PlayerPrefs.GetInt("COMPLETED_LEVEL"));
    }

    [Fact]
    public void TimeoutCancelsACompletionAndOffersMoreTime()
    {
        var level = PlayLevel();
        level._givenPlayTime = 1;
        // With 1 s left, the station is entered at 0.5 s, yet the time-out wins within the next 3
        // s: there is no complete panel and no unlock.
        Do("wait 0.5", "enter Station Engine", "wait 3");
        Assert.False(level._levelCompletePanel.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("COMPLETED_LEVEL"));
        // The second-chance video hides the fail panel and sets the time to 59.
        Do("UIManagerGamePlay.AddMoreTime2ndChanceWatchVideo");
        Assert.Equal(59, level._givenPlayTime);
        Assert.False(level._levelFailPanel.activeSelf);
        level._givenPlayTime = 0;
        // Skipping the video after a later time-out returns to gameplay with 89 seconds.
        Do("wait 1", "UIManagerGamePlay.skipWatchVideo");
        Assert.True(level._GamePlayPanel.activeSelf);
        Assert.Equal(89, level._givenPlayTime);
    }

    [Fact]
    public void CrashCountsDownToTheFinalScreen()
    {
        var level = PlayLevel();
        // A crash makes the train's body kinematic and shows the respawn image, with retry hidden.
        Do("enter CrashTrain Engine");
        Assert.True(Get<Rigidbody>().isKinematic);
        Assert.True(level._respawnImage.activeSelf);
        Assert.False(level._failRetryButton.activeSelf);
        // The countdown sprite reaches CountDown9 within 11 s, but the crashed image and the retry
        // button show only after 1.5 s more.
        Assert.Contains("_timeSprite sprite: CountDown9", Do("wait 11"));
        Assert.False(level._crashedImage.activeSelf);
        Do("wait 1.5");
        Assert.True(level._crashedImage.activeSelf);
        Assert.True(level._failRetryButton.activeSelf);
        // Retry reloads the level, and 0.1 s is enough for a new manager to be found.
        Do("UIManagerGamePlay.FailRetry", "wait 0.1");
        Assert.NotEqual(level, Get<UIManagerGamePlay>());
        Do("UIManagerGamePlay.FailHome");
        Assert.Equal("Main Menu", Scene);
    }

    [Fact]
    public void RespawnBacksTheTrainUpThenBrakes()
    {
        var level = PlayLevel();
        var crash = GameObject.Find("CrashTrain").transform;
        Do("enter CrashTrain Engine");
        // The crash object is moved first so that the respawn's reset is visible: z ends at 500.
        crash.position = new Vector3(1, 2, 3);
        // The respawn video unfreezes the train, runs the track backward at target speed 6 and
        // sets the time to 268; after 3 s the track is braked.
        Do("UIManagerGamePlay.RespwanWatchVideoWhenCrashedShowReward");
        Assert.False(Get<Rigidbody>().isKinematic);
        Assert.Equal(Track.SpeedAndForce.ActDirection.Backward, Get<Track>().acceleration.direction);
        Assert.Equal(6, Get<Track>().acceleration.targetSpeed);
        Assert.Equal(500, crash.position.z);
        Assert.Equal(268, level._givenPlayTime);
        Assert.True(level._GamePlayPanel.activeSelf);
        Do("wait 3");
        Assert.True(Braked);
        // A second crash in the same level goes straight to the fail panel.
        Do("enter CrashTrain Engine");
        Assert.True(level._levelFailPanel.activeSelf);
    }

    [Fact]
    public void GameplayFreeCoinsAndUnlockButtonsFollowPurchases()
    {
        var level = PlayLevel();
        // Gameplay free coins saves TOTAL_COIN as 200 from a fresh 0.
        Assert.Contains("saved TOTAL_COIN: 200", Do("UIManagerGamePlay.FreeCoinGamePlay"));
        Assert.True(level.UnlockAllActive.activeSelf);
        PlayerPrefs.SetInt("COMPLETED_LEVEL", 10);
        PlayerPrefs.SetInt("UnlockEveryThing", 1);
        // A single frame after these saves change, the unlock-all button and gift box are hidden,
        // so the manager rechecks the keys during play.
        Do("wait 0");
        Assert.False(level.UnlockAllActive.activeSelf);
        Assert.False(level._giftbox.activeSelf);
    }
}
