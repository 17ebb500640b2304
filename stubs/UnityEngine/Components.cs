// A plain stand-in of Unity's engine, not Unity: the components, collisions and assets that src/ calls. No physics and
// no rendering: each keeps what the scripts set.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float aspect = 16f / 9f;

        /// <summary>The first enabled camera on an active object tagged MainCamera.</summary>
        public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera")
            .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class Collider2D : Component
    {
        public bool isTrigger;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        public Bounds bounds
        {
            get
            {
                Vector3 p = transform.position, half = new Vector3(size.x / 2, size.y / 2, 0);
                return new Bounds { min = p - half, max = p + half };
            }
        }
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    [System.Flags]
    public enum RigidbodyConstraints
    {
        None = 0,
        FreezePositionX = 2,
        FreezePositionZ = 8,
        FreezeRotation = 112,
        FreezeAll = 126
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public RigidbodyConstraints constraints;
    }

    /// <summary>Named parameters only; one that was never set reads 0.</summary>
    public class Animator : Component
    {
        public Dictionary<string, float> parameters = new Dictionary<string, float>();

        public void SetInteger(string name, int value) => parameters[name] = value;

        public int GetInteger(string name) => (int)GetFloat(name);

        public void SetFloat(string name, float value) => parameters[name] = value;

        public float GetFloat(string name) => parameters.GetValueOrDefault(name);
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public bool enabled = true;
    }

    /// <summary>A blank placeholder for the art, with a name.</summary>
    public class Sprite : Object
    {
        public Sprite(string name) => this.name = name;
    }

    public class TextMesh : Component
    {
        public string text;
    }

    public class TextAsset : Object
    {
        public TextAsset(string text) => this.text = text;

        public string text { get; }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}
