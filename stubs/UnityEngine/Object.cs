/*
 * Stand-in for Unity's object model: Object, GameObject, Component, Behaviour and MonoBehaviour,
 * written from what the game's scripts call. Unity is a host program that these machines lack;
 * this is not Unity's code. The life cycle itself (Awake, OnEnable, Start, Update, coroutines,
 * messages) is run by Engine.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        string objectName = "";
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        // A destroyed object compares equal to null, as in the engine.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.destroyed;
            bool bNull = ReferenceEquals(b, null) || b.destroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static implicit operator bool(Object o) { return o != null; }

        /// <summary>
        /// Gives the bare name in this stub, where Unity's ToString adds the type in parentheses
        /// after the name.
        /// </summary>
        public override string ToString() { return name; }

        public static void Destroy(Object obj) { Engine.Destroy(obj); }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? ((Component)target).gameObject;
            // A child object is left alone without a word here; Unity logs a warning when
            // DontDestroyOnLoad is given an object that is not a root.
            if (go.transform.parent == null) go.dontDestroyOnLoad = true;
        }

        // The array has the requested element type, so "as AudioSource[]" works on the result.
        public static Object[] FindObjectsOfType(Type type)
        {
            // Only components are searched, so a type such as GameObject gives an empty array
            // here, whereas Unity also returns the active GameObjects for that type.
            List<Component> found = new List<Component>();
            foreach (GameObject go in Engine.Objects())
            {
                if (!go.activeInHierarchy) continue;
                foreach (Component c in go.components)
                    if (type.IsInstanceOfType(c)) found.Add(c);
            }
            Array result = Array.CreateInstance(type, found.Count);
            for (int i = 0; i < found.Count; i++) result.SetValue(found[i], i);
            return (Object[])result;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool dontDestroyOnLoad;
        internal bool pendingDestroy;
        bool active = true;
        string objectTag = "Untagged";

        public Transform transform { get; private set; }

        public GameObject(string name, params Type[] types)
        {
            this.name = name;
            bool rect = Array.IndexOf(types, typeof(RectTransform)) >= 0;
            transform = rect ? new RectTransform() : new Transform();
            Attach(transform);
            Engine.Register(this);
            foreach (Type t in types)
                if (t != typeof(RectTransform) && t != typeof(Transform)) AddComponent(t);
        }

        public string tag
        {
            get { return objectTag; }
            set { Engine.Retag(this, objectTag, value); objectTag = value; }
        }

        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get
            {
                if (!active || destroyed) return false;
                Transform p = transform.parent;
                return p == null || p.gameObject.activeInHierarchy;
            }
        }

        public void SetActive(bool value)
        {
            if (active == value) return;
            bool was = activeInHierarchy;
            active = value;
            if (was != activeInHierarchy) Engine.ActiveChanged(this, !was);
        }

        public Renderer renderer { get { return GetComponent<Renderer>(); } }

        void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
        }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            Attach(c);
            Engine.Added(c);
            return c;
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T) return (T)(object)c;
            return default(T);
        }

        public T[] GetComponents<T>()
        {
            List<T> list = new List<T>();
            foreach (Component c in components)
                if (c is T) list.Add((T)(object)c);
            return list.ToArray();
        }

        // Searches this object and its children depth first; inactive objects are skipped,
        // disabled components are not.
        public T GetComponentInChildren<T>()
        {
            T[] all = GetComponentsInChildren<T>();
            return all.Length > 0 ? all[0] : default(T);
        }

        public T[] GetComponentsInChildren<T>()
        {
            List<T> list = new List<T>();
            Collect(this, list);
            return list.ToArray();
        }

        static void Collect<T>(GameObject go, List<T> list)
        {
            if (!go.activeInHierarchy) return;
            foreach (Component c in go.components)
                if (c is T) list.Add((T)(object)c);
            for (int i = 0; i < go.transform.childCount; i++) Collect(go.transform.GetChild(i).gameObject, list);
        }

        // Calls the named method on every script of an active object, disabled scripts included.
        public void SendMessage(string methodName, object value)
        {
            if (!activeInHierarchy) return;
            bool received = false;
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour && Engine.Call((MonoBehaviour)c, methodName, true, value)) received = true;
            if (!received) Engine.Log("SendMessage " + methodName + " has no receiver on " + name);
        }

        public void SendMessage(string methodName) { SendMessage(methodName, null); }

        public static GameObject FindGameObjectWithTag(string tag) { return Engine.FindWithTag(tag); }

        public static GameObject Find(string name)
        {
            foreach (GameObject go in Engine.Objects())
                if (go.name == name && go.activeInHierarchy) return go;
            return null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        internal bool awoken;

        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public Renderer renderer { get { return gameObject.renderer; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
        public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }

        // Engine hooks, run when the object wakes, becomes enabled and active, or stops being so.
        internal virtual void EngineAwake() { }
        internal virtual void EngineEnable() { }
        internal virtual void EngineDisable() { }
        internal virtual void EngineDestroy() { }
        internal virtual bool ActiveAndEnabled { get { return gameObject.activeInHierarchy; } }
    }

    public class Behaviour : Component
    {
        bool on = true;

        public bool enabled
        {
            get { return on; }
            set
            {
                if (on == value) return;
                on = value;
                if (awoken && gameObject.activeInHierarchy)
                {
                    if (value) EngineEnable(); else EngineDisable();
                }
            }
        }

        public bool isActiveAndEnabled { get { return on && gameObject.activeInHierarchy; } }
        internal override bool ActiveAndEnabled { get { return isActiveAndEnabled; } }
    }

    public sealed class Coroutine
    {
        internal IEnumerator routine;
        internal MonoBehaviour owner;
        internal object waitFor;
        internal float resumeAt;
        internal int startFrame;
        internal bool done;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        internal override void EngineAwake() { Engine.Call(this, "Awake", false, null); }
        internal override void EngineEnable() { Engine.Call(this, "OnEnable", false, null); }
        internal override void EngineDisable() { Engine.Call(this, "OnDisable", false, null); }
        internal override void EngineDestroy() { Engine.Call(this, "OnDestroy", false, null); }

        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }

        public Coroutine StartCoroutine(string methodName)
        {
            return Engine.StartCoroutine(this, (IEnumerator)Engine.Method(GetType(), methodName).Invoke(this, null));
        }
    }
}
