// Stand-in for the Unity engine, not part of the game: only the engine members that the scripts in
// src/ call, with plain behaviour, so that they build and run outside the engine.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 up => new Vector2(0, 1);
        public static Vector2 down => new Vector2(0, -1);
        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    }

    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
    }

    public static class Mathf
    {
        public static int FloorToInt(float f) => (int)Math.Floor(f);
    }

    public static class Random
    {
        static readonly System.Random rng = new System.Random();
        // max excluded, as with the engine's int overload
        public static int Range(int min, int max) => rng.Next(min, max);
    }

    public static class Time
    {
        public static float deltaTime, time, timeScale = 1, fixedDeltaTime = 0.02f;
    }

    /// <summary>
    /// Only these two keys exist here, where Unity's KeyCode has every key.
    /// </summary>
    public enum KeyCode { UpArrow, Escape }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        // host: the Horizontal axis of the frames to come
        public static float horizontal;
        // host: the key goes down on the next frame
        public static void Press(KeyCode key) => down.Add(key);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        /// <summary>
        /// Only "Horizontal" is read, unsmoothed; every other name gives 0, where Unity reads each
        /// configured axis and throws for an unknown one.
        /// </summary>
        public static float GetAxis(string axisName) => axisName == "Horizontal" ? horizontal : 0;
    }

    public enum CursorLockMode { None, Locked }

    public static class Cursor
    {
        public static CursorLockMode lockState;
        public static bool visible = true;
    }

    public static class Application
    {
        public static event Action quitting;
        public static void Quit() => quitting?.Invoke();
    }

    public class Object
    {
        // a copy of original, active, with a copy of each component
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            // The copy is always active and gets no children, whereas Unity's copy keeps the
            // original's active state; this is why copies of the inactive note templates act at
            // once.
            var copy = new GameObject(original.name + "(Clone)") { tag = original.tag, layer = original.layer };
            copy.transform.position = position;
            foreach (var c in original.components.Where(c => c is not Transform))
                copy.components.Add(c.CopyTo(copy));
            return copy;
        }

        /// <summary>
        /// Only GameObjects can be destroyed here: passing a component throws InvalidCastException,
        /// while Unity removes the component.
        /// </summary>
        public static void Destroy(Object obj) => Engine.destroyed.Add((GameObject)obj);
    }

    public class GameObject : Object
    {
        public string name, tag = "Untagged";
        public int layer;
        public bool activeSelf { get; private set; } = true;
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public void SetActive(bool value) => activeSelf = value;
        public bool CompareTag(string tag) => this.tag == tag;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }
    }

    public class Component : Object
    {
        internal bool started;
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal Component CopyTo(GameObject target)
        {
            var c = (Component)MemberwiseClone();
            c.gameObject = target;
            c.started = false;
            return c;
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public void Translate(Vector3 translation) => position = position + translation;
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour
    {
        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Engine.invokes.Add((this, methodName, Time.time + time, repeatRate));
    }

    public class Animator : Behaviour
    {
        // host: the state that plays
        public string state { get; private set; }
        /// <summary>
        /// Play only records the name; no animation runs.
        /// </summary>
        public void Play(string stateName) => state = stateName;
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1, gravityScale = 1;
        /// <summary>
        /// Unlike Unity, which applies the force at the next physics step, velocity changes at once
        /// by force × 0.02 / mass: a force of 400 with mass 1 adds 8.
        /// </summary>
        public void AddForce(Vector2 force) => velocity = (Vector3)velocity + force * (Time.fixedDeltaTime / mass);
    }

    public class BoxCollider2D : Behaviour
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public class Collision2D
    {
        public GameObject gameObject { get; internal set; }
    }

    public struct RaycastHit2D
    {
        internal bool hit;
        public static implicit operator bool(RaycastHit2D h) => h.hit;
    }

    public static class Physics2D
    {
        public static Vector2 gravity = new Vector2(0, -9.81f);

        // hits when the segment meets a box whose object's layer is in layerMask
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            foreach (var b in Engine.Boxes().Where(b => (layerMask & (1 << b.gameObject.layer)) != 0))
            {
                var (x0, y0, x1, y1) = Engine.Box(b);
                float t0 = 0, t1 = distance;
                foreach (var (o, d, min, max) in new[] { (origin.x, direction.x, x0, x1), (origin.y, direction.y, y0, y1) })
                {
                    if (d == 0)
                    {
                        if (o < min || o > max) t1 = -1;
                        continue;
                    }
                    float a = (min - o) / d, z = (max - o) / d;
                    t0 = Math.Max(t0, Math.Min(a, z));
                    t1 = Math.Min(t1, Math.Max(a, z));
                }
                // Only the hit flag is set; there is no point, normal or collider as in Unity.
                if (t0 <= t1) return new RaycastHit2D { hit = true };
            }
            return new RaycastHit2D();
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        /// <summary>
        /// Returns every object, inactive ones too.
        /// </summary>
        public GameObject[] GetRootGameObjects() => Engine.objects.ToArray();
    }

    public static class SceneManager
    {
        // takes place at the end of the frame
        public static void LoadScene(string sceneName) => Engine.toLoad = sceneName;
        public static Scene GetActiveScene() => new Scene { name = Engine.sceneName };
    }
}
