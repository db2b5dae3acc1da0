/*
 * Trigger zone that locks TrainSwitch while the train is over it. The lock is set when the leading
 * end enters: the engine when moving Forward, or the last coach when moving Backward. It is lifted
 * when the trailing end leaves: the last coach when moving Forward, or the engine when moving
 * Backward. The direction comes from the cart's current track, so colliders with these tags must
 * carry a TrackCart with a CurrentTrack.
 */
using UnityEngine;

namespace ZenFulcrum.Track
{
    public class TrainSwitchBoundary : MonoBehaviour
    {
        // Use this for initialization
        void Start()
        {

        }
        void OnTriggerEnter(Collider coll)
        {
            // Other tags are ignored, and a direction without a matching case leaves the lock
            // unchanged.
            if (coll.gameObject.tag == "player_engine")
                switch (coll.gameObject.GetComponent<TrackCart>().CurrentTrack.acceleration.direction)
                {
                    case Track.SpeedAndForce.ActDirection.Forward:
                        TrainSwitch._switcherOn = false;
                        break;

                }
            else if (coll.gameObject.tag == "player_last_coach")
                switch (coll.gameObject.GetComponent<TrackCart>().CurrentTrack.acceleration.direction)
                {
                    case Track.SpeedAndForce.ActDirection.Backward:
                        TrainSwitch._switcherOn = false;

                        break;


                }
        }
        void OnTriggerExit(Collider coll)
        {
            // If the train reverses while inside the zone, a different end leaves than expected,
            // and _switcherOn stays as it was.
            if (coll.gameObject.tag == "player_last_coach")
                switch (coll.gameObject.GetComponent<TrackCart>().CurrentTrack.acceleration.direction)
                {
                    case Track.SpeedAndForce.ActDirection.Forward:
                        print("111");
                        TrainSwitch._switcherOn = true;

                        break;

                }
            else if (coll.gameObject.tag == "player_engine")
                switch (coll.gameObject.GetComponent<TrackCart>().CurrentTrack.acceleration.direction)
                {
                    
                    case Track.SpeedAndForce.ActDirection.Backward:
                        TrainSwitch._switcherOn = true;
                        break;


                }
        }


    }
}
