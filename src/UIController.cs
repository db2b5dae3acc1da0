/*
 * Runs the main menu scene: it switches between the menu, level select, garage, store, info and
 * exit screens by turning GameObjects on and off, and it uses PlayerPrefs as the shared state for
 * progress, unlocks, sound and the selected train. Start builds the first screen. If
 * "nextfromlevel" is 1 it opens level select directly; otherwise it sets up the menu, the sound
 * state and the garage selection. Each frame, Update re-reads the prefs to hide offers and arrows,
 * finishes the 0.4-second delayed moves to the garage and exit screens, and eases the level grid
 * and the garage camera toward targets set by the button handlers. Level pages are x offsets in
 * steps of -1300, and garage trains are steps of 30 that each pick a details panel and a camera
 * target. Ads and reward videos go to other singletons, with a REWARD_VIDEO code written first.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using System;

/// <summary>
/// Almost every reference is a public serialized field and must be set on the scene object.
/// profileName and profilePic are also looked up by tag in Start's normal branch.
/// </summary>
public class UIController : MonoBehaviour
{
    public static bool _unityReward_200;
    public static bool _unityReward_500;
    /// <summary>
    /// Screen changes deactivate the panel being left and activate the next one. _allTrain is
    /// toggled with them: it is on for the menu and garage, and off for level select, store and
    /// exit.
    /// </summary>
    public GameObject _MainMenuPanel;
    public GameObject _infoPanel;
    public GameObject _StorePanel;
    public GameObject _exitPanel;
    public GameObject _GaragePanel;
    public GameObject _levelPanel;
    public GameObject _allTrain;



    /// <summary>
    /// Update shows this while COMPLETED_LEVEL is below 10 and hides it from 10 on.
    /// </summary>
    public GameObject UnlockAllHideButton;


    //========================garageDetails=================================
    public GameObject _train1Details;
    /// <summary>
    /// Start and both garage step handlers keep exactly one of the six details objects active,
    /// matching the current garage step.
    /// </summary>
    public GameObject _train2Details;
    public GameObject _train3Details;
    public GameObject _train4Details;
    public GameObject _train5Details;
    public GameObject _train6Details;

    /// <summary>
    /// Update hides this icon once TRAIN2 through TRAIN6 all read 1.
    /// </summary>
    public GameObject UnlockAlltrainicon;

    //===========================garageDetails==============================

    public GameObject _garageLeftMoveButton;
    /// <summary>
    /// Update sets this text every frame from the TOTAL_COIN pref, so a coin change shows on the
    /// next frame.
    /// </summary>
    public GameObject _garageRightMoveButton;
    public Text _totalCoins;


    /// <summary>
    /// Update sets both level arrows every frame from _moveValueLevelGrid.
    /// </summary>
    public GameObject _levelLeftMoveButton;
    public GameObject _levelRightMoveButton;


    /// <summary>
    /// This image shows _soundON or _soundOFF to match the "SOUND" pref. Start and MenuSoundButton
    /// set it together with the AudioSource.
    /// </summary>
    public Image _soundImage;
    public Sprite _soundOFF;
    public Sprite _soundON;
    string  _soundValue;


    /// <summary>
    /// Only the grid's local x is driven, by easing it toward _moveValueLevelGrid.
    /// </summary>
    public GameObject _levelGrid;

    /// <summary>
    /// Used directly as the Lerp fraction per frame: 0 freezes the grid and 1 snaps it to the
    /// target in one frame.
    /// </summary>
    [SerializeField]
    [Range(0.0f, 1.0f)]
    public float _levelGridMoveSpeed;
    /// <summary>
    /// This is the same kind of per-frame Lerp fraction, applied to each axis of the camera
    /// position.
    /// </summary>
    [SerializeField]
    [Range(0.0f, 1.0f)]
    public float _GarageCameraMoveSpeed;
    /// <summary>
    /// Target x of the level grid. It holds whole multiples of -1300, from 0 (page 1) to -11700
    /// (page 10).
    /// </summary>
    public float _moveValueLevelGrid;
    /// <summary>
    /// This is a garage step index, not a position: 0, 30, ..., 150 stand for trains 1 to 6, and
    /// the switch cases map each step to a camera target.
    /// </summary>
    public float _moveValueGarageCamera;

    /// <summary>
    /// These are working copies of the grid and camera positions. Update eases them and writes them
    /// back, so a transform moved elsewhere is pulled back to them on the next frame.
    /// </summary>
    public Vector3 _LevelGridvec;
    public Vector3 _Cameravec;
    /// <summary>
    /// The camera target for the train being shown. The garage step handlers set it, and Update
    /// eases _Cameravec toward it.
    /// </summary>
    Vector3 _TargetPosGarage;


    //====================================================================
    // MainMenu Button

    public TweenScale _soundTween;
    public TweenScale _moreTween;
    public TweenScale _infotaptween;
    public TweenScale _privacyTaptween;




    public TweenScale _achievementTween;
    public TweenScale _storeTween;
    public TweenScale _garageTween;
    public TweenScale _infoPanelTween;
    public TweenScale _playTween;


    public TweenRotation _levelLeftmoveButtonTween;
    public TweenRotation _levelRightmoveButtonTween;
    //====================================================================


    public List<TweenPosition> _storeButtonTweenList;

    /// <summary>
    /// GarageTweenReset and then GarageTweenPlayForward are called on every garage step, so these
    /// rotations restart each time the train changes.
    /// </summary>
    public List<TweenRotation> _garageDetailsTweenList;



    //==================garage details
    public GameObject _watchFiveVideoButton;








    AudioSource _audio;
    /// <summary>
    /// These flags are set by MenuGarageButton and MenuExitButton. Update clears them after 0.4
    /// seconds, when it makes the screen change.
    /// </summary>
    bool DelayCall_MenuGarageButton;
    bool DelayCall_MenuExitButton;
    /// <summary>
    /// These hold seconds since each delayed move was requested: timer for the garage and timer1
    /// for exit. Each is reset to 0 when its move fires.
    /// </summary>
    float timer, timer1;

    //profile fullname
    public Text profileName;
    string _userName;

    //profile pic 
    public Sprite _myImage;
    Image profilePic;


    //garage page profile
    public Image garageProfileImage;
    public Text garageProfileName;
   


    /// <summary>
    /// Entry i - 2 is the lock on level i, so entry 0 is level 2 and level 1 has no lock. The list
    /// needs at least COMPLETED_LEVEL - 1 entries, or the unlock loops index past its end.
    /// </summary>
    public List<GameObject> _lockImage;




    /// <summary>
    /// The garage step handlers call Train1 through Train6 here when the step lands on train 1 or
    /// on a train whose TRAINn pref is 1.
    /// </summary>
    public TrainShop _trainShopScript;






    /// <summary>
    /// This is true while the info panel is open (set in MenuInfoButton, cleared in
    /// InfoPanelTouchClose). While it is true, Update ignores Escape.
    /// </summary>
    bool AboutInfo;

    public GameObject infoBlack;
    /// <summary>
    /// These are the exit screen backgrounds. MenuExitButton activates exactly one of them, chosen
    /// at random.
    /// </summary>
    public GameObject BgImg1;
    public GameObject BgImg2;
    public GameObject BgImg3;
	public GameObject BgImg4;
	public GameObject BgImg5;
	


	/// <summary>
	/// Holds the last random pick from MenuExitButton, in the range 1 to 5.
	/// </summary>
	public int rang;

    public Text versiontext;

    /// <summary>
    /// BlackBg and CrossButtonTap form an overlay shared by the three unlock prompts. CrossButton
    /// hides the overlay and all three prompts together.
    /// </summary>
    public GameObject BlackBg;
    public GameObject CrossButtonTap;
    public GameObject UnlockEverthingPromp;
    public GameObject UnlockAllVehiclesPromp;
    public GameObject UnlockAllLevelsPromp;
    public GameObject SpecialOfferPromp;
    public GameObject HideRemoveadsButtonStore;
    public GameObject HideEverythingStore;
    public GameObject _NextGarageOnOff;
    // Use this for initialization
    void Start()
    {

        
        //===============================================================================
        if (PlayerPrefs.GetInt("nextfromlevel") == 1)
        {

            // This loop hides the locks of every completed level. COMPLETED_LEVEL 4 hides entries
            // 0, 1 and 2 (levels 2 to 4); 0 or 1 runs no iterations.
            for (int i = 2; i <= PlayerPrefs.GetInt("COMPLETED_LEVEL"); i++)
            {

                _lockImage[i - 2].SetActive(false);

            }
            // As in the other branch, Update eases the grid and camera from where they stand.
            _LevelGridvec = _levelGrid.transform.localPosition;
            _Cameravec = Camera.main.transform.localPosition;
            _TargetPosGarage = Camera.main.transform.localPosition;
            // This opens level select directly. MenuPlayButton also plays the button sound, sets
            // the page from COMPLETED_LEVEL, and shows the unlock-levels prompt when fewer than 10
            // levels are done.
            MenuPlayButton();
            // Once 2 is written, the next Start takes the normal branch unless the pref is set
            // back to 1.
            PlayerPrefs.SetInt("nextfromlevel", 2);
        }
        //===============================================================================

        else
        {


            DelayCall_MenuGarageButton = false;
            DelayCall_MenuExitButton = false;
            AboutInfo = false;

            // Clears any global audio pause left from elsewhere, so the menu music and button
            // sounds can play.
            AudioListener.pause = false;
            _MainMenuPanel.SetActive(true);
            _infoPanel.SetActive(false);
            _StorePanel.SetActive(false);
            _exitPanel.SetActive(false);
            _GaragePanel.SetActive(false);
            _levelPanel.SetActive(false);

            _allTrain.SetActive(true);


           
            

            // Train 1's details are the default. SelectedTrainShow below replaces them with the
            // saved selection when SELECTED_TRAIN is between 1 and 6.
            _train1Details.SetActive(true);
            _train2Details.SetActive(false);
            _train3Details.SetActive(false);
            _train4Details.SetActive(false);
            _train5Details.SetActive(false);
            _train6Details.SetActive(false);



            if (PlayerPrefs.GetInt("TRAIN2") == 1)
            {
                _watchFiveVideoButton.SetActive(false);
            }



            FiveVideoButtonTextChange();
            // A missing "SOUND" key counts as ON and is written back. After that, MenuSoundButton
            // finds exactly "ON" or "OFF" to toggle.
            if (PlayerPrefs.GetString("SOUND") == "ON" || !PlayerPrefs.HasKey("SOUND"))
            {
                PlayerPrefs.SetString("SOUND", "ON");
                _soundImage.sprite = _soundON;
                GetComponent<AudioSource>().Play();

            }
            else if (PlayerPrefs.GetString("SOUND") == "OFF")
            {
                PlayerPrefs.SetString("SOUND", "OFF");
                _soundImage.sprite = _soundOFF;
                GetComponent<AudioSource>().Pause();


            }


            // initialize pos value
            _moveValueLevelGrid = 0.0f;
            _moveValueGarageCamera = 0.0f;


            // The current scene positions are captured, so the first eased frames start where the
            // objects already are. The camera then glides toward the target that SelectedTrainShow
            // sets.
            _LevelGridvec = _levelGrid.transform.localPosition;
            _Cameravec = Camera.main.transform.localPosition;
            _TargetPosGarage = Camera.main.transform.localPosition;



            for (int i = 2; i <= PlayerPrefs.GetInt("COMPLETED_LEVEL"); i++)
            {

                _lockImage[i - 2].SetActive(false);

            }


          




            // The offset was just set to 0, so this shows the right arrow and hides the left one.
            if (_moveValueLevelGrid <= 0)
            {
                _levelRightMoveButton.SetActive(true);
                _levelLeftMoveButton.SetActive(false);
            }
            else if (_moveValueLevelGrid > -11600)
            {
                _levelLeftMoveButton.SetActive(true);
                _levelRightMoveButton.SetActive(false);
            }





            // Steps the garage to the saved train, setting its details, camera target and shop
            // selection. This call plays a button sound because it goes through
            // GarageLeftMoveButton.
            SelectedTrainShow();

            //profile name
            profileName = GameObject.FindWithTag("profile_name").GetComponent<Text>();
            profilePic = GameObject.FindWithTag("profile_pic").GetComponent<Image>();
        }



        //show unlock everything prompt

        if ((PlayerPrefs.GetInt("UnlockEveryThing") != 1) && PlayerPrefs.GetInt("Temp") == 0)
        {
            BlackBg.SetActive(true);
            CrossButtonTap.SetActive(true);
            UnlockEverthingPromp.SetActive(true);
            
        }


    }

    /// <summary>
    /// Closes the overlay and the three unlock prompts. SpecialOfferPromp is not touched here.
    /// </summary>
    public void CrossButton()
    {
        BlackBg.SetActive(false);
        CrossButtonTap.SetActive(false);
        UnlockEverthingPromp.SetActive(false);
        UnlockAllVehiclesPromp.SetActive(false);
        UnlockAllLevelsPromp.SetActive(false);

    }
    // Update is called once per frame
    void Update()
    {
        // The version label is rewritten every frame from the app's version string.
        versiontext.text = Application.version;

        // Once UnlockEveryThing is 1, these are forced off every frame, so anything that reopens
        // them stays visible for at most that frame.
        if (PlayerPrefs.GetInt("UnlockEveryThing") == 1)
        {
            HideEverythingStore.SetActive(false);
            HideRemoveadsButtonStore.SetActive(false);
            SpecialOfferPromp.SetActive(false);
            

            BlackBg.SetActive(false);
            CrossButtonTap.SetActive(false);
            UnlockEverthingPromp.SetActive(false);
            UnlockAllVehiclesPromp.SetActive(false);
            UnlockAllLevelsPromp.SetActive(false);
            

        }

        // This hides only the remove-ads store button, even when UnlockEveryThing is not set.
        if (PlayerPrefs.GetInt("OfferspecialNoAds") == 1)
        {
            HideRemoveadsButtonStore.SetActive(false);
        }



        // A Temp value of 1 is used once: it hides the overlay on this frame and is set back to 0.
        // Because it becomes 0 again, Start's prompt check can show the prompt on a later load.
        if (PlayerPrefs.GetInt("Temp") == 1)
        {
            BlackBg.SetActive(false);
            CrossButtonTap.SetActive(false);
            PlayerPrefs.SetInt("Temp", 0);
        }







        // Ten completed levels count as all levels here, for both the unlock button and the
        // unlock-levels prompt.
        if (PlayerPrefs.GetInt("COMPLETED_LEVEL") >= 10)
        {
            UnlockAllHideButton.SetActive(false);
            UnlockAllLevelsPromp.SetActive(false);
        }
        else
        {
            UnlockAllHideButton.SetActive(true);
        }


        // All five TRAINn prefs must read 1. Train 1 has no pref and is treated as always owned
        // elsewhere in this class.
        if(PlayerPrefs.GetInt("TRAIN2") == 1 && PlayerPrefs.GetInt("TRAIN3") == 1 && PlayerPrefs.GetInt("TRAIN4") == 1 && PlayerPrefs.GetInt("TRAIN5") == 1 && PlayerPrefs.GetInt("TRAIN6") == 1)
        {
            UnlockAlltrainicon.SetActive(false);
            UnlockAllVehiclesPromp.SetActive(false);
            
        }








        // The garage opens after a delay of at least 0.4 seconds. At 60 fps, deltaTime is about
        // 0.0167, so the switch happens on about the 24th frame after the button.
        if (DelayCall_MenuGarageButton)
        {

            timer += 1.0f * Time.deltaTime;
            if (timer >= .4)
            {
                ButtonSoundManager._buttonSoundMannager.ButtonPlaySound();
                _MainMenuPanel.SetActive(false);
                _GaragePanel.SetActive(true);
                _allTrain.SetActive(true);
                SelectedTrainShow();
                // Garage detail tweens play forward and the menu tweens are reset, so the menu
                // buttons animate again when the menu returns through MenuTweenPlayForward.
                GarageTweenPlayForward();
                MenuTweenReset();

                timer = 0;
                DelayCall_MenuGarageButton = false;
            }


        }

        // The exit screen uses the same 0.4-second delay with its own timer. This lets the
        // background chosen in MenuExitButton be set before the panel appears.
        if (DelayCall_MenuExitButton)
        {

            timer1 += 1.0f * Time.deltaTime;
            if (timer1 >= .4)
            {
                _MainMenuPanel.SetActive(false);
                _exitPanel.SetActive(true);
                MenuTweenReset();

                // The trains are hidden behind the exit panel. ExitNoButton turns them back on.
                _allTrain.SetActive(false);
                ButtonSoundManager._buttonSoundMannager.ButtonPlaySound();
                timer1 = 0;
                DelayCall_MenuExitButton = false;
            }


        }

        // total coins 
        _totalCoins.text = string.Empty + PlayerPrefs.GetInt("TOTAL_COIN");




        //Level Grid position lerp
        _LevelGridvec.x = Mathf.Lerp(_LevelGridvec.x, _moveValueLevelGrid, _levelGridMoveSpeed);
        // This is per-frame easing: each frame covers the fraction _levelGridMoveSpeed of the gap
        // that remains. With 0.2 and a move from 0 to -1300, x goes to -260, then -468, then
        // -634.4, closing in without a fixed end time. The fraction is not scaled by
        // Time.deltaTime, so the glide finishes in fewer seconds at higher frame rates.
        _levelGrid.transform.localPosition = _LevelGridvec;

        //Garage Camera position lerp
        _Cameravec.x = Mathf.Lerp(
            _Cameravec.x,
            _TargetPosGarage.x,
            _GarageCameraMoveSpeed
            );
        _Cameravec.y = Mathf.Lerp(
            _Cameravec.y,
            _TargetPosGarage.y,
            _GarageCameraMoveSpeed
            );
        _Cameravec.z = Mathf.Lerp(
            _Cameravec.z,
            _TargetPosGarage.z,
            _GarageCameraMoveSpeed
            );
        // The three camera axes are eased separately with the same fraction and then written
        // together. The camera keeps its rotation.
        Camera.main.transform.localPosition = _Cameravec;


        //LeftMoveButton
        if (_moveValueLevelGrid != 0)
        {
            // The left arrow shows on any page except the first (offset 0).
            _levelLeftMoveButton.SetActive(true);
        }
        else
        {
            _levelLeftMoveButton.SetActive(false);
        }

        //RightMoveButton
        if (_moveValueLevelGrid != -(11400 + 300))
        {
            // -(11400 + 300) is -11700, page 10 at (10 - 1) * -1300. The right arrow hides only
            // there.
            _levelRightMoveButton.SetActive(true);
        }
        else
        {
            _levelRightMoveButton.SetActive(false);
        }


        //Garage LeftMoveButton

        if (_moveValueGarageCamera != 0)
        {
            // Garage arrows follow the step index: the left one hides at 0 (train 1) and the right
            // one at 150 (train 6).
            _garageLeftMoveButton.SetActive(true);
        }
        else
        {
            _garageLeftMoveButton.SetActive(false);
        }

        //Garage RightMoveButton

        if (_moveValueGarageCamera != 150)
        {
            _garageRightMoveButton.SetActive(true);
        }
        else
        {
            _garageRightMoveButton.SetActive(false);
        }
        // Escape only counts while the main menu panel is active and the info panel is closed.
        if (_MainMenuPanel.activeInHierarchy)
        {
            // GetKey is true on every frame the key is held, so ExitYesButton runs on each of
            // those frames, not just once.
            if (Input.GetKey(KeyCode.Escape) && !AboutInfo)
            {               
                ExitYesButton();
            }
        }
    }

    /// <summary>
    /// Uses the same mapping as Start: it hides locks 0 to COMPLETED_LEVEL - 2, so it can be called
    /// again after COMPLETED_LEVEL rises.
    /// </summary>
    public void OnlockLevelAll()
    {
        for (int i = 2; i <= PlayerPrefs.GetInt("COMPLETED_LEVEL"); i++)
        {

            _lockImage[i - 2].SetActive(false);

        }
    }




    //==================================================================
    // MainMenu Button
    public void MenuPlayButton()
    {
        // Below 10 completed levels, opening level select also opens the unlock-levels prompt with
        // its overlay.
        if (PlayerPrefs.GetInt("COMPLETED_LEVEL") >= 10)
        {
            BlackBg.SetActive(false);
            CrossButtonTap.SetActive(false);
            UnlockAllLevelsPromp.SetActive(false);
        }
        else
        {
            BlackBg.SetActive(true);
            CrossButtonTap.SetActive(true);
            UnlockAllLevelsPromp.SetActive(true);
        }

        ButtonSoundManager._buttonSoundMannager.ButtonPlaySound();

        // This opens the level grid on the page of the highest completed level: COMPLETED_LEVEL 3
        // gives (3 - 1) * -1300 = -2600. Above 10 the last offset is kept. At 0, a fresh player,
        // it opens the first page, as at 1.
        if (PlayerPrefs.GetInt("COMPLETED_LEVEL") <= 10)
        {
            _moveValueLevelGrid = (Mathf.Max(PlayerPrefs.GetInt("COMPLETED_LEVEL"), 1) - 1) * -1300;
        }
        // Brings the garage step and camera target in line with SELECTED_TRAIN before the garage
        // is reached through LevelBackButton.
        SelectedTrainShow();
        _MainMenuPanel.SetActive(false);
        _levelPanel.SetActive(true);

        
         //===========================================
        _allTrain.SetActive(false);
        //====================================================



        _GaragePanel.SetActive(false); 
        MenuTweenReset();
    }
    /// <summary>
    /// The store opens at once, with no delay. Its button tweens play forward from wherever
    /// StoreTweenReset last left them.
    /// </summary>
    public void MenuStoreButton()
    {
        ButtonSoundManager._buttonSoundMannager.ButtonPlaySound();
        _MainMenuPanel.SetActive(false);
        _StorePanel.SetActive(true);
        MenuTweenReset();

        
        //==========================================
        _allTrain.SetActive(false);
        //====================================


        StoreTweenPlayForward();
    }


    public void LogOutMenu()
    {
    }



    public void MenuAchievementButton()
    {
        ButtonSoundManager._buttonSoundMannager.ButtonPlaySound();
    }
    public void MenuMoreAppsButton()
    {
        ButtonSoundManager._buttonSoundMannager.ButtonPlaySound();
        Application.OpenURL("");
    }
    public void MenuInfoButton()
    {


        //black in
        infoBlack.SetActive(true);
       

        _infoPanel.SetActive(true);
        
        InfoPanelTweenPlayFwd();
        ButtonSoundManager._buttonSoundMannager.ButtonPlaySound();
        AboutInfo = true;

    }
    public void MenuExitButton()
    {



        // Random.Range with ints excludes the upper bound, so this yields 1 to 5, one for each
        // background.
        rang = UnityEngine.Random.Range(1, 6);
		print("rang" + rang);
		if (rang == 1)
		{
			BgImg1.SetActive(true);
			BgImg2.SetActive(false);
			BgImg3.SetActive(false);
			BgImg4.SetActive(false);
			BgImg5.SetActive(false);

		}
		if (rang == 2)
		{
			BgImg2.SetActive(true);
			BgImg1.SetActive(false);
			BgImg3.SetActive(false);
			BgImg4.SetActive(false);
			BgImg5.SetActive(false);
		}

		if (rang == 3)
		{
			BgImg3.SetActive(true);
			BgImg1.SetActive(false);
			BgImg2.SetActive(false);
			BgImg4.SetActive(false);
			BgImg5.SetActive(false);
		}
		if (rang == 4)
		{
			BgImg4.SetActive(true);
			BgImg3.SetActive(false);
			BgImg2.SetActive(false);
			BgImg1.SetActive(false);
			BgImg5.SetActive(false);
		}

		if (rang == 5)

		{
			BgImg5.SetActive(true);
			BgImg3.SetActive(false);
			BgImg1.SetActive(false);
			BgImg2.SetActive(false);
			BgImg4.SetActive(false);
		}











		// The exit panel itself is opened by Update after the 0.4-second delay.
		DelayCall_MenuExitButton = true;
    }
    /// <summary>
    /// Toggles between the two stored values. A "SOUND" value that is neither "ON" nor "OFF" leaves
    /// the sound, sprite and pref unchanged.
    /// </summary>
    public void MenuSoundButton()
    {
        ButtonSoundManager._buttonSoundMannager.ButtonPlaySound();
        if (PlayerPrefs.GetString("SOUND") == "ON")
        {
            PlayerPrefs.SetString("SOUND", "OFF");
            _soundImage.sprite = _soundOFF;
            GetComponent<AudioSource>().Pause();
        }
        else if (PlayerPrefs.GetString("SOUND") == "OFF")
        {
            PlayerPrefs.SetString("SOUND", "ON");
            _soundImage.sprite = _soundON;
            GetComponent<AudioSource>().Play();
        }
    }
    public void MenuGarageButton()
    {

        // The unlock-all-vehicles prompt opens if any of trains 2 to 6 is still locked, and is
        // closed once all are owned.
        if (PlayerPrefs.GetInt("TRAIN2") == 1 && PlayerPrefs.GetInt("TRAIN3") == 1 && PlayerPrefs.GetInt("TRAIN4") == 1 && PlayerPrefs.GetInt("TRAIN5") == 1 && PlayerPrefs.GetInt("TRAIN6") == 1)
        {
            BlackBg.SetActive(false);
            CrossButtonTap.SetActive(false);
            UnlockAllVehiclesPromp.SetActive(false);
        }
        else
        {
            BlackBg.SetActive(true);
            CrossButtonTap.SetActive(true);
            UnlockAllVehiclesPromp.SetActive(true);
        }


        // The ad is requested first. The panel switch then waits for Update's 0.4-second timer.
        chart_Ads.chart_AdsInstance.ShowAds();
        DelayCall_MenuGarageButton = true;
    }
    public void MenuFreeCashButton()
    {
        // Code 1 is stored before the reward video is requested. The store uses 2 and the
        // five-video button uses 6. This path goes through ShowRewardedVideoScript and plays no
        // button sound.
        PlayerPrefs.SetInt("REWARD_VIDEO", 1);
        ShowRewardedVideoScript.instance.ShowRewardedVideoButtonClicked();
    }


    //==================================================================







    //==================================================================
    // Level Button
    public void LevelBackButton()
    {
        // Leaving level select shows an ad and then opens the garage panel, not the main menu. The
        // menu tweens still play forward.
        chart_Ads.chart_AdsInstance.ShowAds();
        ButtonSoundManager._buttonSoundMannager.ButtonPlaySound();
        _GaragePanel.SetActive(true);
        _levelPanel.SetActive(false);


        //=======================================================
        _allTrain.SetActive(true);
        //============================================================
        MenuTweenPlayForward();
    }
    public void LevelPlayButton()
    {
        // The grid shows level N's page at (N - 1) * -1300.
        int level = Mathf.RoundToInt(_moveValueLevelGrid / -1300) + 1;
        // Level 1 can always be played. Any other level needs COMPLETED_LEVEL at least equal to
        // it: with COMPLETED_LEVEL 2, the page at -2600 (level 3) does nothing.
        if (level == 1 || level <= PlayerPrefs.GetInt("COMPLETED_LEVEL"))
        {
            PlayerPrefs.SetInt("SELECTED_LEVEL", level);
            // SELECTED_LEVEL is saved before the scene named "_Level" plus the number is loaded.
            // Level 3 loads "_Level3", which must be in the build.
            UnityEngine.SceneManagement.SceneManager.LoadScene("_Level" + level);
        }
    }
    public void LevelRightMoveButton()
    {
        ButtonSoundManager._buttonSoundMannager.ButtonPlaySound();
        // The offset moves one page right unless it is already on page 10: -10400 becomes -11700
        // and then stays there.
        if (_moveValueLevelGrid > -11700)
        {
            _moveValueLevelGrid -= 1300;
        }

        // From -10400 onward (pages 9 and 10) this hides the right arrow. Update then sets it
        // again from the -11700 check.
        if(_moveValueLevelGrid <= -10400 )
        {
            _levelRightMoveButton.SetActive(false);

        }

        // At -1300 the grid has just left page 1, so the left arrow becomes available.
        if (_moveValueLevelGrid == -1300)
        {
            _levelLeftMoveButton.SetActive(true);


        }



        // The right arrow's rotation tween plays on every press, including one on page 10 that
        // does not move the grid.
        LevelRightMoveTweenfwd();
    }
    public void LevelLeftMoveButton()
    {
        ButtonSoundManager._buttonSoundMannager.ButtonPlaySound();
        // The offset moves one page left unless it is already at 0: -1300 becomes 0, and then no
        // further change happens.
        if (_moveValueLevelGrid < 0)
        {
            _moveValueLevelGrid += 1300;
        }

        // Arriving at page 1 hides the left arrow. Arriving at page 9 (-10400) shows the right
        // arrow.
        if(_moveValueLevelGrid == 0)
        {
            _levelLeftMoveButton.SetActive(false);

            
        }

        if (_moveValueLevelGrid == -10400)
        {
            _levelRightMoveButton.SetActive(true);


        }
    }

    //==================================================================








    //==================================================================
    // Store Button
    public void StoreBackButton()
    {
        // The store tweens are reset before leaving, so the next StoreTweenPlayForward starts them
        // from the beginning.
        StoreTweenReset();
        ButtonSoundManager._buttonSoundMannager.ButtonPlaySound();
        _StorePanel.SetActive(false);
        _MainMenuPanel.SetActive(true);

        //=============================================
        _allTrain.SetActive(true);
        //=====================================================

        MenuTweenPlayForward();
    }
    public void StoreRewardedVideo()
    {

        // Code 2 marks the store's reward video, which is requested through ObvevelUnityAd.
        PlayerPrefs.SetInt("REWARD_VIDEO", 2);
        ObvevelUnityAd._ObvevelUnityAdInstance.ShowRewardedAd();
    }
    
    public void Purchase_4()
    {
    }
    //============================================================================
    //

    //==================================================================
    // Garage Button
    public void GarageBackButton()
    {
        ButtonSoundManager._buttonSoundMannager.ButtonPlaySound();
        _GaragePanel.SetActive(false);
        _MainMenuPanel.SetActive(true);

        //================================================
        _allTrain.SetActive(true);
        //====================================================

        MenuTweenPlayForward();
    }
    /// <summary>
    /// Moves the garage one train to the right. The offset stops at 150, and each case shows that
    /// train's details, sets the camera target, and selects the train in the shop only if it is
    /// owned.
    /// </summary>
    public void GarageRightMoveButton()
    {

        // The details tweens are reset and replayed on every press, even at 150 where the train
        // does not change.
        GarageTweenReset();
        GarageTweenPlayForward();

        ButtonSoundManager._buttonSoundMannager.ButtonPlaySound();
        if (_moveValueGarageCamera != 150)
        {
            _moveValueGarageCamera += 30;
        }
       
        // The cast truncates the float. Only exact multiples of 30 from 0 to 150 match a case; any
        // other value leaves details, target and shop unchanged.
        switch ((int)_moveValueGarageCamera)
        {
            case 0:
                _train1Details.SetActive(true);
                _train2Details.SetActive(false);
                _train3Details.SetActive(false);
                _train4Details.SetActive(false);
                _train5Details.SetActive(false);
                _train6Details.SetActive(false);
                // The camera target for train 1. Update eases the camera there over the following
                // frames.
                _TargetPosGarage = new Vector3(-15.52f, 3.26f, 4.8f);
                
                //============================================================
                _trainShopScript.Train1();
                //============================================================
                _NextGarageOnOff.SetActive(true);
                break;
            case 30:
                _train2Details.SetActive(true);
                _train1Details.SetActive(false);
                _train3Details.SetActive(false);
                _train4Details.SetActive(false);
                _train5Details.SetActive(false);
                _train6Details.SetActive(false);
                _TargetPosGarage = new Vector3(-2.65f, 4.1f, -1.13f);
                // For a train whose pref is not 1, the details still show and the camera still
                // moves, but the shop selection is left alone and _NextGarageOnOff is hidden.
                if (PlayerPrefs.GetInt("TRAIN2") == 1)
                {
                    //============================================================
                    _trainShopScript.Train2();
                    //============================================================
                    _NextGarageOnOff.SetActive(true);
                }
                else
                {
                    
                    _NextGarageOnOff.SetActive(false);

                }
                break;
            case 60:
                _train3Details.SetActive(true);
                _train1Details.SetActive(false);
                _train2Details.SetActive(false);
                _train4Details.SetActive(false);
                _train5Details.SetActive(false);
                _train6Details.SetActive(false);
                _TargetPosGarage = new Vector3(5.8f, 3.8f, 5.3f);
                if (PlayerPrefs.GetInt("TRAIN3") == 1)
                {
                    //============================================================
                    _trainShopScript.Train3();
                    //============================================================
                    _NextGarageOnOff.SetActive(true);
                }
                else
                {
                    
                    _NextGarageOnOff.SetActive(false);

                }
                break;
            case 90:
                _train4Details.SetActive(true);
                _train1Details.SetActive(false);
                _train2Details.SetActive(false);
                _train3Details.SetActive(false);
                _train5Details.SetActive(false);
                _train6Details.SetActive(false);
                _TargetPosGarage = new Vector3(18.55f, 3.43f, -2.97f);
                if (PlayerPrefs.GetInt("TRAIN4") == 1)
                {
                    //============================================================
                    _trainShopScript.Train4();
                    //============================================================
                    _NextGarageOnOff.SetActive(true);
                }
                else
                {
                    
                    _NextGarageOnOff.SetActive(false);

                }
                break;
            case 120:
                _train5Details.SetActive(true);
                _train1Details.SetActive(false);
                _train2Details.SetActive(false);
                _train3Details.SetActive(false);
                _train4Details.SetActive(false);
                _train6Details.SetActive(false);
                _TargetPosGarage = new Vector3(56.67f, 3.75f, -4.33f);
                if (PlayerPrefs.GetInt("TRAIN5") == 1)
                {
                    //============================================================
                    _trainShopScript.Train5();
                    //============================================================
                    _NextGarageOnOff.SetActive(true);
                }
                else
                {
                   
                    _NextGarageOnOff.SetActive(false);

                }
                break;
            case 150:
                _train6Details.SetActive(true);
                _train1Details.SetActive(false);
                _train2Details.SetActive(false);
                _train3Details.SetActive(false);
                _train4Details.SetActive(false);
                _train5Details.SetActive(false);
                _TargetPosGarage = new Vector3(64.35f, 4.04f, -0.95f);
                if (PlayerPrefs.GetInt("TRAIN6") == 1)
                {
                    //============================================================
                    _trainShopScript.Train6();
                    //============================================================
                    _NextGarageOnOff.SetActive(true);
                }
                else
                {
                    
                    _NextGarageOnOff.SetActive(false);

                }

                break;



        }
    }
    /// <summary>
    /// This mirrors GarageRightMoveButton going left: the offset stops at 0 and the same six cases
    /// apply. SelectedTrainShow depends on it to land on a train from one step past it.
    /// </summary>
    public void GarageLeftMoveButton()
    {

        GarageTweenReset();
        GarageTweenPlayForward();

        ButtonSoundManager._buttonSoundMannager.ButtonPlaySound();
        // The step is taken before the switch, so an offset of 60 shows train 2 (30).
        if (_moveValueGarageCamera != 0)
        {
            _moveValueGarageCamera -= 30;
        }
        // Train 1 at step 0 is always selected in the shop and shows _NextGarageOnOff without a
        // pref check.
        switch ((int)_moveValueGarageCamera)
        {
            case 0:
                _TargetPosGarage = new Vector3(-15.52f, 3.26f, 4.8f);
                _train1Details.SetActive(true);
                _train2Details.SetActive(false);
                _train3Details.SetActive(false);
                _train4Details.SetActive(false);
                _train5Details.SetActive(false);
                _train6Details.SetActive(false);
                //============================================================
                _trainShopScript.Train1();
                
                //============================================================
                _NextGarageOnOff.SetActive(true);
                break;
            case 30:
                _TargetPosGarage = new Vector3(-2.65f, 4.1f, -1.13f);
                _train2Details.SetActive(true);
                _train1Details.SetActive(false);
                _train3Details.SetActive(false);
                _train4Details.SetActive(false);
                _train5Details.SetActive(false);
                _train6Details.SetActive(false);
                if (PlayerPrefs.GetInt("TRAIN2") == 1)
                {
                    //============================================================
                    _trainShopScript.Train2();
                    //============================================================
                    _NextGarageOnOff.SetActive(true);
                }
                else
                {
                    
                    _NextGarageOnOff.SetActive(false);

                }
                break;
            case 60:
                _TargetPosGarage = new Vector3(5.8f, 3.8f, 5.3f);
                _train3Details.SetActive(true);
                _train1Details.SetActive(false);
                _train2Details.SetActive(false);
                _train4Details.SetActive(false);
                _train5Details.SetActive(false);
                _train6Details.SetActive(false);
                if (PlayerPrefs.GetInt("TRAIN3") == 1)
                {
                    //============================================================
                    _trainShopScript.Train3();
                    //============================================================
                    _NextGarageOnOff.SetActive(true);
                }
                else
                {
                    
                    _NextGarageOnOff.SetActive(false);

                }
                break;
            case 90:
                _TargetPosGarage = new Vector3(18.55f, 3.43f, -2.97f);
                _train4Details.SetActive(true);
                _train1Details.SetActive(false);
                _train2Details.SetActive(false);
                _train3Details.SetActive(false);
                _train5Details.SetActive(false);
                _train6Details.SetActive(false);
                if (PlayerPrefs.GetInt("TRAIN4") == 1)
                {
                    //============================================================
                    _trainShopScript.Train4();
                    //============================================================
                    _NextGarageOnOff.SetActive(true);
                }
                else
                {
                    
                    _NextGarageOnOff.SetActive(false);

                }
                break;
            case 120:
                _TargetPosGarage = new Vector3(56.67f, 3.75f, -4.33f);
                _train5Details.SetActive(true);
                _train1Details.SetActive(false);
                _train2Details.SetActive(false);
                _train3Details.SetActive(false);
                _train4Details.SetActive(false);
                _train6Details.SetActive(false);
                if (PlayerPrefs.GetInt("TRAIN5") == 1)
                {
                    //============================================================
                    _trainShopScript.Train5();
                    //============================================================
                    _NextGarageOnOff.SetActive(true);
                }
                else
                {
                    
                    _NextGarageOnOff.SetActive(false);

                }
                break;
            case 150:
                _TargetPosGarage = new Vector3(64.35f, 4.04f, -0.95f);
                _train6Details.SetActive(true);
                _train1Details.SetActive(false);
                _train2Details.SetActive(false);
                _train3Details.SetActive(false);
                _train4Details.SetActive(false);
                _train5Details.SetActive(false);
                if (PlayerPrefs.GetInt("TRAIN6") == 1)
                {
                    //============================================================
                    _trainShopScript.Train6();
                    //============================================================
                    _NextGarageOnOff.SetActive(true);
                }
                else
                {
                    
                    _NextGarageOnOff.SetActive(false);

                }
                break;
        }
    }
    public void GarageUnlockAllButton()
    {
    }
    /// <summary>
    /// The coin plus button in the garage opens the store directly, with the trains hidden.
    /// </summary>
    public void GaragePlusButton()
    {
        ButtonSoundManager._buttonSoundMannager.ButtonPlaySound();
        _GaragePanel.SetActive(false);
        _StorePanel.SetActive(true);
        //====================================================
        _allTrain.SetActive(false);
        //===================================================
        StoreTweenPlayForward();
    }
    public void GarageFreeCashButton()
    {
        ButtonSoundManager._buttonSoundMannager.ButtonPlaySound();
        // Code 1 is shared with MenuFreeCashButton, but this path requests the ad through
        // ObvevelUnityAd instead.
        PlayerPrefs.SetInt("REWARD_VIDEO", 1);
        ObvevelUnityAd._ObvevelUnityAdInstance.ShowRewardedAd();
    }
    public void GarageBuySelectSelected()
    {
    }


    //-======================================================================================
    //garage watch five video button
    public void FiveVideoWatchButton()
    {

        // Code 6 marks the five-video unlock before the rewarded ad is requested.
        PlayerPrefs.SetInt("REWARD_VIDEO", 6);
        ObvevelUnityAd._ObvevelUnityAdInstance.ShowRewardedAd();
    }
    //garagewatchfive
    public void GarageWatchFiveVideoButton()
    {
        // Only hides the watch-five-videos button; no pref is written here.
        _watchFiveVideoButton.SetActive(false);
    }
    //video text chnage
    public void FiveVideoButtonTextChange()
    {
        // The label counts down from five using FIVE_VIDEO: a value of 2 gives "Watch 3" and "To
        // Unlock" on two lines. A missing key reads 0 and gives 5.
        _watchFiveVideoButton.transform.GetChild(0).GetComponent<Text>().text = "Watch " + (5 - PlayerPrefs.GetInt("FIVE_VIDEO")) + "\nTo Unlock";
    }
    //==============================================================================================









    //==================================================================
    // Exit Button
    public void ExitYesButton()
    {
        ButtonSoundManager._buttonSoundMannager.ButtonPlaySound();
        // Application.Quit has no effect in the Unity editor, only in a built player.
        Application.Quit();
    }
    /// <summary>
    /// Returning from the exit panel restores the menu and the trains, and replays the eight menu
    /// tweens reset when the panel opened.
    /// </summary>
    public void ExitNoButton()
    {
        ButtonSoundManager._buttonSoundMannager.ButtonPlaySound();
        _exitPanel.SetActive(false);
        _MainMenuPanel.SetActive(true);
        //===============================================
        _allTrain.SetActive(true);
        //=========================================================

        MenuTweenPlayForward();
    }

    public void ExitMoreAppsButton()
    {
        ButtonSoundManager._buttonSoundMannager.ButtonPlaySound();


        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.moregames");
       
    }
    public void ExitGame1Link()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.moregames");
    }
    public void ExitGame2Link()
    {
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.moregames");
    }
    //==================================================================





    //==================================================================
    // Info Button

    public void InfoPrivacyPolicy()
    {
        ButtonSoundManager._buttonSoundMannager.ButtonPlaySound();


        Application.OpenURL("http://studio-policy.example/privacy-policy.html");
    }

    public void InfoPanelTouchClose()
    {
        infoBlack.SetActive(false);
        ButtonSoundManager._buttonSoundMannager.ButtonPlaySound();
        _MainMenuPanel.SetActive(true);

        // The info tween plays in reverse on close. MenuInfoButton plays it forward on open.
        _infoPanelTween.PlayReverse();

        // Clearing the flag lets Escape on the main menu quit again.
        AboutInfo = false;
    }
    //==================================================================

    //==================================================================
    // Menu Tween

    public void MenuTweenReset()
    {
        // These are the same eight menu tweens that MenuTweenPlayForward plays; _infoPanelTween is
        // not part of this set.
        _soundTween.ResetToBeginning();
        _moreTween.ResetToBeginning();
        _achievementTween.ResetToBeginning();
        _storeTween.ResetToBeginning();
        _garageTween.ResetToBeginning();
        _playTween.ResetToBeginning();
        _infotaptween.ResetToBeginning();
        _privacyTaptween.ResetToBeginning();
    }
    public void MenuTweenPlayForward()
    {
        // Called on every return to the menu or garage, so each menu button tween plays again from
        // where the last reset left it.
        _soundTween.PlayForward();
        _moreTween.PlayForward();
        _achievementTween.PlayForward();
        _storeTween.PlayForward();
        _garageTween.PlayForward();
        _playTween.PlayForward();
        _infotaptween.PlayForward();
        _privacyTaptween.PlayForward();
    }
    //==================================================================

    //==================================================================
    // InfoPanel Tween
    public void InfoPanelTweenReset()
    {
        _infoPanelTween.ResetToBeginning();
    }

    public void InfoPanelTweenPlayFwd()
    {
        _infoPanelTween.PlayForward();
    }


    //==================================================================

    //==================================================================
    // levelRightMoveButton Tween
    public void LevelRightMoveTweenReset()
    {
        _levelRightmoveButtonTween.ResetToBeginning();
    }

    public void LevelRightMoveTweenfwd()
    {
        // Only the right arrow has a tween call in the level handlers; it is started by
        // LevelRightMoveButton.
        _levelRightmoveButtonTween.PlayForward();
    }


    //==================================================================
    // garage selected train

    public void SelectedTrainShow()
    {
        // The offset is set one step (30) past the saved train and GarageLeftMoveButton steps back
        // onto it, so that the details, camera target and shop selection all come from one path.
        // SELECTED_TRAIN 2 sets 60, then 30, the second train. Value 0 and anything not listed
        // leave the current offset, and GarageLeftMoveButton also plays the button sound.
        switch (PlayerPrefs.GetInt("SELECTED_TRAIN"))
        {
            case 1:
                _moveValueGarageCamera = 30;
                GarageLeftMoveButton();
                break;
            case 2:
                _moveValueGarageCamera = 60;
                GarageLeftMoveButton();
                break;
            case 3:
                _moveValueGarageCamera = 90;
                GarageLeftMoveButton();
                break;
            case 4:
                _moveValueGarageCamera = 120;
                GarageLeftMoveButton();
                break;
            case 5:
                _moveValueGarageCamera = 150;
                GarageLeftMoveButton();
                break;
            case 6:
                // 180 is one step past the right arrow limit of 150. The left step that follows
                // brings it straight to 150, train 6.
                _moveValueGarageCamera = 180;
                GarageLeftMoveButton();
                break;
        }
    }



    //==================================================================
    // Store Tween
    public void StoreTweenReset()
    {
        // Every store button tween is reset. An empty list makes this a no-op.
        for (int i = 0; _storeButtonTweenList.Count > i; i++)
        {
            _storeButtonTweenList[i].ResetToBeginning();
        }
    }

    public void StoreTweenPlayForward()
    {
        // Every store button tween plays forward, in list order.
        for (int i = 0; _storeButtonTweenList.Count > i; i++)
        {
            _storeButtonTweenList[i].PlayForward();
        }
    }






    //==================================================================
    // Garage Tween
    public void GarageTweenPlayForward()
    {
        // GarageRightMoveButton, GarageLeftMoveButton and Update's delayed garage opening call
        // this. The two step handlers call GarageTweenReset first.
        for (int i = 0; _garageDetailsTweenList.Count > i; i++)
        {
            _garageDetailsTweenList[i].PlayForward();
        }
    }

    public void GarageTweenReset()
    {
        // Resets every details tween, so the PlayForward call that follows restarts the rotations
        // from the beginning.
        for (int i = 0; _garageDetailsTweenList.Count > i; i++)
        {
            _garageDetailsTweenList[i].ResetToBeginning();
        }
    }




    public void AdCall()
    {
    }


}
