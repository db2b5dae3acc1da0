/*
 * Checks which video ad results pay and which interstitials are skipped. An ad finishes on the
 * next frame, or fails while the device is offline, and the "offline" and "online" lines switch
 * the device's network.
 */
using UnityEngine;
using Xunit;

public class RewardTests : Play
{
    [Fact]
    public void FinishedVideosGrantByCodeAndFailedOnesNothing()
    {
        // Offline, the free-cash video fails and pays nothing; online, free cash (200) plus the
        // store video (500) gives 700 and sets both reward flags.
        Assert.Contains("ad rewardedVideo: failed", Do("offline", "UIController.MenuFreeCashButton"));
        Assert.Equal(0, PlayerPrefs.GetInt("TOTAL_COIN"));
        Do("online", "UIController.MenuFreeCashButton", "UIController.StoreRewardedVideo");
        Assert.Equal(700, PlayerPrefs.GetInt("TOTAL_COIN"));
        Assert.True(UIController._unityReward_200 && UIController._unityReward_500);
    }

    [Fact]
    public void AVideoWithNoNewChoiceGrantsNothingMore()
    {
        Do("UIController.StoreRewardedVideo");
        // Showing the rewarded ad again with no new button choice leaves the total at the store
        // video's 500.
        ObvevelUnityAd._ObvevelUnityAdInstance.ShowRewardedAd();
        Do("wait 0");
        Assert.Equal(500, PlayerPrefs.GetInt("TOTAL_COIN"));
    }

    [Fact]
    public void InterstitialsShowUnlessAdsWereBought()
    {
        Assert.Contains("ad video: shown", Do("UIController.MenuGarageButton"));
        // Saving either OfferspecialNoAds or UnlockEveryThing as 1 stops the interstitial, both on
        // leaving the level grid and on leaving a level from its pause panel.
        PlayerPrefs.SetInt("OfferspecialNoAds", 1);
        Assert.DoesNotContain("ad video", Do("UIController.LevelBackButton"));
        PlayerPrefs.SetInt("OfferspecialNoAds", 0);
        PlayerPrefs.SetInt("UnlockEveryThing", 1);
        PlayLevel();
        Assert.DoesNotContain("ad video", Do("UIManagerGamePlay.PauseHomeButton"));
    }

    [Fact]
    public void SupportFreeCoinsNeedTheNetwork()
    {
        var support = Get<support>();
        // Offline, support's free coins shows the no-network panel, which is hidden again within 2
        // s and pays nothing; online it pays 200.
        Do("offline", "support.FreeCoins");
        Assert.True(support._NoNetconnection.activeSelf);
        Assert.Equal(8, PlayerPrefs.GetInt("REWARD_VIDEO"));
        Do("wait 2");
        Assert.False(support._NoNetconnection.activeSelf);
        Do("online", "support.FreeCoins");
        Assert.Equal(200, PlayerPrefs.GetInt("TOTAL_COIN"));
    }
}
