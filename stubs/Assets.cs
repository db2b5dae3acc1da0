// Stand-ins for two assets the game uses: the track asset (namespace ZenFulcrum.Track: Track and
// TrackCart, plain data with no physics) and the UI tweens (TweenScale, TweenPosition,
// TweenRotation: plain stand-ins that animate nothing).
using UnityEngine;

namespace ZenFulcrum.Track
{
    public class Track : MonoBehaviour
    {
        public Track NextTrack;
        public SpeedAndForce acceleration = new SpeedAndForce();
        public SpeedAndForce brakes = new SpeedAndForce();

        public class SpeedAndForce
        {
            public enum ActDirection
            {
                Forward,
                Backward
            }

            public ActDirection direction;
            public float targetSpeed;
            public float maxForce;
        }
    }

    public class TrackCart : MonoBehaviour
    {
        public Track CurrentTrack;
    }
}

public class UITweener : MonoBehaviour
{
    public void PlayForward()
    {
    }

    public void PlayReverse()
    {
    }

    public void ResetToBeginning()
    {
    }
}

public class TweenScale : UITweener
{
}

public class TweenPosition : UITweener
{
}

public class TweenRotation : UITweener
{
}
