// Stand-in for the Unity engine's object model: Object, GameObject, Component, MonoBehaviour and
// Transform, as far as the game's scripts call them. Engine.cs runs their messages.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        internal virtual bool Dead => false;

        /// <summary>A destroyed object equals null, as in Unity.</summary>
        public static bool operator ==(Object a, Object b) =>
            ReferenceEquals(a, b) || (a is null || a.Dead) && (b is null || b.Dead);

        public static bool operator !=(Object a, Object b) => !(a == b);

        /// <summary>Destroys a GameObject and its children at the end of the frame, or t seconds later.</summary>
        public static void Destroy(Object obj, float t = 0f) => Engine.destroys[(GameObject)obj] = Engine.time + t;

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original is Component c ? c.gameObject : (GameObject)(Object)original;
            GameObject copy = Clone(source, null);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return original is Component k ? (T)(Object)copy.components[source.components.IndexOf(k)] : (T)(Object)copy;
        }

        public static GameObject Instantiate(GameObject original, Transform parent) => Clone(original, parent);

        /// <summary>Copies a GameObject with its children and its components' fields.</summary>
        static GameObject Clone(GameObject source, Transform parent, string suffix = "(Clone)")
        {
            GameObject copy = new GameObject(source.name + suffix) { tag = source.tag };
            copy.SetActive(source.activeSelf);
            copy.transform.parent = parent;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.angle = source.transform.angle;
            foreach (Component c in source.components.Where(c => !(c is Transform)))
            {
                // Components are copied field by field, so a field that points at the source's own
                // children or components still points there, unlike Unity, which points such
                // references at the copies.
                copy.Add(c.Copy());
            }
            foreach (Transform child in source.transform.children.ToArray())
            {
                Clone(child.gameObject, copy.transform, "");
            }
            return copy;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal bool destroyed;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        internal override bool Dead => destroyed;
        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new() => (T)Add(new T());

        internal Component Add(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public static GameObject Find(string name) => Engine.Live().FirstOrDefault(o => o.name == name);

        /// <summary>
        /// A tag that no live object has gives null; Unity throws for a tag the project does not
        /// define.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => Engine.Live().FirstOrDefault(o => o.tag == tag);

        public void SendMessage(string methodName) => Send(methodName);

        public void SendMessage(string methodName, object value) => Send(methodName, value);

        /// <summary>Calls the method, public or not, on each component that has it.</summary>
        void Send(string methodName, params object[] args)
        {
            if (components.ToArray().Count(c => Engine.Call(c, methodName, args)) == 0)
            {
                Debug.Log("SendMessage " + methodName + " has no receiver!");
            }
        }
    }

    public class Component : Object
    {
        internal bool awake, started, seen;

        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        internal override bool Dead => gameObject == null;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal Component Copy()
        {
            Component c = (Component)MemberwiseClone();
            c.awake = c.started = c.seen = false;
            return c;
        }
    }

    public class MonoBehaviour : Component
    {
        /// <summary>Runs the routine up to its first yield; Engine resumes it once its wait is over.</summary>
        public void StartCoroutine(IEnumerator routine) => Engine.Resume(this, routine);

        public static void print(object message) => Debug.Log(message);
    }

    /// <summary>Position and a rotation about z (the game is 2D). Children move with their parent.</summary>
    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        internal float angle;
        public Vector3 localPosition;

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public Vector3 position
        {
            // The parent's rotation is ignored here, unlike Unity, where a child's offset turns
            // with its parent.
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public Quaternion rotation
        {
            // This is the object's own angle only, not combined with its parents' as Unity's world
            // rotation is.
            get => new Quaternion(0f, 0f, (float)System.Math.Sin(angle * System.Math.PI / 360), (float)System.Math.Cos(angle * System.Math.PI / 360));
            set => angle = (float)(System.Math.Atan2(value.z, value.w) * 360 / System.Math.PI);
        }

        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        /// <summary>Moves in the object's own space.</summary>
        public void Translate(Vector3 v)
        {
            double a = angle * System.Math.PI / 180;
            position += new Vector3((float)(v.x * System.Math.Cos(a) - v.y * System.Math.Sin(a)), (float)(v.x * System.Math.Sin(a) + v.y * System.Math.Cos(a)), v.z);
        }

        /// <summary>
        /// Only z is applied; Unity also rotates about x and y.
        /// </summary>
        public void Rotate(float x, float y, float z) => angle += z;
    }
}
