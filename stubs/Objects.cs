// Stand-in for the Unity engine's object model (UnityEngine): objects, components, scripts and
// transforms, with only the members that the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }
        public HideFlags hideFlags;

        internal virtual bool Dead => destroyed;

        /// <summary>As in the engine, a destroyed object compares equal to null.</summary>
        public static bool operator ==(Object a, Object b) =>
            ReferenceEquals(a, b) || (a is null || a.Dead) && (b is null || b.Dead);

        public static bool operator !=(Object a, Object b) => !(a == b);

        public override bool Equals(object other) => this == other as Object;

        public override int GetHashCode() => base.GetHashCode();

        public static void DestroyImmediate(Object obj) => obj.destroyed = true;

        public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));

        public static Object FindObjectOfType(Type type) =>
            Engine.Active().SelectMany(o => o.components).FirstOrDefault(type.IsInstanceOfType);
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public bool activeSelf { get; internal set; } = true;
        public Transform transform { get; private set; }

        /// <summary>A new object belongs to the scene being built or played.</summary>
        public GameObject(string name)
        {
            this.name = name;
            Engine.objects.Add(this);
            AddComponent<Transform>();
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (activeSelf != value)
                Engine.Report(name, value ? "on" : "off");
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        /// <summary>A script wakes as it is added; a RectTransform takes the place of the Transform.</summary>
        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            if (component is Transform t)
            {
                components.Remove(transform);
                transform = t;
            }
            components.Add(component);
            (component as MonoBehaviour)?.Call("Awake");
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// This stub also searches inactive children, whereas Unity's overload without arguments
        /// skips components on inactive objects.
        /// </summary>
        public T[] GetComponentsInChildren<T>() =>
            components.OfType<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();

        public static GameObject Find(string name) => Engine.Active().FirstOrDefault(o => o.name == name);

        /// <summary>
        /// This stub accepts any tag, while Unity throws for a tag not defined in the project and
        /// gives null only when a defined tag has no active object.
        /// </summary>
        public static GameObject FindWithTag(string tag) => Engine.Active().FirstOrDefault(o => o.tag == tag);

        /// <summary>Calls the method of that name, public or not, on every script of this object.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            // This stub silently skips a script that lacks the method, while Unity's default
            // options log an error when no script receives the message.
            foreach (var script in components.OfType<MonoBehaviour>().ToList())
                script.Call(methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public override string name
        {
            get => gameObject.name;
            set => gameObject.name = value;
        }

        internal override bool Dead => destroyed || gameObject.destroyed;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        public bool isActiveAndEnabled => enabled && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        class Pending
        {
            public string method;
            public double due;
            public float rate;
        }

        internal bool started;
        readonly List<Pending> invokes = new List<Pending>();
        readonly List<IEnumerator> routines = new List<IEnumerator>();

        /// <summary>Calls a script method by name, as the engine's messages do; none of that name is no error.</summary>
        internal void Call(string method, object arg = null)
        {
            var m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                m?.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }

        /// <summary>Runs the due invokes on game time, so a time scale of 0 holds them, and resumes the coroutines.</summary>
        internal void RunTimers()
        {
            foreach (var p in invokes.ToList())
                while (invokes.Contains(p) && p.due <= Time.now)
                {
                    if (p.rate > 0)
                        p.due += p.rate;
                    else
                        invokes.Remove(p);
                    Call(p.method);
                }
            // This stub steps each coroutine once a frame whatever it yields, while Unity waits
            // out a WaitForSeconds or other yield instruction.
            foreach (var r in routines.ToList())
                if (!r.MoveNext())
                    routines.Remove(r);
        }

        public void Invoke(string methodName, float time) =>
            invokes.Add(new Pending { method = methodName, due = Time.now + time });

        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            invokes.Add(new Pending { method = methodName, due = Time.now + time, rate = repeatRate });

        public void CancelInvoke(string methodName) => invokes.RemoveAll(p => p.method == methodName);

        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
                routines.Add(routine);
        }

        public static void print(object message) => Debug.Log(message);
    }

    public class Transform : Component
    {
        Transform _parent;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localEulerAngles;

        public Transform parent
        {
            get => _parent;
            set
            {
                _parent?.children.Remove(this);
                _parent = value;
                value?.children.Add(this);
            }
        }

        public Vector3 position
        {
            // This stub only adds positions, while Unity's world position also applies each
            // parent's rotation and scale.
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public Transform GetChild(int index) => children[index];
    }

    public class RectTransform : Transform
    {
    }
}
