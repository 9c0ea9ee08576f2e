// Stand-in for the Unity engine: an in-memory scene that runs the game's scripts frame by frame.
// It has no rendering, input, physics, time scale or scene files; the host plays those parts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
    }

    public class Transform : Component
    {
        List<Transform> children = new List<Transform>();

        public Transform GetChild(int index) { return children[index]; }
        /// <summary>
        /// Only appends to the new parent's list. Unlike Unity, it neither leaves an earlier parent
        /// nor records the parent.
        /// </summary>
        public void SetParent(Transform parent) { parent.children.Add(this); }
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class Collider : Component
    {
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    public class CanvasGroup : Component
    {
        public float alpha = 1;
    }

    public class WaitForSeconds
    {
        public float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class GameObject : Object
    {
        public string tag;
        public bool activeSelf = true;
        public Transform transform;
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.scene.Add(this);
        }

        /// <summary>
        /// Deactivating calls no OnDisable, unlike Unity. Each object's flag stands alone, so
        /// children of a hidden object still run their Update.
        /// </summary>
        public void SetActive(bool value)
        {
            if (value && !activeSelf)
            {
                activeSelf = true;
                components.ForEach(c => Engine.Call(c, "OnEnable"));
            }
            else if (!value)
            {
                activeSelf = false;
                Engine.routines.RemoveAll(r => r.owner.gameObject == this);
            }
        }

        /// <summary>
        /// Calls OnEnable only. Unity calls Awake before it.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            if (activeSelf)
            {
                Engine.Call(c, "OnEnable");
            }
            return c;
        }

        public T GetComponent<T>() where T : Component
        {
            return (T)components.Find(c => c is T);
        }

        /// <summary>
        /// Methods that are not found are skipped silently. Unity's default SendMessage reports a
        /// message with no receiver.
        /// </summary>
        public void SendMessage(string method, object value) { components.ToList().ForEach(c => Engine.Call(c, method, value)); }

        public static GameObject FindWithTag(string tag) { return Engine.scene.Find(g => g.activeSelf && g.tag == tag); }

        public static GameObject FindGameObjectWithTag(string tag) { return FindWithTag(tag); }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Resume(new Engine.Routine { owner = this, body = routine });
        }

        public static void print(object message) { Console.WriteLine(message); }
    }

    // Kept in memory for the run; unset keys read as "" and 0.
    public static class PlayerPrefs
    {
        internal static Dictionary<string, object> values = new Dictionary<string, object>();

        public static string GetString(string key) { return values.TryGetValue(key, out var v) ? (string)v : ""; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static int GetInt(string key) { return values.TryGetValue(key, out var v) ? (int)v : 0; }
        public static void SetInt(string key, int value) { values[key] = value; }
    }

    // The host's hand on the engine: it steps frames at a fixed 60 per second.
    public static class Engine
    {
        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public double due; // in frames
        }

        internal static List<GameObject> scene = new List<GameObject>();
        internal static List<Routine> routines = new List<Routine>();
        static int frame;

        public static void Reset()
        {
            scene.Clear();
            routines.Clear();
            PlayerPrefs.values.Clear();
        }

        public static void Step(int frames)
        {
            for (int f = 0; f < frames; f++)
            {
                frame++;
                foreach (var g in scene.ToArray())
                {
                    foreach (var b in g.components.OfType<MonoBehaviour>().ToArray())
                    {
                        if (g.activeSelf && !b.started)
                        {
                            b.started = true;
                            Call(b, "Start");
                        }
                        if (g.activeSelf)
                        {
                            Call(b, "Update");
                        }
                    }
                }
                foreach (var r in routines.ToArray())
                {
                    if (routines.Contains(r) && r.due <= frame)
                    {
                        routines.Remove(r);
                        Resume(r);
                    }
                }
            }
        }

        // Runs a routine to its next yield and keeps it until the wait it yields is over.
        internal static void Resume(Routine r)
        {
            if (r.body.MoveNext())
            {
                r.due = frame + (r.body.Current is WaitForSeconds w ? w.seconds * 60 : 0);
                routines.Add(r);
            }
        }

        // Message methods are private in scripts, so they are found by name, as Unity does.
        internal static void Call(object target, string method, params object[] args)
        {
            var m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m != null)
            {
                m.Invoke(target, m.GetParameters().Length == 0 ? null : args);
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        float fill = 1;

        // Clamped to 0..1 as in Unity, so a bar that overshoots reads exactly 1.
        public float fillAmount { get { return fill; } set { fill = Math.Clamp(value, 0f, 1f); } }
    }

    public class Text : Component
    {
        public string text;
    }
}

namespace UnityEngine.SceneManagement
{
}
