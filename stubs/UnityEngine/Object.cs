// Stand-in for the Unity engine's scene objects (UnityEngine.Object, GameObject, Component,
// MonoBehaviour, Transform, RectTransform): only the members that the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // As in Unity, a destroyed object compares equal to null and tests false.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed;
            bool bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public static implicit operator bool(Object o) => o != null;

        public override bool Equals(object o) => ReferenceEquals(this, o);

        public override int GetHashCode() => base.GetHashCode();

        public static void Destroy(Object o)
        {
            if (o) Engine.destroyQueue.Add(o);
        }

        public static void DestroyImmediate(Object o) => Engine.DestroyNow(o);

        public static void DontDestroyOnLoad(Object o)
        {
            GameObject go = o as GameObject ?? ((Component)o).gameObject;
            go.Root().persistent = true;
        }

        /// <summary>
        /// Only a GameObject can be passed; a Component throws InvalidCastException here, whereas
        /// Unity clones its whole GameObject and returns the copied component.
        /// </summary>
        public static Object Instantiate(Object original) => ((GameObject)original).Clone();

        public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));

        public static Object FindObjectOfType(Type type) =>
            Engine.Objects.SelectMany(g => g.components).FirstOrDefault(type.IsInstanceOfType);
    }

    public class GameObject : Object
    {
        internal static List<GameObject> all = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        internal List<GameObject> children = new List<GameObject>();
        internal GameObject parent;
        internal bool persistent;
        private bool active = true;

        public string tag = "Untagged";

        public Transform transform { get; private set; }

        public GameObject(string name = "New Game Object") : this(name, true) { }

        // A prefab loaded from Resources is an asset, not a scene object.
        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            // Every object gets a RectTransform here, whereas Unity gives a plain Transform to
            // objects made with new GameObject.
            transform = new RectTransform();
            Attach(transform);
            if (inScene) all.Add(this);
        }

        public bool activeSelf => active;

        public bool activeInHierarchy => active && (parent == null || parent.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (active == value) return;
            bool was = activeInHierarchy;
            active = value;
            if (activeInHierarchy != was) Engine.ActiveChanged(this, activeInHierarchy);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            Attach(c);
            return c;
        }

        internal void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            Engine.Added(c);
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();

        public T[] GetComponentsInChildren<T>() =>
            Tree().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();

        public static GameObject Find(string name) => Engine.Objects.FirstOrDefault(g => g.name == name);

        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Engine.Objects.Where(g => g.tag == tag).ToArray();

        internal IEnumerable<GameObject> Tree()
        {
            yield return this;
            foreach (GameObject child in children.ToList())
                foreach (GameObject g in child.Tree()) yield return g;
        }

        internal GameObject Root() => parent == null ? this : parent.Root();

        /// <summary>
        /// Unlike Unity's Instantiate, the copy takes no children, position, rotation or active
        /// state, and its components are shallow member-wise copies.
        /// </summary>
        internal GameObject Clone()
        {
            GameObject copy = new GameObject(name + "(Clone)");
            copy.tag = tag;
            copy.transform.localScale = transform.localScale;
            foreach (Component c in components.Where(c => !(c is Transform)))
            {
                Component cc = c.Copy();
                if (cc is MonoBehaviour b) b.awoken = b.started = false;
                copy.Attach(cc);
            }
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();

        public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();

        internal Component Copy() => (Component)MemberwiseClone();
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);

        public void Invoke(string methodName, float time) =>
            Engine.invokes.Add(new Engine.Call { owner = this, method = methodName, at = Time.time + time });

        public void CancelInvoke() => Engine.invokes.RemoveAll(c => c.owner == this);
    }

    public class Transform : Component
    {
        /// <summary>
        /// position is a plain field that stays put when the parent moves, unlike Unity, where a
        /// child follows its parent.
        /// </summary>
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Vector3 eulerAngles
        {
            get => rotation.eulerAngles;
            set => rotation = Quaternion.Euler(value);
        }

        public Transform parent
        {
            get => gameObject.parent?.transform;
            set => SetParent(value);
        }

        public void SetParent(Transform p)
        {
            gameObject.parent?.children.Remove(gameObject);
            gameObject.parent = p?.gameObject;
            p?.gameObject.children.Add(gameObject);
        }

        public void Rotate(Vector3 eulers) => eulerAngles = eulerAngles + eulers;

        /// <summary>
        /// Only the exact name of a direct child matches; Unity's Transform.Find also takes paths
        /// such as "a/b".
        /// </summary>
        public Transform Find(string n) => gameObject.children.FirstOrDefault(g => g.name == n)?.transform;
    }

    public class RectTransform : Transform
    {
        public Vector2 pivot = new Vector2(0.5f, 0.5f);
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal float resumeAt;
        internal int frame;
    }
}
