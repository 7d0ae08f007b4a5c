// Stand-in for the Unity engine, not part of the game: the plain frame loop, physics and scene that
// the host in example/ drives (Load, Frame and sceneBuilder are the host's, not the engine's names).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        // host: makes the objects of a scene by its name
        public static Action<string> sceneBuilder;

        internal static string sceneName, toLoad;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly HashSet<GameObject> destroyed = new HashSet<GameObject>();
        internal static readonly List<(MonoBehaviour target, string method, float due, float rate)> invokes = new();
        static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new();

        // the scene's objects go and the host makes the named scene's
        public static void Load(string name)
        {
            objects.Clear();
            invokes.Clear();
            touching.Clear();
            toLoad = null;
            sceneName = name;
            sceneBuilder?.Invoke(name);
        }

        public static void Frame()
        {
            var active = objects.Where(o => o.activeSelf).ToList();
            foreach (var s in Scripts(active).Where(s => !s.started))
            {
                s.started = true;
                Call(s, "Start");
            }
            // Unlike Unity, which runs as many FixedUpdate steps as elapsed time calls for, each
            // frame here runs exactly one step of fixedDeltaTime, and none while timeScale is 0.
            if (Time.timeScale > 0)
            {
                foreach (var s in Scripts(active)) Call(s, "FixedUpdate");
                Step(Time.fixedDeltaTime);
            }
            // deltaTime is always 0.02 × timeScale, not real elapsed time as in Unity.
            Time.deltaTime = Time.fixedDeltaTime * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (var s in Scripts(active)) Call(s, "Update");
            for (int i = 0; i < invokes.Count; i++)
            {
                var (target, method, due, rate) = invokes[i];
                if (due > Time.time || !target.gameObject.activeSelf) continue;
                invokes[i] = (target, method, due + rate, rate);
                Call(target, method);
            }
            objects.RemoveAll(destroyed.Contains);
            invokes.RemoveAll(i => destroyed.Contains(i.target.gameObject));
            destroyed.Clear();
            if (toLoad != null) Load(toLoad);
            Input.down.Clear();
        }

        static List<MonoBehaviour> Scripts(List<GameObject> active) =>
            active.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        // by name, private ones included, as the engine does
        static void Call(Component c, string method, params object[] args) =>
            c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(c, args);

        internal static IEnumerable<BoxCollider2D> Boxes() =>
            objects.Where(o => o.activeSelf).Select(o => o.GetComponent<BoxCollider2D>()).Where(b => b != null);

        internal static (float x0, float y0, float x1, float y1) Box(BoxCollider2D b)
        {
            var p = b.transform.position;
            return (p.x - b.size.x / 2, p.y - b.size.y / 2, p.x + b.size.x / 2, p.y + b.size.y / 2);
        }

        static void Step(float dt)
        {
            var boxes = Boxes().ToList();
            foreach (var rb in objects.Where(o => o.activeSelf).Select(o => o.GetComponent<Rigidbody2D>()).Where(r => r != null))
            {
                rb.velocity = (Vector3)rb.velocity + Physics2D.gravity * (rb.gravityScale * dt);
                var own = rb.GetComponent<BoxCollider2D>();
                float bottom = own == null ? 0 : Box(own).y0;
                rb.transform.position = rb.transform.position + rb.velocity * dt;
                // a body that comes down onto a box from above rests on its top
                foreach (var other in boxes.Where(b => own != null && b != own))
                {
                    var (x0, y0, x1, _) = Box(own);
                    var top = Box(other);
                    if (bottom >= top.y1 - 0.001f && y0 < top.y1 && x0 < top.x1 && x1 > top.x0)
                    {
                        rb.transform.position.y += top.y1 - y0;
                        rb.velocity.y = 0;
                    }
                }
            }
            // contacts that begin, once until the two part
            var now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    var (a, b) = (boxes[i], boxes[j]);
                    var (p, q) = (Box(a), Box(b));
                    if (a.GetComponent<Rigidbody2D>() == null && b.GetComponent<Rigidbody2D>() == null) continue;
                    // Only overlap of axis-aligned boxes is tested, edges touching included; there
                    // are no triggers, rotation or OnCollisionStay2D/Exit2D calls, which Unity
                    // has.
                    if (p.x0 > q.x1 || q.x0 > p.x1 || p.y0 > q.y1 || q.y0 > p.y1) continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b))) continue;
                    foreach (var s in a.gameObject.components.OfType<MonoBehaviour>().ToList())
                        Call(s, "OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject });
                    foreach (var s in b.gameObject.components.OfType<MonoBehaviour>().ToList())
                        Call(s, "OnCollisionEnter2D", new Collision2D { gameObject = a.gameObject });
                }
            touching = now;
        }
    }
}
