/*
 * Switches every player track between forward and backward drive and keeps a slider and two
 * direction icons in step. Start gathers each Track under _AllPlayerTracks into _allTrack and sets
 * it to Forward. The later methods read _allTrack[0] as the direction of the whole set, so Start
 * must run first and the list must not be empty. Each real direction change resets the slider to 0
 * and sets PowerBreak._isPowerBreak. The start track's brake force is set to 0 when going forward
 * and 500 when going backward.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace ZenFulcrum.Track
{
    public class TrainReverse : MonoBehaviour
    {
        /// <summary>
        /// Start appends to this list without clearing it, so entries assigned in the Inspector
        /// stay in it.
        /// </summary>
        public List<Track> _allTrack;
        public static bool dirBack;
        public Slider _reverseSlider;
        public Sprite FwdImgOFF;
        public Sprite FwdImgON;
        public Sprite BwdImgOFF;
        public Sprite BwdImgON;
        public Image FwdImg;
        public Image BwdImg;
        public GameObject _AllPlayerTracks;
        Vector3 _Pos,_Rot,_FrPos,_camPos,_camRot;
        GameObject _BkCam;

        public Track _startTrack;
        // Use this for initialization
        [ExecuteInEditMode]
        private void Start()
        {
            // Needs an object tagged back_cam, or reading its transform below throws.
            _BkCam = GameObject.FindWithTag("back_cam");
            dirBack = false;
            foreach (var item in _AllPlayerTracks.GetComponentsInChildren<Track>())
            {
                item.acceleration.direction = Track.SpeedAndForce.ActDirection.Forward;
                _allTrack.Add(item);

            }
            _camPos = _BkCam.transform.localPosition;
            _camRot = _BkCam.transform.localEulerAngles;
        }

        // Update is called once per frame
        void Update()
        {
            
        }
        public  void DirectionChange()
        {

            // Flips relative to the first track only, so every track takes the opposite of
            // _allTrack[0]'s direction.
            if (_allTrack[0].acceleration.direction == Track.SpeedAndForce.ActDirection.Forward)
            {
                dirBack = true;
            }
            else
            {
                dirBack = false;
            }
          
            
            foreach (var item in _allTrack)
            {
                if (dirBack == true)
                {
                           
                    item.acceleration.direction = Track.SpeedAndForce.ActDirection.Backward;
                }
                else if (dirBack == false)
                {
                           item.acceleration.direction = Track.SpeedAndForce.ActDirection.Forward;
                    
                }
            }
            OnPowerBreak();
        }
        public void OnPowerBreak()
        {
            // Sets the slider to 0 before the static power-break flag is raised.
            _reverseSlider.value = 0;
            PowerBreak._isPowerBreak = true;
        }
        public void SpeedIncreaseInReverse()
        {
                    // The check comes before the increase, so targetSpeed can pass 6 slightly.
                    // Example: 5.99 plus a 0.02 frame gives 6.01. Called every frame, it adds
                    // about 1 unit per second.
                    if (_allTrack[0].acceleration.targetSpeed < 6)
                    {
                        foreach (var item in _allTrack)
                        {
                          item.acceleration.targetSpeed += Time.deltaTime;
                        }
                    }
            
        }
        public void DirectionForward()
        {
            // Only acts when currently Backward, but the brake release below runs on every call.
            if (_allTrack[0].acceleration.direction == Track.SpeedAndForce.ActDirection.Backward)
            {
                    MaximumSpeedUpTrain();
                    OnPowerBreak();
                    foreach (var item in _allTrack)
                    {
                        item.acceleration.direction = Track.SpeedAndForce.ActDirection.Forward;
                        // Besides the direction, the forward switch also sets each track's
                        // acceleration maxForce to 5.
                        item.acceleration.maxForce = 5;
                    }

                    FwdImg.sprite = FwdImgON;
                    BwdImg.sprite = BwdImgOFF;
                    _reverseSlider.enabled = false;
            }
                TrackBreakForceZero();
        }
        public void DirectionBackward()
        {
                if(_allTrack[0].acceleration.direction == Track.SpeedAndForce.ActDirection.Forward)
            {
                    OnPowerBreak();
                    foreach (var item in _allTrack)
                    {
                        item.acceleration.direction = Track.SpeedAndForce.ActDirection.Backward;                     
                    }
                    // 6 matches the cap in SpeedIncreaseInReverse.
                    _reverseSlider.maxValue = 6;
                    _reverseSlider.enabled = false;
                    FwdImg.sprite = FwdImgOFF;
                    BwdImg.sprite = BwdImgON;
            }
                        // Runs even when the tracks already point backward.
                        TrackBreakForce100();
            
        }

        public void MaximumSpeedUpTrain()
        {
            // SELECTED_TRAIN values 1 to 6 give slider maximums 20, 20, 22, 24, 26 and 28. Any
            // other value leaves the current maximum unchanged, for example the 6 set by
            // DirectionBackward.
            if (PlayerPrefs.GetInt("SELECTED_TRAIN") == 1)
            {
                _reverseSlider.maxValue = 20;
            }
            else if (PlayerPrefs.GetInt("SELECTED_TRAIN") == 2)
            {
                _reverseSlider.maxValue = 20;
            }
            else if (PlayerPrefs.GetInt("SELECTED_TRAIN") == 3)
            {
                _reverseSlider.maxValue = 22;
            }
            else if (PlayerPrefs.GetInt("SELECTED_TRAIN") == 4)
            {
                _reverseSlider.maxValue = 24;
            }
            else if (PlayerPrefs.GetInt("SELECTED_TRAIN") == 5)
            {
                _reverseSlider.maxValue =26;
            }
            else if (PlayerPrefs.GetInt("SELECTED_TRAIN") == 6)
            {
                _reverseSlider.maxValue = 28;
            }
        }
        public void TrackBreakForceZero()
        {
            _startTrack.brakes.maxForce = 0;

        }       
        public void TrackBreakForce100()
        {
            // Only _startTrack is braked, not the other tracks in _allTrack.
            _startTrack.brakes.maxForce = 500;

        }
    }
}
