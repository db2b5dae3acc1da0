/*
 * Shows a no-connection prompt for two seconds when the device reports no internet, otherwise asks
 * the shared rewarded-video script to play, and stores 8 under "REWARD_VIDEO" either way.
 */
using UnityEngine;

public class support : MonoBehaviour
{
    public GameObject _NoNetconnection;

    // Start is called before the first frame update
    void Start() {
        
    }

    public void FreeCoins() {
        if (Application.internetReachability == NetworkReachability.NotReachable) {
            _NoNetconnection.SetActive(true);
            // Invoke finds the method by this string, so renaming CloseNetconnectionPromp breaks
            // the auto-close.
            Invoke("CloseNetconnectionPromp", 2);
        }
        else {
            ShowRewardedVideoScript.instance.ShowRewardedVideoButtonClicked();
        }

        PlayerPrefs.SetInt("REWARD_VIDEO", 8);
    }

    public void CloseNetconnectionPromp() {
        _NoNetconnection.SetActive(false);
    }
}
