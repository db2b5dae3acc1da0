/*
 * Awake stores this instance in the static field, and a button click asks chart_Ads' shared
 * instance to show an interstitial.
 */
using UnityEngine;

public class ShowInterstitialScript : MonoBehaviour
{
    public static ShowInterstitialScript instance;

    void Awake()
    {
        instance = this;
    }

    public void ShowInterstitialButtonClicked()
    {
        chart_Ads.chart_AdsInstance.ShowAds();
    }
}
