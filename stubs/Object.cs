// Stand-in for UnityEngine's objects, game objects and components: a plain scene with no physics or rendering.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        static bool Dead(Object o) => ReferenceEquals(o, null) || o.destroyed;
        public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || Dead(a) && Dead(b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !Dead(o);

        /// <summary>
        /// Only a GameObject can be copied here, and passing a component throws an
        /// InvalidCastException. Unity instead copies the component's whole object and returns the
        /// copied component.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            var map = new Dictionary<Object, Object>();
            var copy = Copy((GameObject)(Object)original, map);
            // Fields that point into the original now point at the copy's counterpart.
            foreach (var c in map.Values.OfType<Component>())
                for (var t = c.GetType(); t != typeof(Object); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (f.GetValue(c) is Object v && map.TryGetValue(v, out var n))
                            f.SetValue(c, n);
            foreach (var m in map.Values.OfType<MonoBehaviour>())
                if (m.gameObject.activeInHierarchy)
                    Host.Awaken(m);
            return (T)(Object)copy;
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var copy = Instantiate(original);
            var t = ((GameObject)(Object)copy).transform;
            t.position = position;
            t.rotation = rotation;
            return copy;
        }

        static GameObject Copy(GameObject o, Dictionary<Object, Object> map)
        {
            var g = (GameObject)o.MemberwiseClone();
            map[o] = g;
            // MemberwiseClone shares every reference that is not an Object, so arrays and lists
            // stay shared with the original, unlike Unity, which gives the copy its own. Objects
            // held inside such arrays are not remapped either.
            g.components = o.components.Select(c => { var n = (Component)c.MemberwiseClone(); n.gameObject = g; map[c] = n; return n; }).ToList();
            g.transform.parent = null;
            g.transform.children = new List<Transform>();
            Host.scene.Add(g);
            foreach (var t in o.transform.children)
                Copy(t.gameObject, map).transform.SetParent(g.transform);
            return g;
        }

        /// <summary>
        /// Destruction happens at once here, unlike Unity, which waits for the end of the frame. A
        /// destroyed component stays in its object's list, so GetComponent still returns it.
        /// </summary>
        public static void Destroy(Object o)
        {
            if (o is GameObject g)
                foreach (var d in g.Tree())
                {
                    foreach (var c in d.components)
                    {
                        Host.Call(c, "OnDestroy");
                        c.destroyed = true;
                    }
                    d.destroyed = true;
                    Host.scene.Remove(d);
                }
            o.destroyed = true;
        }

        public static Object FindObjectOfType(Type type) => Host.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components).FirstOrDefault(type.IsInstanceOfType);
        public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Host.scene.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public bool activeInHierarchy => activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public bool CompareTag(string t) => tag == t;
        /// <summary>
        /// Only flips the flag: no OnEnable or OnDisable runs, and Awake waits for the next host
        /// step. Unity calls them at once.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;
        public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();
        public T GetComponentInChildren<T>() where T : class => GetComponent<T>() ?? transform.children.Select(t => t.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
        internal IEnumerable<GameObject> Tree() => transform.children.SelectMany(t => t.gameObject.Tree()).Prepend(this).ToList();

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            // A RectTransform takes the place of the plain Transform.
            if (c is Transform && components.Count > 0) components[0] = c; else components.Add(c);
            return c;
        }

        public void SendMessage(string method, object value)
        {
            foreach (var c in components.ToList())
                Host.Call(c, method, value);
        }

        public static GameObject Find(string name) => Host.scene.FirstOrDefault(g => g.activeInHierarchy && g.name == name);
        public static GameObject FindGameObjectWithTag(string tag) => Host.scene.FirstOrDefault(g => g.activeInHierarchy && g.tag == tag);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public bool CompareTag(string t) => gameObject.CompareTag(t);
        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine { routine = routine, owner = this };
            if (routine.MoveNext()) Host.coroutines.Add(c);
            return c;
        }

        public void StopCoroutine(Coroutine routine) => Host.coroutines.Remove(routine);
    }

    public class Coroutine
    {
        internal IEnumerator routine;
        internal MonoBehaviour owner;
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;
        internal List<Transform> children = new List<Transform>();
        public Transform parent { get; internal set; }
        public Quaternion localRotation { get => rotation; set => rotation = value; }
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value.x, value.y, value.z); }
        public Vector3 localEulerAngles { get => eulerAngles; set => eulerAngles = value; }
        public void Rotate(Vector3 euler) => eulerAngles = eulerAngles + euler;

        public void SetParent(Transform p)
        {
            parent?.children.Remove(this);
            parent = p;
            p?.children.Add(this);
        }

        public void LookAt(Transform target, Vector3 up)
        {
            var d = target.position - position;
            rotation = Quaternion.Euler(-MathF.Atan2(d.y, Mathf.Sqrt(d.x * d.x + d.z * d.z)) * 180 / MathF.PI, MathF.Atan2(d.x, d.z) * 180 / MathF.PI, 0);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition;
    }
}
