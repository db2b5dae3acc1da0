using UnityEngine;

namespace ZenFulcrum.Track
{
    /// <summary>
    /// Measures the distance the player train runs, in km, from the speed of the engine's track
    /// (m/s) and the frame time, shows it in the play area and keeps it in TempDistance.
    /// </summary>
    public class MySpeedController : MonoBehaviour
    {
        public static int _speedCheckPointCount;
        TrackCart _engine;
        UIManagerGamePlay _gamePlay;
        float _distance;

        void Start()
        {
            _speedCheckPointCount = 0;
            _engine = GameObject.FindWithTag("player_engine").GetComponent<TrackCart>();
            _gamePlay = FindObjectOfType<UIManagerGamePlay>();
        }

        void Update()
        {
            _distance += _engine.CurrentTrack.acceleration.targetSpeed * Time.deltaTime / 1000;
            _gamePlay._PlayAreaDistance.text = _distance.ToString("0.00");
            PlayerPrefs.SetString("TempDistance", _gamePlay._PlayAreaDistance.text);
        }
    }
}
