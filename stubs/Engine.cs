// Stand-in for the Unity engine's host side: the scenes, the frame loop that runs the scripts, and
// one hook that reports what a player would see change. The host (example/) drives it.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>What changed on screen: a subject (an object, a text, a saved key...) and its new value.</summary>
        public static event Action<string, string> Changed;
        /// <summary>Builds a scene's objects, by scene name, as loading the scene file would.</summary>
        public static readonly Dictionary<string, Action> SceneBuilders = new Dictionary<string, Action>();
        public static bool HasQuit { get; internal set; }

        internal static List<GameObject> objects = new List<GameObject>();
        internal static string sceneName = "";
        internal static AsyncOperation pendingLoad;
        internal static List<Action> nextFrame = new List<Action>();
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

        internal static void Report(string subject, object value) => Changed?.Invoke(subject, value?.ToString());

        internal static IEnumerable<GameObject> Active() => objects.Where(o => !o.destroyed && o.activeInHierarchy).ToList();

        /// <summary>A fresh start of the game: no scene, no saved values, no timers, no keys.</summary>
        public static void Reset()
        {
            Changed = null;
            SceneBuilders.Clear();
            objects.Clear();
            sceneName = "";
            pendingLoad = null;
            nextFrame.Clear();
            keys.Clear();
            HasQuit = false;
            Time.timeScale = 1;
            Time.now = 0;
            PlayerPrefs.DeleteAll();
            AudioListener.pause = false;
            Social.localUser.authenticated = false;
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        }

        /// <summary>Leaves an object hidden, as a scene file saves it: no change a player sees, so none is reported.</summary>
        public static GameObject Hidden(GameObject o)
        {
            o.activeSelf = false;
            return o;
        }

        /// <summary>Holds the key down for the next frame.</summary>
        public static void HoldKey(KeyCode key) => keys.Add(key);

        /// <summary>One frame: a due scene load, then Start, Update, due invokes and coroutines.</summary>
        public static void Frame(float seconds)
        {
            var load = pendingLoad;
            if (load != null && load.progress < 0.9f)
                load.progress = Math.Min(0.9f, load.progress + 0.3f);
            else if (load != null)
            {
                pendingLoad = null;
                if (!SceneBuilders.TryGetValue(load.scene, out var build))
                    throw new InvalidOperationException("Scene '" + load.scene + "' is not in the build");
                foreach (var o in objects)
                    o.destroyed = true;
                objects = new List<GameObject>();
                sceneName = load.scene;
                build();
                load.progress = 1;
                load.isDone = true;
                Report("scene", sceneName);
            }

            var later = nextFrame;
            nextFrame = new List<Action>();
            later.ForEach(a => a());

            Time.deltaTime = seconds * Time.timeScale;
            Time.now += Time.deltaTime;
            var live = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            foreach (var b in live.Where(b => !b.started && b.isActiveAndEnabled))
            {
                b.started = true;
                b.Call("Start");
            }
            foreach (var b in live.Where(b => b.started && b.isActiveAndEnabled))
                b.Call("Update");
            foreach (var b in live.Where(b => !b.Dead))
                b.RunTimers();
            keys.Clear();
        }

        /// <summary>The editor's scene view: every script draws its gizmos.</summary>
        public static void DrawGizmos()
        {
            foreach (var o in objects.ToList())
                o.SendMessage("OnDrawGizmos");
        }
    }
}
