/*
 * Awake stores this instance in the static field, and a button click asks ObvevelUnityAd's shared
 * instance to show a rewarded video.
 */
using UnityEngine;

public class ShowRewardedVideoScript : MonoBehaviour
{
    public static ShowRewardedVideoScript instance;

    void Awake()
    {
        instance = this;
    }

    public void ShowRewardedVideoButtonClicked()
    {
        ObvevelUnityAd._ObvevelUnityAdInstance.ShowRewardedAd();
    }
}
