using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Shows a rewarded video. One that finishes grants the reward that REWARD_VIDEO names; one that
/// fails grants nothing.
/// </summary>
public class ObvevelUnityAd : MonoBehaviour
{
    public static ObvevelUnityAd _ObvevelUnityAdInstance;

    void Awake()
    {
        _ObvevelUnityAdInstance = this;
    }

    public void ShowRewardedAd()
    {
        Advertisement.Show("rewardedVideo", new ShowOptions { resultCallback = HandleShowResult });
    }

    void HandleShowResult(ShowResult result)
    {
        // Each choice is granted once, so a video shown with no new choice, as skipWatchVideo's,
        // grants nothing more.
        int reward = PlayerPrefs.GetInt("REWARD_VIDEO");
        PlayerPrefs.SetInt("REWARD_VIDEO", 0);
        if (result != ShowResult.Finished)
        {
            return;
        }
        // 1 menu and garage, 8 support, 9 gameplay: free coins; 2 store; 3 respawn; 4 second
        // chance; 5 cash doubler; 6 one of the five videos that unlock the second train.
        switch (reward)
        {
            case 1:
            case 8:
            case 9:
                PlayerPrefs.SetInt("TOTAL_COIN", PlayerPrefs.GetInt("TOTAL_COIN") + 200);
                UIController._unityReward_200 = true;
                break;
            case 2:
                PlayerPrefs.SetInt("TOTAL_COIN", PlayerPrefs.GetInt("TOTAL_COIN") + 500);
                UIController._unityReward_500 = true;
                break;
            case 3:
                FindObjectOfType<UIManagerGamePlay>().RespwanWatchVideoWhenCrashed();
                break;
            case 4:
                FindObjectOfType<UIManagerGamePlay>().AddMoreTime2ndChance();
                break;
            case 5:
                FindObjectOfType<UIManagerGamePlay>().CashDoubler();
                break;
            case 6:
                PlayerPrefs.SetInt("FIVE_VIDEO", PlayerPrefs.GetInt("FIVE_VIDEO") + 1);
                UIController menu = FindObjectOfType<UIController>();
                menu.FiveVideoButtonTextChange();
                if (PlayerPrefs.GetInt("FIVE_VIDEO") >= 5)
                {
                    PlayerPrefs.SetInt("TRAIN2", 1);
                    menu.GarageWatchFiveVideoButton();
                }
                break;
        }
    }
}
