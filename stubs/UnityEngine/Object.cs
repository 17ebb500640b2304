// A plain stand-in of Unity's engine, not Unity: its objects, components and transforms, as far as src/ calls them.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }
        internal bool destroyed;

        public static implicit operator bool(Object o) => o != null && !o.destroyed;

        /// <summary>
        /// Unity's Object.ToString gives the name followed by the type in brackets; this stub gives
        /// the name alone, as Component.ToString gives the object's name.
        /// </summary>
        public override string ToString() => name;

        /// <summary>A destroyed GameObject leaves the scene at the end of the frame.</summary>
        public static void Destroy(Object o)
        {
            // Only GameObjects are destroyed here; a component passed in stays, while Unity would
            // remove it.
            if (o is GameObject g)
                Engine.doomed.Add(g);
        }

        /// <summary>Puts a copy of the object, with its components and their field values, into the scene; given a
        /// component, returns the copy's component.</summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject from = original as GameObject ?? (original as Component).gameObject;
            var copy = new GameObject(from.name + "(Clone)") { tag = from.tag };
            copy.components.Clear();
            foreach (Component c in from.components)
            {
                var k = (Component)c.MemberwiseClone();
                k.gameObject = copy;
                if (k is Behaviour b)
                    b.started = false;
                copy.components.Add(k);
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return original is GameObject ? copy as T : copy.components.Find(c => c.GetType() == original.GetType()) as T;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        internal readonly List<Component> components = new List<Component>();

        /// <summary>Joins the scene.</summary>
        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public Transform transform => (Transform)components[0];

        public void SetActive(bool value) => activeSelf = value;

        public bool CompareTag(string tag) => this.tag == tag;

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        /// <summary>
        /// Unity calls Awake (and OnEnable) during AddComponent; this stub calls neither, and Start
        /// only comes with Engine.Step.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public static GameObject Find(string name) => Active().FirstOrDefault(g => g.name == name);

        public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();

        /// <summary>
        /// An undefined tag gives an empty array here, while Unity throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) => Active().Where(g => g.tag == tag).ToArray();

        static IEnumerable<GameObject> Active() => Engine.objects.Where(g => g.activeSelf);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public bool CompareTag(string tag) => gameObject.CompareTag(tag);

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public override string ToString() => gameObject.name;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        internal bool started;
    }

    public class MonoBehaviour : Behaviour
    {
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 eulerAngles;

        public Quaternion rotation
        {
            get => new Quaternion { euler = eulerAngles };
            set => eulerAngles = value.euler;
        }

        /// <summary>Moves in the object's own space, turned about y (this stand-in does not turn about x and z).</summary>
        public void Translate(Vector3 v)
        {
            double a = eulerAngles.y * Math.PI / 180;
            position += new Vector3((float)(v.x * Math.Cos(a) + v.z * Math.Sin(a)), v.y, (float)(v.z * Math.Cos(a) - v.x * Math.Sin(a)));
        }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 right => new Vector2(1, 0);

        /// <summary>
        /// Unity gives the zero vector for any length below about 1e-5; this stub does so only at
        /// exactly zero.
        /// </summary>
        public Vector2 normalized => MathF.Sqrt(x * x + y * y) is var m && m > 0 ? new Vector2(x / m, y / m) : default;

        public static Vector2 operator *(Vector2 v, float f) => new Vector2(v.x * f, v.y * f);

        public static Vector2 operator -(Vector2 v) => new Vector2(-v.x, -v.y);

        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);

        public override string ToString() => $"({x:0.##}, {y:0.##})";
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
    }

    /// <summary>Holds the Euler angles that it stands for.</summary>
    public struct Quaternion
    {
        internal Vector3 euler;

        public static Quaternion identity => default;
    }

    public struct Bounds
    {
        public Vector3 min, max;
    }

    public static class Mathf
    {
        /// <summary>As Unity's: when min is above max, min wins.</summary>
        public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
    }
}
