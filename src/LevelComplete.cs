using UnityEngine;

/// <summary>
/// The station, on the object tagged complete_point. The engine reaching it stops the train and,
/// 2 s later, records the time used, unlocks the next level and shows the complete panel.
/// </summary>
public class LevelComplete : MonoBehaviour
{
    public static bool _levelCompleted;

    void Start()
    {
        _levelCompleted = false;
    }

    void OnTriggerEnter(Collider coll)
    {
        if (coll.gameObject.tag == "player_engine" && !_levelCompleted && !LevelFailed._levelFail)
        {
            _levelCompleted = true;
            FindObjectOfType<UIManagerGamePlay>()._powerBreak.MyPowerBreak();
            Invoke("LevelCompleted", 2);
        }
    }

    public void LevelCompleted()
    {
        UIManagerGamePlay gamePlay = FindObjectOfType<UIManagerGamePlay>();
        PlayerPrefs.SetString("TempTime", string.Empty + (gamePlay._userTime - gamePlay._givenPlayTime));
        // COMPLETED_LEVEL is the highest level unlocked, so it never goes down on a replay.
        int nextLevel = PlayerPrefs.GetInt("SELECTED_LEVEL") + 1;
        if (nextLevel <= 10 && nextLevel > PlayerPrefs.GetInt("COMPLETED_LEVEL"))
        {
            PlayerPrefs.SetInt("COMPLETED_LEVEL", nextLevel);
        }
        gamePlay.LevelCompletedPanelON();
    }

    public void CompleteInvokeCancel()
    {
        CancelInvoke("LevelCompleted");
    }
}
