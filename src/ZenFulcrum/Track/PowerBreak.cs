using UnityEngine;

namespace ZenFulcrum.Track
{
    /// <summary>
    /// Stops the player train: zero throttle, the power-brake flag, and every player track's
    /// target speed at 0.
    /// </summary>
    public class PowerBreak : MonoBehaviour
    {
        public static bool _isPowerBreak;

        public void MyPowerBreak()
        {
            TrainReverse trainReverse = FindObjectOfType<TrainReverse>();
            trainReverse.OnPowerBreak();
            foreach (var item in trainReverse._allTrack)
            {
                item.acceleration.targetSpeed = 0;
            }
        }
    }
}
