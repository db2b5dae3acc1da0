using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Shows an interstitial, unless ads were bought away by the no-ads offer or by unlocking
/// everything.
/// </summary>
public class chart_Ads : MonoBehaviour
{
    public static chart_Ads chart_AdsInstance;

    void Awake()
    {
        chart_AdsInstance = this;
    }

    public void ShowAds()
    {
        if (PlayerPrefs.GetInt("OfferspecialNoAds") == 1 || PlayerPrefs.GetInt("UnlockEveryThing") == 1)
        {
            return;
        }
        Advertisement.Show("video");
    }
}
