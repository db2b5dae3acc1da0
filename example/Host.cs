using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using ZenFulcrum.Track;

/// <summary>
/// Does the engine's part for the game's scripts: loads the scenes that Scenes builds, runs the
/// frames at 60 a second, and turns typed lines into a player's input.
/// </summary>
public static class Host
{
    const float FrameTime = 1f / 60;
    static readonly Dictionary<string, string> changes = new Dictionary<string, string>();
    static readonly List<string> order = new List<string>();
    static string train;

    /// <summary>A fresh game on the Main Menu; returns what its first frame shows.</summary>
    public static string Start()
    {
        Engine.Reset();
        changes.Clear();
        order.Clear();
        train = null;
        Engine.Changed += (subject, value) =>
        {
            if (!changes.ContainsKey(subject))
                order.Add(subject);
            changes[subject] = value;
        };
        Engine.SceneBuilders["Main Menu"] = Scenes.MainMenu;
        for (int level = 1; level <= 10; level++)
            Engine.SceneBuilders["_Level" + level] = Scenes.Level;
        SceneManager.LoadScene("Main Menu");
        return Do("wait 0");
    }

    /// <summary>
    /// Plays one line and returns what changed on screen, a line a subject, its last value, then the
    /// player train if it changed:
    /// <c>Type.Method</c> presses a button (that public method of the active scene's script);
    /// <c>wait S</c> runs S seconds; <c>enter A B</c> / <c>exit A B</c>: object B's collider enters
    /// or leaves trigger A; <c>slider A V</c> drags slider A to V; <c>key K</c> holds key K a
    /// frame; <c>offline</c> / <c>online</c> set the network; <c>signin</c> signs the player in to the
    /// game service; <c>gizmos</c> draws the editor's gizmos.
    /// Every line but wait takes one frame.
    /// </summary>
    public static string Do(string line)
    {
        var input = Read(line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries), out int frames);
        if (input == null)
            return "can't read: " + line + "\n";
        input();
        for (int i = 0; i < frames; i++)
            Engine.Frame(FrameTime);
        var shown = string.Concat(order.Select(s => "  " + s + ": " + changes[s]?.Replace("\n", "\\n") + "\n"));
        changes.Clear();
        order.Clear();
        var now = Train();
        if (now != null && now != train)
            shown += "  train: " + now + "\n";
        train = now;
        return shown;
    }

    /// <summary>The player train as the player sees it, read from the engine's current track; null with no train in the scene.</summary>
    static string Train()
    {
        var drive = GameObject.FindWithTag("player_engine")?.GetComponent<TrackCart>()?.CurrentTrack?.acceleration;
        if (drive == null)
            return null;
        return drive.targetSpeed == 0 ? "stopped"
            : drive.direction.ToString().ToLowerInvariant() + " at " + drive.targetSpeed.ToString(CultureInfo.InvariantCulture) + " m/s";
    }

    static Action Read(string[] w, out int frames)
    {
        frames = 1;
        float number = 0;
        bool HasNumber(int i) => w.Length == i + 1 && float.TryParse(w[i], NumberStyles.Float, CultureInfo.InvariantCulture, out number);
        switch (w.FirstOrDefault())
        {
            case "wait" when HasNumber(1) && number >= 0:
                frames = Math.Max(1, (int)Math.Round(number / FrameTime));
                return () => { };
            case "enter" when w.Length == 3:
            case "exit" when w.Length == 3:
                var trigger = GameObject.Find(w[1]);
                var collider = GameObject.Find(w[2])?.GetComponent<Collider>();
                if (trigger == null || collider == null)
                    return null;
                return () => trigger.SendMessage(w[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit", collider);
            case "slider" when w.Length == 3 && HasNumber(2):
                var slider = GameObject.Find(w[1])?.GetComponent<Slider>();
                float value = number;
                return slider == null ? null : (Action)(() => slider.value = value);
            case "key" when w.Length == 2 && Enum.TryParse(w[1], out KeyCode key):
                return () => Engine.HoldKey(key);
            case "offline" when w.Length == 1:
                return () => Application.internetReachability = NetworkReachability.NotReachable;
            case "online" when w.Length == 1:
                return () => Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            case "signin" when w.Length == 1:
                return () => Social.localUser.authenticated = true;
            case "gizmos" when w.Length == 1:
                return Engine.DrawGizmos;
        }
        var press = w.Length == 1 ? w[0].Split('.') : new string[0];
        var type = press.Length == 2 ? typeof(UIController).Assembly.GetTypes().FirstOrDefault(t => t.Name == press[0]) : null;
        var method = type?.GetMethod(press[1], Type.EmptyTypes);
        var script = type == null ? null : UnityEngine.Object.FindObjectOfType(type);
        if (method == null || !method.IsPublic || script == null)
            return null;
        return () => method.Invoke(script, BindingFlags.DoNotWrapExceptions, null, null, null);
    }
}
