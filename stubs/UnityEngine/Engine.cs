// Stand-in for the Unity player loop, SceneManager, Time and Input. Each frame calls the scripts'
// messages by name, as Unity does (Start before the first Update, then Update, coroutines, Invoke,
// tweens, OnPostRender), then destroys what was destroyed and loads the scene asked for. Scenes are
// built by the host, which registers a builder per scene name and passes on the player's input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Call
        {
            internal MonoBehaviour owner;
            internal string method;
            internal float at;
        }

        private static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        private static readonly List<MonoBehaviour> pending = new List<MonoBehaviour>();
        private static readonly List<Coroutine> routines = new List<Coroutine>();
        private static bool building;
        internal static List<Object> destroyQueue = new List<Object>();
        internal static List<Call> invokes = new List<Call>();
        internal static string sceneToLoad;

        /// <summary>The active objects of the loaded scenes, each before its children.</summary>
        public static IEnumerable<GameObject> Objects =>
            GameObject.all.Where(g => g.parent == null).ToList().SelectMany(g => g.Tree()).Where(g => g.activeInHierarchy);

        public static void AddScene(string name, Action build) => scenes[name] = build;

        /// <summary>Drops every object, timer and tween, and reads PlayerPrefs again: a new run of the player.</summary>
        public static void Reset()
        {
            Kill(GameObject.all.Where(g => g.parent == null).ToList());
            routines.Clear();
            invokes.Clear();
            destroyQueue.Clear();
            sceneToLoad = null;
            Time.time = 0;
            Time.frameCount = 0;
            DG.Tweening.DOTween.Clear();
            PlayerPrefs.Reload();
        }

        /// <summary>One frame; true when a scene was loaded at its end.</summary>
        public static bool Frame()
        {
            Time.time += Time.deltaTime;
            Time.frameCount++;
            foreach (MonoBehaviour b in Live())
                if (!b.started && Alive(b))
                {
                    b.started = true;
                    Send(b, "Start");
                }
            foreach (MonoBehaviour b in Live())
                if (b.started && Alive(b)) Send(b, "Update");
            foreach (Coroutine r in routines.ToList())
                if (routines.Contains(r) && Alive(r.owner) && r.frame < Time.frameCount && Time.time >= r.resumeAt) Step(r);
            foreach (Call c in invokes.Where(c => c.at <= Time.time).ToList())
            {
                invokes.Remove(c);
                if (Alive(c.owner)) Send(c.owner, c.method);
            }
            DG.Tweening.DOTween.Update(Time.deltaTime);
            // Sent to every live script each frame, unlike Unity, which sends OnPostRender only to
            // scripts on a camera.
            foreach (MonoBehaviour b in Live())
                if (Alive(b)) Send(b, "OnPostRender");
            Input.EndFrame();
            foreach (Object o in destroyQueue.ToList()) DestroyNow(o);
            destroyQueue.Clear();
            if (sceneToLoad == null) return false;
            Load();
            return true;
        }

        private static List<MonoBehaviour> Live() =>
            Objects.SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.awoken).ToList();

        private static bool Alive(MonoBehaviour b) => b && b.gameObject && b.gameObject.activeInHierarchy;

        private static void Load()
        {
            string name = sceneToLoad;
            sceneToLoad = null;
            if (!scenes.ContainsKey(name))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded: it is not in the build.");
                return;
            }
            Kill(GameObject.all.Where(g => g.parent == null && !g.persistent).ToList());
            building = true;
            try { scenes[name](); }
            finally { building = false; }
            foreach (MonoBehaviour b in pending.ToList())
                if (b && b.gameObject.activeInHierarchy) Wake(b);
            pending.Clear();
        }

        internal static void Added(Component c)
        {
            if (!(c is MonoBehaviour b)) return;
            if (building) pending.Add(b);
            else if (b.gameObject.activeInHierarchy) Wake(b);
        }

        private static void Wake(MonoBehaviour b)
        {
            if (!b.awoken)
            {
                b.awoken = true;
                Send(b, "Awake");
            }
            if (b && b.gameObject.activeInHierarchy) Send(b, "OnEnable");
        }

        internal static void ActiveChanged(GameObject go, bool nowActive)
        {
            if (building) return;
            foreach (GameObject g in go.Tree().ToList())
            {
                if (nowActive ? !g.activeInHierarchy : g != go && !g.activeSelf) continue;
                foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList())
                {
                    if (nowActive) Wake(b);
                    else
                    {
                        Send(b, "OnDisable");
                        routines.RemoveAll(r => r.owner == b);
                    }
                }
            }
        }

        internal static void DestroyNow(Object o)
        {
            if (!o) return;
            if (o is GameObject g) Kill(new List<GameObject> { g });
            else if (o is Component c)
            {
                if (c is MonoBehaviour b && b.awoken) Send(b, "OnDestroy");
                Forget(c);
                c.gameObject.components.Remove(c);
            }
        }

        // Every OnDestroy runs before any object of the group is gone, so each can still read the others.
        private static void Kill(List<GameObject> roots)
        {
            List<GameObject> tree = roots.SelectMany(r => r.Tree()).ToList();
            foreach (GameObject g in tree)
                foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList())
                    if (b.awoken) Send(b, "OnDestroy");
            foreach (GameObject g in tree)
            {
                g.destroyed = true;
                g.components.ForEach(Forget);
                GameObject.all.Remove(g);
            }
            foreach (GameObject r in roots) r.parent?.children.Remove(r);
        }

        private static void Forget(Component c)
        {
            c.destroyed = true;
            routines.RemoveAll(r => r.owner == c);
            invokes.RemoveAll(i => i.owner == c);
        }

        /// <summary>Calls a message such as Update by name, private or public; an exception is logged, as in Unity.</summary>
        internal static void Send(MonoBehaviour b, string message)
        {
            Type type = b.GetType();
            if (!methods.TryGetValue((type, message), out MethodInfo m))
            {
                for (Type t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    m = t.GetMethod(message, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
                methods[(type, message)] = m;
            }
            if (m == null) return;
            try
            {
                if (m.Invoke(b, null) is IEnumerator routine) StartCoroutine(b, routine);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine r = new Coroutine { owner = owner, routine = routine };
            routines.Add(r);
            Step(r);
            return r;
        }

        private static void Step(Coroutine r)
        {
            r.frame = Time.frameCount;
            bool more;
            try { more = r.routine.MoveNext(); }
            catch (Exception e)
            {
                Debug.LogException(e);
                more = false;
            }
            // Any yielded value other than WaitForSeconds resumes on the next frame; in Unity, a
            // yielded nested coroutine or WaitForEndOfFrame is waited for differently.
            if (!more) routines.Remove(r);
            else r.resumeAt = r.routine.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public static class Time
    {
        /// <summary>
        /// Fixed at 1/60 s and writable here; in Unity, deltaTime is read-only and measured each
        /// frame.
        /// </summary>
        public static float deltaTime = 1f / 60f;
        public static float time { get; internal set; }
        public static int frameCount { get; internal set; }
    }

    public enum KeyCode
    {
        Escape = 27,
    }

    public static class Input
    {
        private static bool down, held, up;
        private static KeyCode? key;

        public static Vector3 mousePosition { get; private set; }

        /// <summary>
        /// Only button 0 is tracked, and other buttons always read false, unlike Unity.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && down;

        public static bool GetMouseButton(int button) => button == 0 && held;

        public static bool GetMouseButtonUp(int button) => button == 0 && up;

        /// <summary>
        /// One key per frame: a second Key call before the frame replaces the first, whereas Unity
        /// reports every key pressed.
        /// </summary>
        public static bool GetKeyDown(KeyCode k) => key == k;

        /// <summary>The host's part: where the pointer is in the coming frame, and whether it is pressed.</summary>
        public static void Mouse(Vector3 position, bool pressed)
        {
            mousePosition = position;
            down = pressed && !held;
            up = !pressed && held;
            held = pressed;
        }

        /// <summary>The host's part: a key pressed in the coming frame.</summary>
        public static void Key(KeyCode k) => key = k;

        internal static void EndFrame()
        {
            down = up = false;
            key = null;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>As in Unity, the scene is loaded at the end of the frame.</summary>
        public static void LoadScene(string sceneName) => Engine.sceneToLoad = sceneName;
    }
}
