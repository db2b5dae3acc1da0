using UnityEngine;

/// <summary>
/// A crash object. The engine hitting it stops the train and fails the level; a respawn puts the
/// object back where it stood and runs the player train backward.
/// </summary>
public class LevelFailed : MonoBehaviour
{
    public static bool _levelFail;
    Vector3 _startPosition;

    void Start()
    {
        _levelFail = false;
        _startPosition = transform.position;
    }

    void OnTriggerEnter(Collider coll)
    {
        if (coll.gameObject.tag == "player_engine" && !_levelFail && !LevelComplete._levelCompleted)
        {
            _levelFail = true;
            coll.gameObject.GetComponent<Rigidbody>().isKinematic = true;
            UIManagerGamePlay gamePlay = FindObjectOfType<UIManagerGamePlay>();
            gamePlay._powerBreak.MyPowerBreak();
            gamePlay.GetCrashObject(gameObject);
            gamePlay.LevelFailWhenCrashed();
        }
    }

    public void RespawnBackAIandPlayerTrain()
    {
        transform.position = _startPosition;
    }

    /// <summary>
    /// Backs the player train up at the reverse cap of 6.
    /// </summary>
    public void OwnTrainGoBakFast()
    {
        foreach (var item in FindObjectOfType<ZenFulcrum.Track.TrainReverse>()._allTrack)
        {
            item.acceleration.targetSpeed = 6;
        }
    }
}
