using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts a fresh game on the Main Menu, as the example does, and plays typed lines.</summary>
public abstract class Play
{
    protected Play() => Host.Start();

    /// <summary>Plays the lines; returns what they showed.</summary>
    protected static string Do(params string[] lines) => string.Concat(lines.Select(Host.Do));

    protected static T Get<T>() where T : Object => Object.FindObjectOfType<T>();

    protected static string Scene => SceneManager.GetActiveScene().name;

    /// <summary>Saves the values, then opens the scene again so that it starts with them.</summary>
    protected static void Reopen(params (string key, int value)[] saved)
    {
        foreach (var (key, value) in saved)
            PlayerPrefs.SetInt(key, value);
        SceneManager.LoadScene(Scene);
        Do("wait 0");
    }

    /// <summary>Plays level n from the level panel, as a player who has unlocked it.</summary>
    protected static UIManagerGamePlay PlayLevel(int n = 1)
    {
        PlayerPrefs.SetInt("COMPLETED_LEVEL", n);
        Do("UIController.MenuPlayButton", "UIController.LevelPlayButton");
        return Get<UIManagerGamePlay>();
    }
}
