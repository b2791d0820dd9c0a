// Stand-in for what the Unity engine does between the game's scripts: the host-side class that
// example/ and tests/ drive. It loads scenes from registered builders, passes on touches and runs
// frames: messages, coroutines, trigger overlaps, leaving the camera's view, destroys and loads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>The builder of each scene index, as Unity would read the scene file.</summary>
        public static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        /// <summary>The touches of the next frames.</summary>
        public static Touch[] touches = new Touch[0];
        /// <summary>Whether a touch is over a UI element.</summary>
        public static bool overUI;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly Dictionary<GameObject, float> destroys = new Dictionary<GameObject, float>();
        internal static float time;
        internal static int? sceneToLoad;
        static readonly List<(MonoBehaviour owner, IEnumerator routine, float due)> coroutines = new List<(MonoBehaviour, IEnumerator, float)>();
        static HashSet<(BoxCollider, BoxCollider)> overlapping = new HashSet<(BoxCollider, BoxCollider)>();

        /// <summary>Every object of the scene, active or not.</summary>
        public static GameObject[] Objects => objects.ToArray();

        internal static IEnumerable<GameObject> Live() => Objects.Where(o => o.activeInHierarchy);

        static Component[] Components() => Live().SelectMany(o => o.components).ToArray();

        /// <summary>Destroys every object and builds the scene of that index.</summary>
        public static void Load(int index)
        {
            foreach (GameObject o in objects)
            {
                o.destroyed = true;
            }
            objects.Clear();
            destroys.Clear();
            coroutines.Clear();
            overlapping.Clear();
            scenes[index]();
        }

        public static void Frame()
        {
            time += Time.deltaTime;
            // Awake runs at the start of the next Frame after an object is made, unlike Unity,
            // which calls it during scene load or Instantiate.
            foreach (Component c in Components().Where(c => !c.awake))
            {
                c.awake = true;
                Call(c, "Awake");
            }
            foreach (Component c in Components().Where(c => c.awake && !c.started))
            {
                c.started = true;
                Call(c, "Start");
            }
            Each("Update");
            // A routine started during Update with a plain yield is due at the current time, so it
            // resumes later in this same frame, unlike Unity, which resumes it in the next frame.
            foreach (var co in coroutines.Where(co => co.due <= time).ToArray())
            {
                coroutines.Remove(co);
                if (co.owner != null && co.owner.gameObject.activeInHierarchy)
                {
                    Resume(co.owner, co.routine);
                }
            }
            Each("LateUpdate");
            // Any two live boxes raise OnTriggerEnter here, after LateUpdate. Unity needs a
            // trigger collider and a Rigidbody, and sends trigger events in its physics step
            // before Update.
            Triggers();
            Visibility();
            foreach (GameObject o in destroys.Where(d => d.Value <= time).Select(d => d.Key).ToArray())
            {
                Kill(o);
            }
            if (sceneToLoad is int index)
            {
                sceneToLoad = null;
                Load(index);
            }
        }

        static void Each(string method)
        {
            foreach (Component c in Components().Where(c => c.started))
            {
                if (c.gameObject.activeInHierarchy)
                {
                    Call(c, method);
                }
            }
        }

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                coroutines.Add((owner, routine, time + ((routine.Current as WaitForSeconds)?.seconds ?? 0f)));
            }
        }

        /// <summary>Calls the method, public or not, that takes these arguments; false when there is none.</summary>
        internal static bool Call(Component c, string method, params object[] args)
        {
            MethodInfo m = c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .FirstOrDefault(i => i.Name == method && i.GetParameters().Length == args.Length);
            if (m == null)
            {
                return false;
            }
            try
            {
                m.Invoke(c, args);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
            return true;
        }

        static void SendAll(GameObject o, string method, params object[] args)
        {
            if (o.activeInHierarchy)
            {
                foreach (Component c in o.components.ToArray())
                {
                    Call(c, method, args);
                }
            }
        }

        /// <summary>OnTriggerEnter to both objects of each pair of boxes that began to overlap.</summary>
        static void Triggers()
        {
            BoxCollider[] colliders = Components().OfType<BoxCollider>().ToArray();
            var now = new HashSet<(BoxCollider, BoxCollider)>();
            for (int i = 0; i < colliders.Length; i++)
            {
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    BoxCollider a = colliders[i], b = colliders[j];
                    if (Overlap(a.transform.position, a.size, b.transform.position, b.size))
                    {
                        now.Add((a, b));
                        if (!overlapping.Contains((a, b)))
                        {
                            SendAll(a.gameObject, "OnTriggerEnter", b);
                            SendAll(b.gameObject, "OnTriggerEnter", a);
                        }
                    }
                }
            }
            overlapping = now;
        }

        /// <summary>OnBecameInvisible to each sprite that was in the main camera's view and has left it.</summary>
        static void Visibility()
        {
            Camera camera = GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
            if (camera == null)
            {
                return;
            }
            Vector3 view = new Vector3(2 * camera.orthographicSize * camera.aspect, 2 * camera.orthographicSize, 0f);
            foreach (SpriteRenderer r in Components().OfType<SpriteRenderer>().Where(r => r.sprite != null))
            {
                if (Overlap(r.transform.position, r.sprite.bounds.size, camera.transform.position, view))
                {
                    r.seen = true;
                }
                else if (r.seen)
                {
                    r.seen = false;
                    SendAll(r.gameObject, "OnBecameInvisible");
                }
            }
        }

        static bool Overlap(Vector3 p, Vector3 size, Vector3 q, Vector3 otherSize) =>
            Math.Abs(p.x - q.x) * 2 < size.x + otherSize.x && Math.Abs(p.y - q.y) * 2 < size.y + otherSize.y;

        /// <summary>
        /// No OnDestroy is sent to the destroyed components here, unlike Unity.
        /// </summary>
        static void Kill(GameObject o)
        {
            foreach (Transform child in o.transform.children.ToArray())
            {
                Kill(child.gameObject);
            }
            o.transform.parent = null;
            o.destroyed = true;
            objects.Remove(o);
            destroys.Remove(o);
        }
    }
}
