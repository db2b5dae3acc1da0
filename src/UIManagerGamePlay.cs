/*
 * Runs the in-level interface of a train game. It sets up a countdown for each level, switches
 * between the play, pause, complete and fail panels, and writes the results to PlayerPrefs. Start
 * calls AllTimer, which fills the time, cash and XP fields for the selected level and starts
 * TimerStart repeating once a second. TimerStart counts _givenPlayTime down and shows the time-out
 * fail screen when it reaches zero. The crash and time-out screens offer continues backed by ads;
 * these clear the static fail flags, add seconds and restart TimerStart, while completing the
 * level cancels the clock and credits coins and XP. TimerStart and CountDownImageChange are
 * started and cancelled by name, so the order of cancel and restart calls across these methods
 * decides how many timers run at once.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;

using System;

public class UIManagerGamePlay : MonoBehaviour
{
    public GameObject ClaimActive;
    public GameObject ClaimActiveDul;

    public GameObject _loadingScreen;
    public GameObject pauseBg;

    public GameObject UnlockAllActive;
    public GameObject UnlockAllHide;

    public GameObject UnlockAllTrain;
    public GameObject UnlockAllTrainHide;

    public GameObject UnlockAllTrain1;
    public GameObject UnlockAllTrainHide1;

    public GameObject sound_on, sound_off;
    public Image fillImage;

    public Text _GamePlayTime;

    public GameObject _GamePlayPanel,
        _pausePanel,
        _levelCompletePanel,
        _levelFailPanel;

    public GameObject _respawnImage;
    public GameObject _timeOutImage;
    public GameObject _crashedImage;

    public GameObject _2ndChanceButton;

    public GameObject _failRetryButton;
    public GameObject _failHomeButton;

    public GameObject _failSkipButton;

    public ZenFulcrum.Track.PowerBreak _powerBreak;

    public UnityEngine.UI.Image _timeSprite;
    /// <summary>
    /// Frames of the respawn countdown, indexed by _countDown.
    /// </summary>
    public List<Sprite> _countDownImage;
    /// <summary>
    /// Index of the next countdown sprite. It runs from 0 to 9 and is reset to 0 in Start and on
    /// respawn.
    /// </summary>
    public int _countDown;

    public GameObject _nextButton;

    public Text _leveltimer;
    /// <summary>
    /// Seconds left on the level clock. TimerStart takes one away on each tick, respawn adds 30,
    /// and the second-chance and skip paths set it to 60 or 90.
    /// </summary>
    public float _givenPlayTime;

    public int _givenLevelPrizeCash;

    public GameObject _pauseSoundButton;
    public GameObject SliderGreen,SliderDul;

    public int _givenLevelXP;
    /// <summary>
    /// Set to 3 only for level 1 and reset to 0 in Start; nothing else in this class reads it.
    /// </summary>
    public int _levelSpeedCheckPoint;

    Text float_xp_value;

    AsyncOperation ao;

    GameObject _crashObject;

    /// <summary>
    /// Total seconds granted in this run: the level's starting time plus every extension. It is
    /// only printed, on completion.
    /// </summary>
    public float _userTime;

    public Text
        _levelCmpltDistanceValue,
        _levelCmpltTimeValue,
        _levelCmpltXp,
        _levelCmpltCashValue,
        _PlayAreaDistance;
    public Slider _speedSlider;

    TweenPosition _GetXpTextTween;

    public TweenScale _pausePanelTween;
    public TweenScale _completePanelTween;
    public TweenScale _failPanelTween;

    public GameObject _giftbox;
    /// <summary>
    /// Resets the panels and counters first. AllTimer must run after the zeroing because it
    /// overwrites those same fields for the selected level.
    /// </summary>
    void Start()
    {
        AudioListener.pause = false;
        _countDown = 0;

        _GamePlayPanel.SetActive(true);
        _pausePanel.SetActive(false);
        _levelCompletePanel.SetActive(false);
        _levelFailPanel.SetActive(false);

        _givenPlayTime = 0;
        _userTime = 0;
        _givenLevelPrizeCash = 0;
        _givenLevelXP = 0;
        _levelSpeedCheckPoint = 0;

        AllTimer();

        // When the stored SOUND value contains neither ON nor OFF, neither branch runs and the
        // toggles keep their state from the scene.
        if (PlayerPrefs.GetString("SOUND").Contains("ON"))
        {
            // The knob sits at -30 for on and +30 for off.
            sound_on.SetActive(true);
            sound_off.SetActive(false);
            SliderGreen.SetActive(true);
            SliderDul.SetActive(false);
            _pauseSoundButton.GetComponent<RectTransform>().localPosition = new Vector3(-30, -92, 0);
        }
        else if (PlayerPrefs.GetString("SOUND").Contains("OFF"))
        {
            sound_on.SetActive(false);
            sound_off.SetActive(true);
            SliderGreen.SetActive(false);
            SliderDul.SetActive(true);
            _pauseSoundButton.GetComponent<RectTransform>().localPosition = new Vector3(30, -92, 0);
        }

        _levelCmpltDistanceValue.text = string.Empty;
        _levelCmpltTimeValue.text = string.Empty;
        _levelCmpltXp.text = string.Empty;
        _levelCmpltCashValue.text = string.Empty;

        // Both lookups need an active object tagged float_xp_value that carries a Text and a
        // TweenPosition. If there is none, FindWithTag returns null and these lines throw.
        float_xp_value = GameObject.FindWithTag("float_xp_value").GetComponent<Text>();
        _GetXpTextTween = GameObject.FindWithTag("float_xp_value").GetComponent<TweenPosition>();

        //achievement unlock

        if (PlayerPrefs.GetInt("COMPLETED_LEVEL") >= 2 && Social.localUser.authenticated)
        {
            Social.ReportProgress("YOUR_ACHIEVEMENT_ID_A", 100, (bool success) => { });
        }

        if (PlayerPrefs.GetInt("MAX_SPEED_ACHIEVEMENT") >= 2 && Social.localUser.authenticated)
        {
            Social.ReportProgress("YOUR_ACHIEVEMENT_ID_B", 100, (bool success) => { });
        }

        if (PlayerPrefs.GetInt("COMPLETED_LEVEL") >= 5 && Social.localUser.authenticated)
        {
            Social.ReportProgress("YOUR_ACHIEVEMENT_ID_C", 100, (bool success) => { });
        }

        if (PlayerPrefs.GetInt("COMPLETED_LEVEL") >= 7 && Social.localUser.authenticated)
        {
            Social.ReportProgress("YOUR_ACHIEVEMENT_ID_D", 100, (bool success) => { });
        }

        if (PlayerPrefs.GetInt("COMPLETED_LEVEL") >= 8 && Social.localUser.authenticated)
        {
            Social.ReportProgress("YOUR_ACHIEVEMENT_ID_E", 100, (bool success) => { });
        }

        if (PlayerPrefs.GetInt("COMPLETED_LEVEL") >= 4 && Social.localUser.authenticated)
        {
            Social.ReportProgress("YOUR_ACHIEVEMENT_ID_F", 100, (bool success) => { });
        }

        // Owning any one of TRAIN2, TRAIN3 or TRAIN4 is enough to report this achievement.
        if (PlayerPrefs.GetInt("TRAIN2") == 1 || PlayerPrefs.GetInt("TRAIN3") == 1 || PlayerPrefs.GetInt("TRAIN4") == 1)
        {
            if (Social.localUser.authenticated)
            {
                Social.ReportProgress("YOUR_ACHIEVEMENT_ID_G", 100, (bool success) => { });
            }
        }

        if (PlayerPrefs.GetInt("TOTAL_COIN") >= 5000 && Social.localUser.authenticated)
        {
            Social.ReportProgress("YOUR_ACHIEVEMENT_ID_H", 100, (bool success) => { });
        }

        if (PlayerPrefs.GetInt("TOTAL_COIN") >= 10000 && Social.localUser.authenticated)
        {
            Social.ReportProgress("YOUR_ACHIEVEMENT_ID_I", 100, (bool success) => { });
        }

       if (PlayerPrefs.GetInt("COMPLETED_LEVEL") >= 10 && Social.localUser.authenticated)
        {
            Social.ReportProgress("YOUR_ACHIEVEMENT_ID_J", 100, (bool success) => { });
        }
    }

    /// <summary>
    /// Polls PlayerPrefs every frame, so the unlock offers change as soon as the keys change.
    /// </summary>
    void Update()
    {
        if (PlayerPrefs.GetInt("COMPLETED_LEVEL") >= 10)
        {
            UnlockAllActive.SetActive(false);
            UnlockAllHide.SetActive(true);
        }
        else
        {
            UnlockAllActive.SetActive(true);
            UnlockAllHide.SetActive(false);
        }

        // All five keys from TRAIN2 to TRAIN6 must equal 1 before both unlock-all-trains buttons
        // swap to their hidden versions.
        if (PlayerPrefs.GetInt("TRAIN2") == 1 && PlayerPrefs.GetInt("TRAIN3") == 1 && PlayerPrefs.GetInt("TRAIN4") == 1
            && PlayerPrefs.GetInt("TRAIN5") == 1 && PlayerPrefs.GetInt("TRAIN6") == 1)
        {
            UnlockAllTrain.SetActive(false);
            UnlockAllTrainHide.SetActive(true);
            UnlockAllTrain1.SetActive(false);
            UnlockAllTrainHide1.SetActive(true);
        }
        else
        {
            UnlockAllTrain.SetActive(true);
            UnlockAllTrainHide.SetActive(false);
            UnlockAllTrain1.SetActive(true);
            UnlockAllTrainHide1.SetActive(false);
        }

        // The gift box is only ever hidden here; this class never shows it again.
        if (PlayerPrefs.GetInt("UnlockEveryThing") == 1)
        {
            _giftbox.SetActive(false);
        }
    }

    /// <summary>
    /// Stores 9 under REWARD_VIDEO before asking the rewarded-video script to play. This class
    /// never reads that key back.
    /// </summary>
    public void FreeCoinGamePlay()
    {
        PlayerPrefs.SetInt("REWARD_VIDEO", 9);
        ShowRewardedVideoScript.instance.ShowRewardedVideoButtonClicked();
    }

    /// <summary>
    /// The tween plays on every press, but the panel swap, the audio pause and the time freeze
    /// happen only when time runs at exactly 1. A second press while paused changes nothing else.
    /// </summary>
    public void PauseGame()
    {
        _pausePanelTween.PlayForward();
        if (Time.timeScale == 1)
        {
            ButtonSoundManager._buttonSoundMannager.ButtonPlaySound();
            _pausePanel.SetActive(true);
            _GamePlayPanel.SetActive(false);
            AudioListener.pause = true;
            Time.timeScale = 0;
            pauseBg.SetActive(true);
        }
    }
    /// <summary>
    /// Mirrors PauseGame and acts only when time is frozen at 0.
    /// </summary>
    public void PauseResumeGame()
    {
        if (Time.timeScale == 0)
        {
            _pausePanelTween.ResetToBeginning();
            ButtonSoundManager._buttonSoundMannager.ButtonPlaySound();
            _pausePanel.SetActive(false);
            _GamePlayPanel.SetActive(true);
            Time.timeScale = 1;
            AudioListener.pause = false;
            pauseBg.SetActive(false);
        }
    }
    /// <summary>
    /// Time.timeScale is global and carries over into the reloaded scene, so it must be unfrozen
    /// first. The reload goes through LoadAsynchronously so that the loading bar shows.
    /// </summary>
    public void PauseReloadButton()
    {
        chart_Ads.chart_AdsInstance.ShowAds();
        ButtonSoundManager._buttonSoundMannager.ButtonPlaySound();
        pauseBg.SetActive(false);
        Time.timeScale = 1;
        StartCoroutine(LoadAsynchronously(SceneManager.GetActiveScene().name));
    }
    /// <summary>
    /// Loads the menu synchronously with no loading screen. timeScale is reset for the same reason
    /// as in PauseReloadButton.
    /// </summary>
    public void PauseHomeButton()
    {
        ShowInterstitialScript.instance.ShowInterstitialButtonClicked();
        ButtonSoundManager._buttonSoundMannager.ButtonPlaySound();
        pauseBg.SetActive(false);
        Time.timeScale = 1;
        SceneManager.LoadScene("Main Menu");
    }
    /// <summary>
    /// Flips the saved SOUND value and moves the knob to match. If the value contains neither ON
    /// nor OFF, only the click sound plays. AudioListener is not touched here.
    /// </summary>
    public void PauseSoundButton()
    {

        ButtonSoundManager._buttonSoundMannager.ButtonPlaySound();
        if (PlayerPrefs.GetString("SOUND").Contains("ON"))
        {
            PlayerPrefs.SetString("SOUND", "OFF");

            sound_on.SetActive(false);
            sound_off.SetActive(true);
            SliderGreen.SetActive(false);
            SliderDul.SetActive(true);
            _pauseSoundButton.GetComponent<RectTransform>().localPosition = new Vector3(30, -92, 0);
        }
        else if (PlayerPrefs.GetString("SOUND").Contains("OFF"))
        {
            PlayerPrefs.SetString("SOUND", "ON");

            sound_on.SetActive(true);
            sound_off.SetActive(false);
            SliderGreen.SetActive(true);
            SliderDul.SetActive(false);
            _pauseSoundButton.GetComponent<RectTransform>().localPosition = new Vector3(-30, -92, 0);
        }
    }
    /// <summary>
    /// Stops the clock and shows the results. Each call adds coins to TOTAL_COIN and XP to
    /// TOTAL_XP, so it must run only once per finished level. For example, level 1 with no speed
    /// check points left shows 400 XP (200 + 200) and adds 500 coins.
    /// </summary>
    public void LevelCompletedPanelON()
    {
        CancelInvoke("TimerStart");
        _levelCompletePanel.SetActive(true);
        _GamePlayPanel.SetActive(false);
        _levelFailPanel.SetActive(false);
        _2ndChanceButton.SetActive(false);
        // The last level has no next button.
        if (SceneManager.GetActiveScene().name == "_Level10")
        {
            _nextButton.SetActive(false);
        }

        // Reads a static count on MySpeedController. At zero the player gets a 200 XP bonus, and
        // the floating text replays from its start.
        if (ZenFulcrum.Track.MySpeedController._speedCheckPointCount == 0)
        {
            print("Add 200 xp");
            float_xp_value.text = "+200" + "\n" + "xp";
            _givenLevelXP += 200;
            _GetXpTextTween.ResetToBeginning();
            _GetXpTextTween.PlayForward();
        }

        // TempDistance and TempTime are strings that this class reads but never writes.
        _levelCmpltDistanceValue.text = string.Empty + PlayerPrefs.GetString("TempDistance") + " Km";
        _levelCmpltTimeValue.text = string.Empty + PlayerPrefs.GetString("TempTime") + " sec";
        _levelCmpltXp.text = string.Empty + _givenLevelXP;
        _levelCmpltCashValue.text = string.Empty + _givenLevelPrizeCash.ToString();
        PlayerPrefs.SetInt("TOTAL_COIN", PlayerPrefs.GetInt("TOTAL_COIN") + _givenLevelPrizeCash);
        print("user time==" + _userTime);
        print("_givenPlayTime ==" + _givenPlayTime);
        print("pop up occure complete");
        PlayerPrefs.SetInt("TOTAL_XP", PlayerPrefs.GetInt("TOTAL_XP") + _givenLevelXP);

    }
    /// <summary>
    /// Stores 5 under REWARD_VIDEO and greys out the claim button at once, whether or not the video
    /// is watched.
    /// </summary>
    public void CashDoublerWatchVideo()
    {
        PlayerPrefs.SetInt("REWARD_VIDEO", 5);
        ShowRewardedVideoScript.instance.ShowRewardedVideoButtonClicked();
        ClaimActive.SetActive(false);
        ClaimActiveDul.SetActive(true);
    }
    /// <summary>
    /// Credits the prize a second time, on top of the amount LevelCompletedPanelON already added,
    /// and shows the doubled figure. For example, a prize of 1000 adds 2000 in total and the label
    /// reads 2000.
    /// </summary>
    public void CashDoubler()
    {
        PlayerPrefs.SetInt("TOTAL_COIN", PlayerPrefs.GetInt("TOTAL_COIN") + _givenLevelPrizeCash);
        _levelCmpltCashValue.text = string.Empty + (_givenLevelPrizeCash + _givenLevelPrizeCash).ToString();

    }
    /// <summary>
    /// First crash screen: it shows the respawn image and starts the countdown sprites at once, one
    /// every 1.33 s, with retry, home and second chance hidden. The level clock stops here.
    /// </summary>
    public void LevelFailWhenCrashed()
    {
        _failPanelTween.ResetToBeginning();
        _failPanelTween.PlayForward();
        _levelFailPanel.SetActive(true);
        _GamePlayPanel.SetActive(false);
        _respawnImage.SetActive(true);
        _timeOutImage.SetActive(false);
        _crashedImage.SetActive(false);
        _failHomeButton.SetActive(false);
        _failRetryButton.SetActive(false);
        _2ndChanceButton.SetActive(false);
        _levelCompletePanel.SetActive(false);
        InvokeRepeating("CountDownImageChange", 0, 1.33f);
        CancelInvoke("TimerStart");
    }
    /// <summary>
    /// Final crash screen, reached when the countdown runs out or through InvokeAfter3SecCrashed.
    /// It stops the countdown and offers only retry and home.
    /// </summary>
    public void LevelCrashedSecondScreen()
    {
        print("crashed....");
        CancelInvoke("CountDownImageChange");
        _levelFailPanel.SetActive(true);
        _respawnImage.SetActive(false);
        _crashedImage.SetActive(true);
        _failHomeButton.SetActive(true);
        _failRetryButton.SetActive(true);
        _levelCompletePanel.SetActive(false);
        _GamePlayPanel.SetActive(false);
        _timeOutImage.SetActive(false);
        CancelInvoke("TimerStart");

    }

    public void InvokeAfter3SecCrashed()
    {
        LevelCrashedSecondScreen();
    }
    /// <summary>
    /// Time-out screen called from TimerStart. Unlike the crash path, it shows the second-chance
    /// button. It does not cancel TimerStart itself; TimerStart does that before calling it.
    /// </summary>
    public void LevelFailWhenTimeOut()
    {
        print("timeout....");
        _failPanelTween.ResetToBeginning();
        _failPanelTween.PlayForward();
        _respawnImage.SetActive(false);
        _levelFailPanel.SetActive(true);
        _GamePlayPanel.SetActive(false);
        _timeOutImage.SetActive(true);// 2nd chance activate
        _2ndChanceButton.SetActive(true);
        _failHomeButton.SetActive(true);
        _failRetryButton.SetActive(true);
        _levelCompletePanel.SetActive(false);
        _crashedImage.SetActive(false);
    }
    /// <summary>
    /// Plays a rewarded ad and, without waiting for its result, resumes play with the clock set to
    /// 90 seconds and restarts TimerStart.
    /// </summary>
    public void skipWatchVideo()
    {
        ObvevelUnityAd._ObvevelUnityAdInstance.ShowRewardedAd();
        LevelFailed._levelFail = false;
        _levelFailPanel.SetActive(false);
        _GamePlayPanel.SetActive(true);
        _givenPlayTime = 90;
        _userTime = _userTime + _givenPlayTime;
        InvokeRepeating("TimerStart", 0, 1);
    }
    /// <summary>
    /// Stores 4 under REWARD_VIDEO and starts the ad; this method grants no time itself.
    /// </summary>
    public void AddMoreTime2ndChanceWatchVideo()
    {
        PlayerPrefs.SetInt("REWARD_VIDEO", 4);
        ObvevelUnityAd._ObvevelUnityAdInstance.ShowRewardedAd();
    }
    /// <summary>
    /// Sets the clock to 60 seconds instead of adding to what is left, which is zero after a
    /// time-out. Restarting TimerStart assumes the earlier repeat was cancelled; otherwise two
    /// ticks would run each second.
    /// </summary>
    public void AddMoreTime2ndChance()
    {
        LevelFailed._levelFail = false;
        _levelFailPanel.SetActive(false);
        _GamePlayPanel.SetActive(true);
        _givenPlayTime = 60;
        _userTime = _userTime + _givenPlayTime;
        InvokeRepeating("TimerStart", 0, 1);

    }
    /// <summary>
    /// Stores 3 under REWARD_VIDEO and asks the rewarded-video script to play.
    /// </summary>
    public void RespwanWatchVideoWhenCrashedShowReward()
    {
        PlayerPrefs.SetInt("REWARD_VIDEO", 3);
        ShowRewardedVideoScript.instance.ShowRewardedVideoButtonClicked();
    }
    /// <summary>
    /// Continues after a crash. The engine body becomes non-kinematic and the train reverses, and 3
    /// s later InvokeStopRespwanreverse brakes it. The clock gets 30 extra seconds, so 45 left
    /// becomes 75, and the countdown goes back to sprite 0 for the next crash.
    /// </summary>
    public void RespwanWatchVideoWhenCrashed()
    {
        _failPanelTween.ResetToBeginning();
        _failPanelTween.PlayForward();
        CancelInvoke("CountDownImageChange");
        // Needs an object tagged player_engine with a Rigidbody and an object named Train Reverser
        // with a TrainReverse component.
        GameObject.FindWithTag("player_engine").GetComponent<Rigidbody>().isKinematic = false;
        GameObject.Find("Train Reverser").GetComponent<ZenFulcrum.Track.TrainReverse>().DirectionBackward();
        _givenPlayTime += 30;
        _userTime += 30;
        _countDown = 0;
        _timeSprite.sprite = _countDownImage[0];
        _levelFailPanel.SetActive(false);
        _GamePlayPanel.SetActive(true);
        Invoke("InvokeStopRespwanreverse", 3);
        InvokeRepeating("TimerStart", 0, 1);

        // _crashObject is passed in through GetCrashObject. It is only set if a crash reported
        // itself.
        if (_crashObject != null)
        {
            _crashObject.GetComponent<LevelFailed>().RespawnBackAIandPlayerTrain();
            _crashObject.GetComponent<LevelFailed>().OwnTrainGoBakFast();
        }

        // The static flags are cleared last so that the level can fail or complete again.
        LevelFailed._levelFail = false;
        LevelComplete._levelCompleted = false;
    }
    /// <summary>
    /// Brakes the train to end the reversing started on respawn.
    /// </summary>
    public void InvokeStopRespwanreverse()
    {
        _powerBreak.MyPowerBreak();
    }

    /// <summary>
    /// Reloads the current level through the loading screen. Unlike PauseReloadButton, it leaves
    /// Time.timeScale alone.
    /// </summary>
    public void FailRetry()
    {
        chart_Ads.chart_AdsInstance.ShowAds();
        ButtonSoundManager._buttonSoundMannager.ButtonPlaySound();
        StartCoroutine(LoadAsynchronously(SceneManager.GetActiveScene().name));
    }
    /// <summary>
    /// The claim buttons still change in this call because LoadScene only swaps scenes at the end
    /// of the frame.
    /// </summary>
    public void FailHome()
    {
        ShowInterstitialScript.instance.ShowInterstitialButtonClicked();
        ButtonSoundManager._buttonSoundMannager.ButtonPlaySound();
        SceneManager.LoadScene("Main Menu");
        ClaimActive.SetActive(false);
        ClaimActiveDul.SetActive(true);

    }

    /// <summary>
    /// Runs every 1.33 s. Calls with _countDown from 0 to 8 show sprites 0 to 8, so the list needs
    /// at least nine entries. The tenth call, about 12 s in, ends the countdown and moves to the
    /// final crash screen.
    /// </summary>
    public void CountDownImageChange()
    {
        if (_countDown < 9)
        {
            _timeSprite.sprite = _countDownImage[_countDown];
            _countDown++;
        }
        else if (_countDown >= 9)
        {
            CancelInvoke("CountDownImageChange");
            LevelCrashedSecondScreen();
        }
    }

    /// <summary>
    /// Fills the time, prize, XP and speed check points from SELECTED_LEVEL and starts TimerStart
    /// once a second with no delay. For a level outside 1 to 10 no case matches, the fields stay
    /// zero and no clock starts.
    /// </summary>
    public void AllTimer()
    {
        switch (PlayerPrefs.GetInt("SELECTED_LEVEL"))
        {
            case 1:
                _givenPlayTime = 240;
                _givenLevelPrizeCash = 500;
                _givenLevelXP = 200;
                _levelSpeedCheckPoint = 3;
                _userTime = _givenPlayTime;
                InvokeRepeating("TimerStart", 0, 1);
                break;
            case 2:
                _givenPlayTime = 180;
                _givenLevelPrizeCash = 1000;
                _givenLevelXP = 400;
                _userTime = _givenPlayTime;
                InvokeRepeating("TimerStart", 0, 1);
                break;
            case 3:
                _givenPlayTime = 120;
                _givenLevelPrizeCash = 1500;
                _givenLevelXP = 600;
                _userTime = _givenPlayTime;
                InvokeRepeating("TimerStart", 0, 1);
                break;
            case 4:
                _givenPlayTime = 180;
                _givenLevelPrizeCash = 2000;
                _givenLevelXP = 800;
                _userTime = _givenPlayTime;
                InvokeRepeating("TimerStart", 0, 1);
                break;
            case 5:
                _givenPlayTime = 480;
                _givenLevelPrizeCash = 2500;
                _givenLevelXP = 1000;
                _userTime = _givenPlayTime;
                InvokeRepeating("TimerStart", 0, 1);
                break;
            case 6:
                _givenPlayTime = 300;
                _givenLevelPrizeCash = 3000;
                _givenLevelXP = 1200;
                _userTime = _givenPlayTime;
                InvokeRepeating("TimerStart", 0, 1);
                break;
            case 7:
                _givenPlayTime = 270;
                _givenLevelPrizeCash = 3500;
                _givenLevelXP = 1400;
                _userTime = _givenPlayTime;
                InvokeRepeating("TimerStart", 0, 1);
                break;
            case 8:
                _givenPlayTime = 360;
                _givenLevelPrizeCash = 4000;
                _givenLevelXP = 1600;
                _userTime = _givenPlayTime;
                InvokeRepeating("TimerStart", 0, 1);
                break;
            case 9:
                _givenPlayTime = 300;//(5min) 
                _givenLevelPrizeCash = 4500;
                _givenLevelXP = 1800;
                _userTime = _givenPlayTime;
                InvokeRepeating("TimerStart", 0, 1);
                break;
            case 10:
                _givenPlayTime = 350;
                _givenLevelPrizeCash = 5000;
                _givenLevelXP = 2000;
                _userTime = _givenPlayTime;
                InvokeRepeating("TimerStart", 0, 1);
                break;
        }
    }

    /// <summary>
    /// One tick per second. With 240 s, the first tick leaves 239, shown as 03 : 59. After 240
    /// ticks it shows 00 : 00, and the next tick fails the level. The shown text is also saved
    /// under Timetime.
    /// </summary>
    public void TimerStart()
    {
        if (_givenPlayTime >= 1)
        {
            float minutes;
            _givenPlayTime -= 1;
            minutes = _givenPlayTime;

            minutes = Mathf.Floor(minutes / 60);
            string min = minutes.ToString("00");
            string sec = (_givenPlayTime % 60).ToString("00");
            _leveltimer.text = min + " : " + sec;

            PlayerPrefs.SetString("Timetime", _leveltimer.text);
        }
        else if (_givenPlayTime < 1)
        {
            // The fail flag is set and the train braked before the repeat is cancelled. The object
            // tagged complete_point must carry a LevelComplete, whose pending completion is
            // cancelled before the time-out screen shows.
            LevelFailed._levelFail = true;
            _powerBreak.MyPowerBreak();
            CancelInvoke("TimerStart");
            GameObject.FindWithTag("complete_point").GetComponent<LevelComplete>().CompleteInvokeCancel();
            LevelFailWhenTimeOut();
        }
    }
    /// <summary>
    /// Stops the clock without showing the complete panel.
    /// </summary>
    public void StopTimerAfterComplete()
    {
        CancelInvoke("TimerStart");
    }

    /// <summary>
    /// Returns to the menu instead of loading the next level, and leaves nextfromlevel set to 1.
    /// </summary>
    public void NextLevel()
    {
        ShowInterstitialScript.instance.ShowInterstitialButtonClicked();
        ButtonSoundManager._buttonSoundMannager.ButtonPlaySound();
        SceneManager.LoadScene("Main Menu");
        PlayerPrefs.SetInt("nextfromlevel", 1);
        ClaimActive.SetActive(true);
        ClaimActiveDul.SetActive(false);
    }

    /// <summary>
    /// Starts the load and shows the loading screen, then each frame copies the operation's
    /// progress into the fill image until the load is done.
    /// </summary>
    IEnumerator LoadAsynchronously(string levelName)
    {
        ao = SceneManager.LoadSceneAsync(levelName);

        _loadingScreen.SetActive(true);
        while (!ao.isDone)
        {

            fillImage.fillAmount = ao.progress;
            yield return null;
        }

    }
    /// <summary>
    /// Records a crash object. RespwanWatchVideoWhenCrashed then uses its LevelFailed component to
    /// send the trains back; the object stays set for the rest of the scene.
    /// </summary>
    public void GetCrashObject(GameObject obj)
    {
        _crashObject = obj;
    }
}
