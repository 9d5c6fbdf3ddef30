// Stand-in for the Unity engine: the frame loop, scenes, time, input and coroutines that the host drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>The engine's loop for the host: scenes registered by name, one frame at a time.</summary>
    public static class Engine
    {
        internal static List<GameObject> roots = new List<GameObject>();
        internal static readonly HashSet<GameObject> destroyed = new HashSet<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<(MonoBehaviour owner, string method, double time)> invokes = new List<(MonoBehaviour, string, double)>();
        internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        internal static string activeScene = "", pendingScene;
        internal static double now;
        internal static long frame;
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        public static void Register(string scene, Action build) { scenes[scene] = build; }

        /// <summary>The active objects of the scene, parents before children.</summary>
        public static IEnumerable<GameObject> Objects()
        {
            IEnumerable<GameObject> Walk(GameObject g) =>
                g.activeSelf ? g.transform.children.ToList().SelectMany(c => Walk(c.gameObject)).Prepend(g) : Enumerable.Empty<GameObject>();
            return roots.ToList().SelectMany(Walk);
        }

        static List<MonoBehaviour> Behaviours() { return Objects().SelectMany(g => g.components).OfType<MonoBehaviour>().ToList(); }

        /// <summary>An exception in a script is logged, and the game goes on.</summary>
        static void Call(MonoBehaviour target, string method, params object[] args)
        {
            try { target.GetType().GetMethod(method, Any)?.Invoke(target, args); }
            catch (TargetInvocationException e) { Debug.LogError(e.InnerException); }
        }

        /// <summary>Start, Update, coroutines, Invoke timers, then destroys and a scene load.</summary>
        public static void Step(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            now += deltaTime;
            StartNew();
            frame++;
            foreach (MonoBehaviour b in Behaviours()) if (b.gameObject.activeInHierarchy) Call(b, "Update");
            HashSet<MonoBehaviour> live = Behaviours().ToHashSet();
            foreach (Coroutine c in coroutines.ToList())
                if (!c.done && live.Contains(c.owner) && c.frame < frame && now + 1e-6 >= c.wake) Resume(c);
            coroutines.RemoveAll(c => c.done);
            foreach (var invoke in invokes.Where(i => i.time <= now + 1e-6).ToList())
            {
                invokes.Remove(invoke);
                if (live.Contains(invoke.owner)) Call(invoke.owner, invoke.method);
            }
            foreach (GameObject g in destroyed)
                if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform); else roots.Remove(g);
            destroyed.Clear();
            Input.down.Clear();
            if (pendingScene != null)
            {
                activeScene = pendingScene;
                pendingScene = null;
                roots = new List<GameObject>();
                coroutines.Clear();
                invokes.Clear();
                started.Clear();
                scenes[activeScene]();
            }
            StartNew();
        }

        static void StartNew()
        {
            foreach (MonoBehaviour b in Behaviours()) if (started.Add(b)) Call(b, "Start");
        }

        internal static void Resume(Coroutine c)
        {
            c.frame = frame;
            if (!c.routine.MoveNext()) c.done = true;
            else c.wake = now + (c.routine.Current is WaitForSeconds w ? w.seconds : 0);
        }

        /// <summary>Delivers OnCollisionEnter2D to both objects' scripts, unless either collider is a trigger.</summary>
        public static void Collide(GameObject a, GameObject b)
        {
            // The host calls this directly, so positions, rigidbodies and movement play no part,
            // unlike Unity, where contacts come from the physics step.
            if (a.GetComponent<Collider2D>()?.isTrigger == true || b.GetComponent<Collider2D>()?.isTrigger == true) return;
            foreach (MonoBehaviour m in a.components.OfType<MonoBehaviour>()) Call(m, "OnCollisionEnter2D", new Collision2D { gameObject = b });
            foreach (MonoBehaviour m in b.components.OfType<MonoBehaviour>()) Call(m, "OnCollisionEnter2D", new Collision2D { gameObject = a });
        }

        /// <summary>The key counts as pressed during the next frame only.</summary>
        public static void Press(KeyCode key) { Input.down.Add(key); }
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public enum KeyCode { Space }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        public static Vector3 mousePosition;
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        /// <summary>
        /// In this stub, any button name but Jump gives false, unlike Unity, which throws for a
        /// button not set up in the input manager.
        /// </summary>
        public static bool GetButtonDown(string buttonName) { return buttonName == "Jump" && down.Contains(KeyCode.Space); }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal double wake;
        internal long frame;
        internal bool done;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        /// <summary>At the end of the frame the scene's objects go and the named scene is built.</summary>
        public static void LoadScene(string sceneName)
        {
            if (Engine.scenes.ContainsKey(sceneName)) Engine.pendingScene = sceneName;
            else Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings");
        }

        public static Scene GetActiveScene() { return new Scene { name = Engine.activeScene }; }
    }
}
