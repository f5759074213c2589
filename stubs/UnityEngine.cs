// Stand-in for the Unity engine, which is not rebuilt here: only the members that the scripts call,
// plus EngineHost, the host's part that Unity has no API for (playing frames, pressing a key).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public static void Destroy(Object obj, float t = 0)
        {
            if (t > 0)
            {
                EngineHost.Schedule(obj, () => Destroy(obj), t, null);
                return;
            }
            // Here destruction happens at once, so the object tests false on the very next line;
            // Unity defers it until after the current frame's update loop.
            obj.destroyed = true;
            // A destroyed Component only gets its flag set here and stays in its GameObject's
            // list, so GetComponent can still return it; Unity removes it.
            if (obj is GameObject go)
            {
                EngineHost.objects.Remove(go);
                foreach (Transform child in go.transform)
                    Destroy(child.gameObject);
                go.transform.parent = null;
                go.components.ForEach(c => c.destroyed = true);
            }
        }

        // As in Unity, a destroyed object tests false.
        public static implicit operator bool(Object obj)
        {
            return obj is not null && !obj.destroyed;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        // Unity's messages are found by name, even when private or declared in a base class.
        internal void Call(string methodName)
        {
            for (Type type = GetType(); type != null; type = type.BaseType)
            {
                MethodInfo method = type.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, Type.EmptyTypes);
                if (method != null)
                {
                    method.Invoke(this, null);
                    return;
                }
            }
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void Invoke(string methodName, float time)
        {
            EngineHost.Schedule(this, () => Call(methodName), time, null);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            EngineHost.Schedule(this, () => Call(methodName), time, repeatRate);
        }
    }

    public class Transform : Component, IEnumerable
    {
        private Transform parentTransform;
        private readonly List<Transform> children = new List<Transform>();

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public IEnumerator GetEnumerator()
        {
            return children.ToList().GetEnumerator();
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string name;
        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            EngineHost.objects.Add(this);
        }

        public Transform transform { get; }

        public bool activeSelf { get; private set; } = true;

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            component.Call("Awake");
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Only this object's flag changes here. In Unity its children also stop being active in
        /// the hierarchy, while this stub's frame loop still updates them.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        /// <summary>
        /// A message that no component answers is ignored silently here; Unity logs an error for it
        /// by default.
        /// </summary>
        public void SendMessage(string methodName)
        {
            foreach (Component component in components.ToList())
                if (!component.destroyed)
                    component.Call(methodName);
        }

        /// <summary>
        /// Any tag string is accepted here, and an unmatched one gives null; Unity throws for a tag
        /// that is not defined in its tag list.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            return EngineHost.objects.FirstOrDefault(o => o.activeSelf && o.tag == tag);
        }
    }

    public class AudioClip : Object
    {
    }

    public struct Color
    {
        public float r, g, b, a;
        public static Color black = new Color { a = 1 };
        public static Color white = new Color { r = 1, g = 1, b = 1, a = 1 };
    }

    public struct Vector3
    {
        public float x, y, z;
        public static Vector3 zero = new Vector3();
        public static Vector3 one = new Vector3 { x = 1, y = 1, z = 1 };
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
    }

    public enum KeyCode
    {
        Escape
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key)
        {
            return EngineHost.keyDown == key;
        }
    }

    // Kept in memory: nothing outlives the process.
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

        public static string GetString(string key, string defaultValue = "")
        {
            return prefs.TryGetValue(key, out object value) ? (string)value : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            prefs[key] = value;
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return prefs.TryGetValue(key, out object value) ? (int)value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            prefs[key] = value;
        }

        public static void DeleteAll()
        {
            prefs.Clear();
        }
    }

    /// <summary>
    /// The host's part: plays frames of 0.02 s, calling Start once and Update on each active
    /// component, then what Invoke asked for once the scaled time reaches it.
    /// </summary>
    public static class EngineHost
    {
        private record Timer(Object owner, Action action, float? repeatRate)
        {
            public double due;
        }

        private const float FrameTime = 0.02f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        private static readonly List<Timer> timers = new List<Timer>();
        private static double time;
        private static KeyCode? keyPressed;
        internal static KeyCode? keyDown;

        internal static void Schedule(Object owner, Action action, float delay, float? repeatRate)
        {
            timers.Add(new Timer(owner, action, repeatRate) { due = time + delay });
        }

        /// <summary>Holds the key down for the next frame.</summary>
        public static void PressKey(KeyCode key)
        {
            keyPressed = key;
        }

        public static void Play(float seconds)
        {
            for (int frame = 0; frame < Math.Round(seconds / FrameTime); frame++)
            {
                keyDown = keyPressed;
                keyPressed = null;
                time += FrameTime * Time.timeScale;
                foreach (MonoBehaviour behaviour in objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList())
                {
                    if (behaviour.destroyed || !behaviour.gameObject.activeSelf)
                        continue;
                    if (!behaviour.started)
                    {
                        behaviour.started = true;
                        behaviour.Call("Start");
                    }
                    behaviour.Call("Update");
                }
                timers.RemoveAll(t => t.owner.destroyed);
                foreach (Timer timer in timers.Where(t => t.due <= time).ToList())
                {
                    if (timer.repeatRate == null)
                        timers.Remove(timer);
                    else
                        timer.due += timer.repeatRate.Value;
                    if (!timer.owner.destroyed)
                        timer.action();
                }
                keyDown = null;
            }
        }
    }
}
