// A plain stand-in of Unity's engine, not Unity: input, time, resources, scene loading, and the host side that
// Unity's player loop and physics would be, driven by example/ and tests/.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum KeyCode
    {
        Space = 32,
        A = 97,
        D = 100,
        E = 101,
        Q = 113,
        Mouse0 = 323
    }

    public static class Input
    {
        internal static HashSet<KeyCode> held = new HashSet<KeyCode>(), before = held;

        public static bool GetKey(KeyCode key) => held.Contains(key);

        /// <summary>Only on the first frame that the key is held.</summary>
        public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !before.Contains(key);

        public static bool GetMouseButtonDown(int button) => button == 0 && GetKeyDown(KeyCode.Mouse0);

        public static float GetAxis(string axis) => axis != "Horizontal" ? 0 : (GetKey(KeyCode.D) ? 1 : 0) - (GetKey(KeyCode.A) ? 1 : 0);
    }

    public static class Time
    {
        public static float deltaTime => 0.02f;
    }

    public static class Resources
    {
        /// <summary>The prefab stored as path plus any ending under a Resources folder beside the running program,
        /// kept out of the scene; null when there is none.</summary>
        public static Object Load(string path)
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
            if (!Directory.Exists(folder) || Directory.GetFiles(folder, path + ".*").Length == 0)
                return null;
            return Engine.Keep(new GameObject(Path.GetFileName(path)));
        }
    }

    /// <summary>The host side: frames, contacts and the scene, as Unity's player loop and physics would run them.</summary>
    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static string scene;
        public static int frame;
        internal static readonly HashSet<GameObject> doomed = new HashSet<GameObject>();
        internal static string loading;

        /// <summary>Keeps the object out of the scene, as a prefab.</summary>
        public static GameObject Keep(GameObject prefab)
        {
            objects.Remove(prefab);
            return prefab;
        }

        /// <summary>Empties the scene, lets go of all keys and makes name the active scene.</summary>
        public static void Clear(string name)
        {
            objects.Clear();
            doomed.Clear();
            Input.held = new HashSet<KeyCode>();
            loading = null;
            scene = name;
        }

        /// <summary>Runs one frame with the keys held: the Starts that are due, then FixedUpdate, Update and
        /// LateUpdate; destroys and a scene load take effect at its end. Returns the scene loaded, or null.</summary>
        public static string Step(params KeyCode[] keys)
        {
            Input.before = Input.held;
            Input.held = new HashSet<KeyCode>(keys);
            frame++;
            foreach (var b in Behaviours())
                if (!b.started && b.enabled && b.gameObject.activeSelf)
                {
                    b.started = true;
                    Send(b, "Start", null);
                }
            foreach (var message in new[] { "FixedUpdate", "Update", "LateUpdate" })
                foreach (var b in Behaviours())
                    if (b.started && b.enabled && b.gameObject.activeSelf)
                        Send(b, message, null);
            foreach (var g in doomed)
            {
                g.destroyed = true;
                objects.Remove(g);
            }
            doomed.Clear();
            string loaded = loading;
            if (loaded != null)
                Clear(loaded);
            return loaded;
        }

        /// <summary>Two objects start (or stop) touching: both get the collision messages or, where either collider
        /// is a trigger, the trigger messages; the 2D forms where both carry 2D colliders. Disabled scripts get them too.</summary>
        public static void Touch(GameObject a, GameObject b, bool start = true)
        {
            Collider2D a2 = a.GetComponent<Collider2D>(), b2 = b.GetComponent<Collider2D>();
            Collider a3 = a.GetComponent<Collider>(), b3 = b.GetComponent<Collider>();
            bool flat = a2 != null && b2 != null;
            bool trigger = flat ? a2.isTrigger || b2.isTrigger : a3?.isTrigger == true || b3?.isTrigger == true;
            string message = (trigger ? "OnTrigger" : "OnCollision") + (start ? "Enter" : "Exit") + (flat ? "2D" : "");
            foreach (var (self, other, its) in new[] { (a, b, flat ? (object)b2 : b3), (b, a, flat ? (object)a2 : a3) })
            {
                object with = trigger ? its : flat ? new Collision2D { gameObject = other } : new Collision { gameObject = other };
                foreach (var m in self.GetComponents<MonoBehaviour>())
                    Send(m, message, with);
            }
        }

        static MonoBehaviour[] Behaviours() => objects.ToArray().SelectMany(g => g.GetComponents<MonoBehaviour>()).ToArray();

        /// <summary>Calls the script's method of that name, if it has one; what it throws is printed, as Unity's
        /// console would, and the frame goes on.</summary>
        static void Send(MonoBehaviour script, string message, object with)
        {
            var method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                method?.Invoke(script, method.GetParameters().Length == 0 ? null : new[] { with });
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine($"{script.GetType().Name}.{message}: {e.InnerException.GetType().Name}: {e.InnerException.Message}");
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>At the end of this frame the scene's objects are gone and name is the active scene.</summary>
        public static void LoadScene(string name) => Engine.loading = name;
    }
}
