/*
 * Each frame, the slider's value chooses which track follows _track: above 0.7 picks _rightTrack,
 * below 0.3 picks _leftTrack, and values in between leave NextTrack as it is. A switch happens
 * only while both static flags are true. Start sets both to true, and TrainSwitchBoundary clears
 * and restores _switcherOn as the train passes.
 */
using UnityEngine;
using UnityEngine.UI;

namespace ZenFulcrum.Track
{
    public class TrainSwitch : MonoBehaviour
    {

        public Track _track;
        public Track _rightTrack;
        public Track _leftTrack;
        public static bool _switcherOn;
        public static bool _buttonOn;
        public Slider _MyTurningSlider;

        // Use this for initialization
        void Start()
        {
         _switcherOn = true;
        _buttonOn = true;
        }

        // Update is called once per frame
        void Update()
        {
            if (_MyTurningSlider.value > 0.7f)
            {
                TrainRightSwitch();
            }
            else if(_MyTurningSlider.value <0.3f)
            {
                TrainLefttSwitch();
            }
            
        }
        public void TrainRightSwitch()
        {
            // Update calls this every frame while the slider stays past 0.7, so NextTrack is set
            // again and the message is printed each frame.
            if ( _buttonOn && _switcherOn)
            {
                print("Right press");
                _track.NextTrack = _rightTrack;
            }

        }
        public void TrainLefttSwitch()
        {
            if (_buttonOn  && _switcherOn)
            {
                print("Left Press");
                _track.NextTrack = _leftTrack;
            }

        }
        public void DefaultPosition()
        {
            // 0.5 is in the dead band between 0.3 and 0.7, so the next Update leaves NextTrack
            // unchanged.
            _MyTurningSlider.value = 0.5f;
        }


    }
}
