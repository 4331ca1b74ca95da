/*
 * The frame loop of the Unity stand-in: what the engine does between the game's scripts. It holds
 * the live objects, runs the life cycle by reflection (Awake and OnEnable on activation, Start
 * before the first Update, Update each frame, OnDisable, OnDestroy), steps coroutines, moves
 * physics, animation and sound, destroys objects at the end of the frame and loads scenes through
 * the builder that the host registers. The host (example/) drives it: LoadScene, Frame, touches and
 * clicks. Not Unity's code.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly Dictionary<string, List<GameObject>> tagged = new Dictionary<string, List<GameObject>>();
        static readonly List<Coroutine> routines = new List<Coroutine>();
        static readonly List<Object> doomed = new List<Object>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        static List<GameObject> building;
        static int sceneToLoad = -1;
        static bool inFrame;

        /// <summary>Where log lines go; the host may replace it.</summary>
        public static TextWriter Out = Console.Out;
        /// <summary>Builds the scene with the given index; the host registers it.</summary>
        public static Action<int> SceneBuilder;
        /// <summary>Unscaled length of one frame, in seconds.</summary>
        public static float FrameStep = 1f / 60f;
        public static int FrameCount { get; private set; }
        /// <summary>Raised once a frame with the unscaled step, for the SDK stand-ins' timers.</summary>
        public static event Action<float> Ticked;

        public static void Log(string line) { Out.WriteLine(line); }

        public static IEnumerable<GameObject> Objects() { return objects.ToArray(); }

        internal static void Register(GameObject go)
        {
            objects.Add(go);
            if (building != null) building.Add(go);
        }

        internal static void Retag(GameObject go, string oldTag, string newTag)
        {
            List<GameObject> list;
            if (tagged.TryGetValue(oldTag, out list)) list.Remove(go);
            if (!tagged.TryGetValue(newTag, out list)) tagged[newTag] = list = new List<GameObject>();
            list.Add(go);
        }

        /// <summary>
        /// A tag that no object has been given returns null in this stub, whereas Unity throws when
        /// asked for a tag that is not defined in its tag list.
        /// </summary>
        internal static GameObject FindWithTag(string tag)
        {
            List<GameObject> list;
            if (tagged.TryGetValue(tag, out list))
                foreach (GameObject go in list)
                    if (go.activeInHierarchy && !go.pendingDestroy) return go;
            return null;
        }

        /// <summary>Forgets every object and coroutine: the state of a process that just started.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects)
            {
                go.destroyed = true;
                foreach (Component c in go.components) c.destroyed = true;
            }
            objects.Clear();
            tagged.Clear();
            routines.Clear();
            doomed.Clear();
            sceneToLoad = -1;
            FrameCount = 0;
            Ticked = null;
            Time.timeScale = 1f;
            Time.time = 0f;
            Input.Clear();
            Physics.Clear();
        }

        /// <summary>Unloads the scene (all but the objects kept across loads) and builds the new one.</summary>
        public static void LoadScene(int index)
        {
            foreach (GameObject go in objects.ToArray())
                if (go.transform.parent == null && !go.dontDestroyOnLoad && !go.destroyed) DestroyNow(go);
            building = new List<GameObject>();
            SceneBuilder(index);
            List<GameObject> built = building;
            building = null;
            Wake(built.FindAll(go => go.activeInHierarchy));
            Log("[Scene] loaded scene " + index);
            DestroyDoomed();
        }

        internal static void RequestScene(int index) { sceneToLoad = index; }

        // Awake runs once per component, then OnEnable for each enabled one.
        static void Wake(List<GameObject> list)
        {
            // Every Awake in the list runs before any OnEnable in this stub, whereas Unity calls
            // each script's OnEnable straight after that script's own Awake.
            foreach (GameObject go in list)
                foreach (Component c in go.components.ToArray())
                    if (!c.awoken && go.activeInHierarchy) { c.awoken = true; c.EngineAwake(); }
            foreach (GameObject go in list)
                foreach (Component c in go.components.ToArray())
                    if (c.awoken && c.ActiveAndEnabled) c.EngineEnable();
        }

        internal static void Added(Component c)
        {
            if (building != null || !c.gameObject.activeInHierarchy) return;
            c.awoken = true;
            c.EngineAwake();
            if (c.ActiveAndEnabled) c.EngineEnable();
        }

        internal static void ActiveChanged(GameObject go, bool nowActive)
        {
            if (building != null) return;
            List<GameObject> subtree = new List<GameObject>();
            Subtree(go, subtree);
            if (nowActive) { Wake(subtree); return; }
            foreach (GameObject g in subtree)
                foreach (Component c in g.components.ToArray())
                    if (c.awoken && (!(c is Behaviour) || ((Behaviour)c).enabled)) c.EngineDisable();
            routines.RemoveAll(r => subtree.Contains(r.owner.gameObject));
        }

        // The object and those descendants whose own active flag is set.
        static void Subtree(GameObject go, List<GameObject> list)
        {
            list.Add(go);
            foreach (Transform t in go.transform.Children)
                if (t.gameObject.activeSelf) Subtree(t.gameObject, list);
        }

        internal static void Destroy(Object obj)
        {
            if (ReferenceEquals(obj, null) || obj.destroyed) return;
            GameObject go = obj as GameObject;
            if (go != null) go.pendingDestroy = true;
            doomed.Add(obj);
        }

        static void DestroyDoomed()
        {
            while (doomed.Count > 0)
            {
                Object obj = doomed[0];
                doomed.RemoveAt(0);
                if (obj.destroyed) continue;
                if (obj is GameObject) { DestroyNow((GameObject)obj); continue; }
                Component c = (Component)obj;
                if (c.awoken && c.ActiveAndEnabled) c.EngineDisable();
                c.EngineDestroy();
                c.gameObject.components.Remove(c);
                c.destroyed = true;
                routines.RemoveAll(r => r.owner == c);
            }
        }

        static void DestroyNow(GameObject go)
        {
            if (go.activeInHierarchy) go.SetActive(false);
            foreach (Transform t in go.transform.Children.ToArray()) DestroyNow(t.gameObject);
            foreach (Component c in go.components)
            {
                if (c.awoken) c.EngineDestroy();
                c.destroyed = true;
            }
            go.transform.parent = null;
            go.destroyed = true;
            objects.Remove(go);
            List<GameObject> list;
            if (tagged.TryGetValue(go.tag, out list)) list.Remove(go);
            routines.RemoveAll(r => r.owner.gameObject == go);
        }

        /// <summary>Runs one frame.</summary>
        public static void Frame()
        {
            // Only Start and Update are called here: there is no FixedUpdate, LateUpdate or OnGUI,
            // unlike Unity. Physics also advances in a single step of the frame's delta, rather
            // than in Unity's fixed-length steps.
            inFrame = true;
            Time.Advance(FrameStep);
            Input.BeginFrame();
            Physics.Step(Time.deltaTime);

            List<MonoBehaviour> scripts = new List<MonoBehaviour>();
            foreach (GameObject go in objects.ToArray())
                if (go.activeInHierarchy && !go.pendingDestroy)
                    foreach (Component c in go.components)
                        if (c is MonoBehaviour && ((MonoBehaviour)c).enabled) scripts.Add((MonoBehaviour)c);
            foreach (MonoBehaviour mb in scripts)
                if (!mb.started && mb.isActiveAndEnabled && !mb.destroyed) { mb.started = true; Call(mb, "Start", false, null); }
            foreach (MonoBehaviour mb in scripts)
                if (mb.started && mb.isActiveAndEnabled && !mb.destroyed && !mb.gameObject.pendingDestroy) Call(mb, "Update", false, null);

            StepCoroutines();
            foreach (GameObject go in objects.ToArray())
                if (go.activeInHierarchy)
                    foreach (Component c in go.components.ToArray())
                    {
                        if (c is Animator && ((Animator)c).enabled) ((Animator)c).Advance(Time.deltaTime);
                        else if (c is Animation && ((Animation)c).enabled) ((Animation)c).Advance(Time.deltaTime);
                        else if (c is AudioSource) ((AudioSource)c).Advance(FrameStep);
                    }
            if (Ticked != null) Ticked(FrameStep);

            DestroyDoomed();
            if (sceneToLoad >= 0)
            {
                int index = sceneToLoad;
                sceneToLoad = -1;
                LoadScene(index);
            }
            Input.EndFrame();
            FrameCount++;
            inFrame = false;
        }

        /// <summary>A mouse click on an object: OnMouseDown, then OnMouseUpAsButton, on its enabled scripts.
        /// The object must be active and show an enabled GUITexture or Collider.</summary>
        public static bool Click(GameObject go)
        {
            // In this stub both messages arrive in one call, with no raycast, so an object in
            // front does not block the click. Unity instead sends OnMouseDown on the press, and
            // OnMouseUpAsButton only on a later release over the same collider.
            GUITexture gui = go.GetComponent<GUITexture>();
            Collider col = go.GetComponent<Collider>();
            if (!go.activeInHierarchy || !((gui != null && gui.enabled) || (col != null && col.enabled))) return false;
            foreach (string message in new[] { "OnMouseDown", "OnMouseUpAsButton" })
                foreach (Component c in go.components.ToArray())
                    if (c is MonoBehaviour && ((MonoBehaviour)c).isActiveAndEnabled) Call((MonoBehaviour)c, message, false, null);
            return true;
        }

        internal static MethodInfo Method(Type type, string name)
        {
            string key = type.FullName + ":" + name;
            MethodInfo found;
            if (methods.TryGetValue(key, out found)) return found;
            for (Type t = type; t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length <= 1)
                    {
                        found = m;
                        break;
                    }
            methods[key] = found;
            return found;
        }

        // Calls a message on one script; exceptions are logged and the frame goes on, as in the engine.
        internal static bool Call(MonoBehaviour mb, string name, bool withArg, object arg)
        {
            MethodInfo m = Method(mb.GetType(), name);
            if (m == null) return false;
            object[] args = m.GetParameters().Length == 1 ? new[] { withArg ? arg : null } : null;
            try
            {
                object result = m.Invoke(mb, args);
                if (result is IEnumerator) StartCoroutine(mb, (IEnumerator)result);
            }
            catch (TargetInvocationException e)
            {
                Log("Exception in " + mb.GetType().Name + "." + name + ": " + e.InnerException);
            }
            return true;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            // Started between frames, it goes on in the next frame; started in a frame, in the one after.
            Coroutine co = new Coroutine { routine = routine, owner = owner, startFrame = inFrame ? FrameCount : FrameCount - 1 };
            routines.Add(co);
            Resume(co);
            return co;
        }

        static void Resume(Coroutine co)
        {
            try
            {
                if (!co.routine.MoveNext()) { co.done = true; return; }
            }
            catch (Exception e)
            {
                co.done = true;
                Log("Exception in coroutine of " + co.owner.GetType().Name + ": " + e);
                return;
            }
            co.waitFor = co.routine.Current;
            WaitForSeconds wait = co.waitFor as WaitForSeconds;
            if (wait != null) co.resumeAt = Time.time + wait.seconds;
        }

        static void StepCoroutines()
        {
            foreach (Coroutine co in routines.ToArray())
            {
                if (co.done || co.startFrame == FrameCount || !routines.Contains(co)) continue;
                if (co.waitFor is WaitForSeconds && Time.time < co.resumeAt) continue;
                if (co.waitFor is Coroutine && !((Coroutine)co.waitFor).done) continue;
                if (co.waitFor is WWW) ((WWW)co.waitFor).Wait();
                Resume(co);
            }
            routines.RemoveAll(co => co.done);
        }
    }
}
