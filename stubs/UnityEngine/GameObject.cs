// Stand-in for the Unity engine (UnityEngine): GameObject, its components, active state, tags,
// messages and the searches of the live scene.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        static readonly List<GameObject> all = new List<GameObject>();

        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelf_ = true;
        internal bool asset;       // a prefab or placeholder held by Resources: not part of the scene
        internal bool keepOnLoad;  // DontDestroyOnLoad
        readonly Transform trans;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            tag = "Untagged";
            all.Add(this);
            trans = new Transform();
            AttachComponent(trans);
            foreach (Type t in components) AddComponent(t);
        }

        internal static GameObject[] LiveObjects() { return all.Where(g => !g.destroyed && !g.IsAsset).ToArray(); }
        internal static void Forget(GameObject go) { all.Remove(go); }
        internal static GameObject[] AllObjects() { return all.ToArray(); }

        internal bool IsAsset { get { return trans.root.gameObject.asset; } }

        public Transform transform { get { return trans; } }
        public GameObject gameObject { get { return this; } }
        /// <summary>
        /// Any string can be set as a tag in this stub, unlike Unity, which throws when a tag is
        /// not defined in the project.
        /// </summary>
        public string tag { get; set; }
        public int layer { get; set; }
        public bool activeSelf { get { return activeSelf_; } }

        public bool activeInHierarchy
        {
            get { return !destroyed && !IsAsset && ActiveChain; }
        }

        internal bool ActiveChain
        {
            get
            {
                for (Transform t = trans; t != null; t = t.parent)
                    if (!t.gameObject.activeSelf_) return false;
                return true;
            }
        }

        public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

        public void SetActive(bool value)
        {
            if (activeSelf_ == value) return;
            bool was = activeInHierarchy;
            activeSelf_ = value;
            if (was != activeInHierarchy) PlayerLoop.ActiveChanged(this, !was);
        }

        public bool CompareTag(string tag) { return this.tag == tag; }

        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }
        public Camera camera { get { return GetComponent<Camera>(); } }
        public Light light { get { return GetComponent<Light>(); } }
        public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
        public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            AttachComponent(c);
            return c;
        }

        internal void AttachComponent(Component c)
        {
            c.go = this;
            components.Add(c);
            PlayerLoop.ComponentAdded(c);
        }

        public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
        public Component GetComponent(Type type) { return components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c)); }
        public Component GetComponent(string type) { return components.FirstOrDefault(c => !c.destroyed && c.GetType().Name == type); }
        public T[] GetComponents<T>() where T : Component { return components.OfType<T>().Where(c => !c.destroyed).ToArray(); }

        public T GetComponentInChildren<T>() where T : Component { return GetComponentsInChildren<T>().FirstOrDefault(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) where T : Component { return GetComponentsInChildren(typeof(T), includeInactive).Cast<T>().ToArray(); }

        Component[] GetComponentsInChildren(Type type, bool includeInactive)
        {
            var found = new List<Component>();
            Collect(trans, type, includeInactive, found);
            return found.ToArray();
        }

        static void Collect(Transform t, Type type, bool includeInactive, List<Component> found)
        {
            GameObject g = t.gameObject;
            if (!includeInactive && !g.ActiveChain) return;
            found.AddRange(g.components.Where(c => !c.destroyed && type.IsInstanceOfType(c)));
            foreach (Transform child in t.children.ToArray()) Collect(child, type, includeInactive, found);
        }

        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            if (!Deliver(methodName, value) && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

        public void BroadcastMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            bool received = false;
            foreach (GameObject g in trans.GetComponentsInChildren<Transform>().Select(t => t.gameObject))
                received |= g.Deliver(methodName, value);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
        }

        bool Deliver(string methodName, object value)
        {
            if (!activeInHierarchy) return false;
            bool received = false;
            foreach (MonoBehaviour mb in components.OfType<MonoBehaviour>().ToArray())
                if (!mb.destroyed && PlayerLoop.FindMessage(mb.GetType(), methodName, value) != null)
                {
                    received = true;
                    PlayerLoop.Call(mb, methodName, value, false);
                }
            return received;
        }

        public static GameObject Find(string name)
        {
            GameObject[] live = LiveObjects().Where(g => g.activeInHierarchy).ToArray();
            if (!name.Contains("/")) return live.FirstOrDefault(g => g.name == name);
            bool fromRoot = name.StartsWith("/");
            string[] parts = name.Trim('/').Split(new[] { '/' }, 2);
            foreach (GameObject g in live)
            {
                if (g.name != parts[0] || (fromRoot && g.transform.parent != null)) continue;
                Transform t = parts.Length > 1 ? g.transform.Find(parts[1]) : g.transform;
                if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
            }
            return null;
        }

        public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
        public static GameObject FindGameObjectWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }
        /// <summary>
        /// Any tag is accepted here. One with no live, active object gives an empty array, and
        /// FindGameObjectWithTag gives null. Unity instead throws for a tag not defined in the
        /// project.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) { return LiveObjects().Where(g => g.tag == tag && g.activeInHierarchy).ToArray(); }
    }
}
