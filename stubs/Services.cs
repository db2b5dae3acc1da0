// Stand-ins for the engine's scene loading (UnityEngine.SceneManagement), UI (UnityEngine.UI), sign-in
// (Social, UnityEngine.SocialPlatforms), ads (UnityEngine.Advertisements) and store
// (UnityEngine.Purchasing). Nobody is signed in until the player (the example's signin line) or a
// test signs in; an ad's result comes on the next frame: finished, or failed while the device is
// offline.
using System;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() => new Scene { name = Engine.sceneName };

        /// <summary>The scene is loaded at the start of the next frame.</summary>
        public static void LoadScene(string sceneName) => LoadSceneAsync(sceneName).progress = 0.9f;

        /// <summary>The scene loads over a few frames: progress rises to 0.9, then the scene is done.</summary>
        public static AsyncOperation LoadSceneAsync(string sceneName) => Engine.pendingLoad = new AsyncOperation(sceneName);
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        string _text = "";

        public string text
        {
            get => _text;
            set
            {
                if (_text != value)
                    Engine.Report(name + " text", value);
                _text = value;
            }
        }
    }

    public class Image : Behaviour
    {
        Sprite _sprite;
        public float fillAmount;

        public Sprite sprite
        {
            get => _sprite;
            set
            {
                if (_sprite != value)
                    Engine.Report(name + " sprite", value?.name);
                _sprite = value;
            }
        }
    }

    public class Slider : Behaviour
    {
        float _value;
        public float minValue;
        public float maxValue = 1;

        public float value
        {
            get => _value;
            set
            {
                var clamped = Mathf.Clamp(value, minValue, maxValue);
                if (_value != clamped)
                    Engine.Report(name + " value", clamped);
                _value = clamped;
            }
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public class LocalUser
    {
        public bool authenticated;
    }
}

namespace UnityEngine
{
    public static class Social
    {
        public static readonly SocialPlatforms.LocalUser localUser = new SocialPlatforms.LocalUser();

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Engine.Report("achievement " + achievementID, progress);
            callback(true);
        }
    }
}

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static void Show(string placementId, ShowOptions showOptions = null) => Engine.nextFrame.Add(() =>
        {
            var result = Application.internetReachability == NetworkReachability.NotReachable ? ShowResult.Failed : ShowResult.Finished;
            Engine.Report("ad " + placementId, result == ShowResult.Finished ? "shown" : "failed");
            showOptions?.resultCallback?.Invoke(result);
        });
    }
}

namespace UnityEngine.Purchasing
{
    // The scripts name this namespace and call nothing in it.
    internal static class Unused
    {
    }
}
