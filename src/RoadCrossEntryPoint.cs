using UnityEngine;

/// <summary>
/// The entry point of a road crossing: the engine passing it lets the next horn count.
/// </summary>
public class RoadCrossEntryPoint : MonoBehaviour
{
    public static bool _roadEntryPoint;

    void OnTriggerEnter(Collider coll)
    {
        if (coll.gameObject.tag == "player_engine")
        {
            _roadEntryPoint = true;
        }
    }
}
