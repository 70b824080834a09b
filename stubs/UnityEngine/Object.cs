// Stand-in for the Unity engine (UnityEngine): objects, game objects, components and the hierarchy, in plain form.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class UnityException : Exception
    {
        public UnityException(string message) : base(message) { }
    }

    public class Object
    {
        string objectName;
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        internal virtual bool IsDestroyed { get { return destroyed; } }

        /// <summary>
        /// As in Unity, a destroyed object compares equal to null.
        /// </summary>
        public static bool operator ==(Object a, Object b)
        {
            bool an = (object)a == null || a.IsDestroyed;
            bool bn = (object)b == null || b.IsDestroyed;
            if (an || bn)
                return an && bn;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        /// <summary>
        /// Copies the whole hierarchy of a game object (or of a component's object). The copy keeps
        /// its local position and scale under the new parent.
        /// </summary>
        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            GameObject src = original as GameObject ?? ((Component)(Object)original).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = Prefab.Clone(src, map);
            copy.name = src.name + "(Clone)";
            copy.transform.SetParent(parent, false);
            copy.MakeLive();
            return (T)map[original];
        }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }

        /// <summary>
        /// The object goes at the end of the frame in which the delay has passed.
        /// </summary>
        public static void Destroy(Object obj, float t)
        {
            if (obj != null)
                Simulation.destroys.Add(new KeyValuePair<Object, double>(obj, Simulation.now + t));
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? ((Component)target).gameObject;
            // This marks the whole root of whatever object is passed. Unity accepts only root
            // objects and leaves a child object where it is.
            go.transform.root.gameObject.sceneName = "DontDestroyOnLoad";
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject go in GameObject.all)
            {
                // Inactive objects are searched too, so this can return a component of an inactive
                // object. By default, Unity's FindObjectOfType skips inactive objects.
                T found = go.components.OfType<T>().FirstOrDefault();
                if (found != null)
                    return found;
            }
            return null;
        }
    }

    public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

    public enum PrimitiveType { Sphere = 0, Capsule = 1, Cylinder = 2, Cube = 3, Plane = 4, Quad = 5 }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        /// <summary>
        /// Only Unity's built-in tags are defined. Tags a project adds in its settings are missing
        /// here, so setting them or searching for them throws.
        /// </summary>
        static readonly string[] tags = { "Untagged", "Respawn", "Finish", "EditorOnly", "MainCamera", "Player", "GameController" };

        internal readonly List<Component> components = new List<Component>();
        internal bool live;
        internal string sceneName;
        bool active = true;
        int objectLayer;
        string objectTag = "Untagged";

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, true) { }

        public GameObject(string name, params Type[] components) : this(name, true)
        {
            foreach (Type t in components)
                AddComponent(t);
        }

        internal GameObject(string name, bool live)
        {
            this.name = name;
            components.Add(new Transform { go = this });
            if (live)
                MakeLive();
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        public bool isStatic { get; set; }
        public Scene scene { get { return new Scene(transform.root.gameObject.sceneName); } }

        public int layer
        {
            get { return objectLayer; }
            set
            {
                if (value < 0 || value > 31)
                    throw new ArgumentException("A game object can only be in one layer. The layer needs to be in the range [0...31]");
                objectLayer = value;
            }
        }

        public string tag
        {
            get { return objectTag; }
            set
            {
                if (!tags.Contains(value))
                    throw new UnityException("Tag: " + value + " is not defined.");
                objectTag = value;
            }
        }

        /// <summary>
        /// Puts the object and its children into the running scene and wakes those that are active.
        /// </summary>
        internal void MakeLive()
        {
            foreach (Transform t in transform.Walk())
            {
                GameObject go = t.gameObject;
                go.live = true;
                all.Add(go);
                foreach (var b in go.components.OfType<MonoBehaviour>())
                    Simulation.behaviours.Add(b);
            }
            if (transform.parent == null)
                sceneName = SceneManager.activeScene;
            Wake();
        }

        internal void Wake()
        {
            if (!live || !activeInHierarchy)
                return;
            foreach (var b in components.OfType<MonoBehaviour>().ToList())
                b.DoAwake();
            foreach (Transform child in transform.children.ToList())
                child.gameObject.Wake();
        }

        public void SetActive(bool value)
        {
            active = value;
            // Deactivating calls nothing on the object's behaviours here, where Unity would call
            // OnDisable. Activating only runs Wake.
            if (value)
                Wake();
        }

        public bool CompareTag(string tag) { return objectTag == tag; }

        public Component AddComponent(Type componentType)
        {
            var c = (Component)Activator.CreateInstance(componentType, true);
            c.go = this;
            components.Add(c);
            var b = c as MonoBehaviour;
            if (b != null && live)
            {
                Simulation.behaviours.Add(b);
                if (activeInHierarchy)
                    b.DoAwake();
            }
            return c;
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component GetComponent(Type type) { return components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.IsDestroyed); }
        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

        public Component GetComponent(string type)
        {
            return components.FirstOrDefault(c => c.GetType().Name == type || c.GetType().FullName == type);
        }

        public Component[] GetComponents(Type type) { return components.Where(type.IsInstanceOfType).ToArray(); }

        public void GetComponents(Type type, List<Component> results)
        {
            results.Clear();
            results.AddRange(GetComponents(type));
        }

        public Component GetComponentInChildren(Type type) { return GetComponentInChildren(type, false); }
        public T GetComponentInChildren<T>() { return (T)(object)GetComponentInChildren(typeof(T)); }

        public Component GetComponentInChildren(Type type, bool includeInactive)
        {
            return GetComponentsInChildren(type, includeInactive).FirstOrDefault();
        }

        public Component[] GetComponentsInChildren(Type type) { return GetComponentsInChildren(type, false); }

        public Component[] GetComponentsInChildren(Type type, bool includeInactive)
        {
            return transform.Walk().Select(t => t.gameObject).Where(g => includeInactive || g.activeInHierarchy)
                .SelectMany(g => g.GetComponents(type)).ToArray();
        }

        public Component GetComponentInParent(Type type) { return GetComponentsInParent(type, false).FirstOrDefault(); }

        public Component[] GetComponentsInParent(Type type) { return GetComponentsInParent(type, false); }

        public Component[] GetComponentsInParent(Type type, bool includeInactive)
        {
            var found = new List<Component>();
            for (Transform t = transform; t != null; t = t.parent)
                if (includeInactive || t.gameObject.activeInHierarchy)
                    found.AddRange(t.gameObject.GetComponents(type));
            return found.ToArray();
        }

        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            Send(new[] { this }, methodName, value, options);
        }

        public void SendMessageUpwards(string methodName) { SendMessageUpwards(methodName, null, SendMessageOptions.RequireReceiver); }
        public void SendMessageUpwards(string methodName, object value) { SendMessageUpwards(methodName, value, SendMessageOptions.RequireReceiver); }
        public void SendMessageUpwards(string methodName, SendMessageOptions options) { SendMessageUpwards(methodName, null, options); }

        public void SendMessageUpwards(string methodName, object value, SendMessageOptions options)
        {
            var targets = new List<GameObject>();
            for (Transform t = transform; t != null; t = t.parent)
                targets.Add(t.gameObject);
            Send(targets, methodName, value, options);
        }

        public void BroadcastMessage(string methodName) { BroadcastMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void BroadcastMessage(string methodName, object parameter) { BroadcastMessage(methodName, parameter, SendMessageOptions.RequireReceiver); }
        public void BroadcastMessage(string methodName, SendMessageOptions options) { BroadcastMessage(methodName, null, options); }

        public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options)
        {
            Send(transform.Walk().Select(t => t.gameObject), methodName, parameter, options);
        }

        /// <summary>
        /// Calls the named method on every MonoBehaviour of the objects, with the value when the
        /// method takes one argument.
        /// </summary>
        static void Send(IEnumerable<GameObject> targets, string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            foreach (var b in targets.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList())
                received |= Simulation.Call(b, methodName, value);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        public static GameObject CreatePrimitive(PrimitiveType type)
        {
            var go = new GameObject(type.ToString());
            // Only a cube gets a collider, and no primitive gets a mesh or renderer. In Unity
            // every primitive comes with a renderer and a matching collider, such as a
            // SphereCollider for a sphere.
            if (type == PrimitiveType.Cube)
                go.AddComponent<BoxCollider>();
            return go;
        }

        /// <summary>
        /// Finds an active object by name, or by a path from a root object such as "a/b".
        /// </summary>
        public static GameObject Find(string name)
        {
            string[] parts = name.TrimStart('/').Split(new[] { '/' }, 2);
            foreach (GameObject go in all.ToList())
            {
                if (go.name != parts[0] || !go.activeInHierarchy || (parts.Length > 1 && go.transform.parent != null))
                    continue;
                Transform t = parts.Length > 1 ? go.transform.Find(parts[1]) : go.transform;
                if (t != null && t.gameObject.activeInHierarchy)
                    return t.gameObject;
            }
            return null;
        }

        public static GameObject FindWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }
        public static GameObject FindGameObjectWithTag(string tag) { return FindWithTag(tag); }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            if (!tags.Contains(tag))
                throw new UnityException("Tag: " + tag + " is not defined.");
            return all.Where(g => g.objectTag == tag && g.activeInHierarchy).ToArray();
        }
    }

    public class Component : Object
    {
        internal GameObject go;
        internal bool removed;

        internal override bool IsDestroyed { get { return removed || go.destroyed; } }
        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go.transform; } }
        public override string name { get { return go.name; } set { go.name = value; } }

        public Component GetComponent(Type type) { return go.GetComponent(type); }
        public T GetComponent<T>() { return go.GetComponent<T>(); }
        public Component GetComponent(string type) { return go.GetComponent(type); }
        public T GetComponentInChildren<T>() { return go.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() { return go.GetComponentsInChildren(typeof(T)).Cast<T>().ToArray(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;

        public Transform parent { get { return parentTransform; } set { SetParent(value, true); } }
        public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }
        public int childCount { get { return children.Count; } }

        public Vector3 lossyScale
        {
            get { return parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); }
        }

        public Vector3 position
        {
            // World position and lossy scale combine only the parents' positions and scales. There
            // is no rotation, which Unity also applies, so a parent is never rotated here.
            get { return parentTransform == null ? localPosition : parentTransform.position + Vector3.Scale(parentTransform.lossyScale, localPosition); }
            set
            {
                if (parentTransform == null)
                {
                    localPosition = value;
                    return;
                }
                Vector3 d = value - parentTransform.position, s = parentTransform.lossyScale;
                localPosition = new Vector3(d.x / s.x, d.y / s.y, d.z / s.z);
            }
        }

        public void SetParent(Transform p) { SetParent(p, true); }

        /// <summary>
        /// With worldPositionStays the object keeps its world position and scale; otherwise it keeps
        /// its local ones.
        /// </summary>
        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 pos = position, scale = lossyScale;
            if (parentTransform != null)
                parentTransform.children.Remove(this);
            else if (p != null)
                go.sceneName = null;
            parentTransform = p;
            if (p != null)
                p.children.Add(this);
            else if (go.sceneName == null)
                go.sceneName = SceneManager.activeScene;
            if (worldPositionStays)
            {
                position = pos;
                Vector3 ps = p == null ? Vector3.one : p.lossyScale;
                localScale = new Vector3(scale.x / ps.x, scale.y / ps.y, scale.z / ps.z);
            }
            go.Wake();
        }

        public Transform GetChild(int index) { return children[index]; }
        /// <summary>
        /// A root transform always gives 0 here. Unity gives its index among the scene's root
        /// objects.
        /// </summary>
        public int GetSiblingIndex() { return parentTransform == null ? 0 : parentTransform.children.IndexOf(this); }

        public void SetAsLastSibling()
        {
            // On a root transform this does nothing. Unity would move it to the end of the scene's
            // root objects.
            if (parentTransform == null)
                return;
            parentTransform.children.Remove(this);
            parentTransform.children.Add(this);
        }

        /// <summary>
        /// Finds a child by name, or a descendant by a path such as "a/b".
        /// </summary>
        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
            {
                t = t.children.FirstOrDefault(c => c.name == part);
                if (t == null)
                    return null;
            }
            return t;
        }

        /// <summary>
        /// This transform and every transform below it, parents first.
        /// </summary>
        internal IEnumerable<Transform> Walk()
        {
            yield return this;
            foreach (Transform child in children.ToList())
                foreach (Transform t in child.Walk())
                    yield return t;
        }
    }
}
