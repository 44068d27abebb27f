// Stand-in for the Unity engine's player loop (Unity itself is not rebuilt here). It keeps the loaded
// scene's objects, sends the MonoBehaviour messages as Unity does, runs coroutines on a game clock and
// hands on the host's input. What a device would show or play is reported as a line in Engine.output.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float frameTime = 0.02f;
        public static readonly List<string> output = new List<string>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        static double clock;
        static int frame;

        public static IEnumerable<GameObject> Objects => objects;

        public static void Report(string line) => output.Add(line);

        // Takes an object out of the scene, as a prefab asset that scripts only reach through their fields.
        public static GameObject Prefab(GameObject go)
        {
            objects.Remove(go);
            return go;
        }

        public static void Clear()
        {
            foreach (GameObject go in objects)
                go.destroyed = true;
            objects.Clear();
            coroutines.Clear();
        }

        // Runs the frames of the given stretch of game time.
        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / frameTime); i++)
                Frame();
        }

        public static void Frame()
        {
            SceneManagement.SceneManager.LoadPending();
            MonoBehaviour[] all = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();
            foreach (MonoBehaviour b in all)
            {
                bool on = b.isActiveAndEnabled;
                // Awake and OnEnable wait here for the next Frame after the object is made or
                // shown; Unity calls them at once, when the component is added or its object is
                // activated.
                if (on && !b.awoken)
                {
                    b.awoken = true;
                    Send(b, "Awake");
                }
                if (on != b.wasEnabled)
                {
                    b.wasEnabled = on;
                    Send(b, on ? "OnEnable" : "OnDisable");
                }
            }
            MonoBehaviour[] live = all.Where(b => b.isActiveAndEnabled).ToArray();
            foreach (MonoBehaviour b in live.Where(b => !b.started))
            {
                b.started = true;
                Send(b, "Start");
            }
            foreach (MonoBehaviour b in live.Where(b => b.isActiveAndEnabled))
                Send(b, "Update");
            Resume(c => !c.endOfFrame && frame >= c.frame && clock >= c.resumeAt - 1e-6);
            Resume(c => c.endOfFrame);
            Input.Clear();
            frame++;
            clock += frameTime * Time.timeScale;
        }

        static void Send(MonoBehaviour b, string message)
        {
            if (!messages.TryGetValue((b.GetType(), message), out MethodInfo m))
                messages[(b.GetType(), message)] = m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            try
            {
                m?.Invoke(b, null);
            }
            catch (TargetInvocationException e)
            {
                Error(e.InnerException, b.GetType().Name + "." + message);
            }
        }

        static void Error(Exception e, string where)
        {
            Report("exception: " + e.GetType().Name + ": " + e.Message + " (" + where + ")");
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
        {
            Coroutine c = new Coroutine { owner = owner, routine = routine, name = name };
            coroutines.Add(c);
            Step(c);
            return c;
        }

        // As in Unity: StopCoroutine("name") stops the first coroutine of that name on the script, not every one.
        internal static void StopCoroutine(MonoBehaviour owner, string name)
        {
            coroutines.Remove(coroutines.Find(c => c.owner == owner && c.name == name));
        }

        internal static void StopCoroutines(Predicate<Coroutine> which)
        {
            coroutines.RemoveAll(which);
        }

        static void Step(Coroutine c)
        {
            bool more = false;
            try
            {
                more = c.routine.MoveNext();
            }
            catch (Exception e)
            {
                Error(e, c.owner.GetType().Name + " coroutine");
            }
            if (!more)
            {
                coroutines.Remove(c);
                return;
            }
            object wait = c.routine.Current;
            c.endOfFrame = wait is WaitForEndOfFrame;
            c.frame = frame + 1;
            // Any yield other than WaitForSeconds or WaitForEndOfFrame, a yielded Coroutine
            // included, waits one frame here, whereas Unity waits for a yielded coroutine to
            // finish.
            c.resumeAt = wait is WaitForSeconds w ? clock + w.seconds : 0;
        }

        static void Resume(Func<Coroutine, bool> due)
        {
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (coroutines.Contains(c) && due(c))
                    Step(c);
            }
        }
    }

    public class YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string name;
        internal double resumeAt;
        internal int frame;
        internal bool endOfFrame;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public static class Time
    {
        public static float timeScale = 1f;
    }

    public enum KeyCode
    {
        None,
        Escape
    }

    // The host gives a key or a click; it holds for the next frame only.
    public static class Input
    {
        static KeyCode key;
        static bool click;

        public static Vector3 mousePosition { get; private set; }

        public static bool GetKeyDown(KeyCode k) => k != KeyCode.None && k == key;

        public static bool GetMouseButtonDown(int button) => click && button == 0;

        public static void Press(KeyCode k) => key = k;

        public static void Click(Vector3 screenPoint)
        {
            mousePosition = screenPoint;
            click = true;
        }

        internal static void Clear()
        {
            key = KeyCode.None;
            click = false;
        }
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed 1080 by 1920 screen that anyone can set; in Unity these are read-only and give
        /// the real display's size.
        /// </summary>
        public static int width = 1080, height = 1920;
    }

    public static class Application
    {
        public static string identifier = "";
        public static bool quitRequested;

        public static void Quit()
        {
            // Nothing closes here: the flag is set and a line reported, where Unity's Quit ends
            // the player.
            quitRequested = true;
            Engine.Report("quit");
        }

        /// <summary>
        /// The URL is only reported, where Unity opens it.
        /// </summary>
        public static void OpenURL(string url) => Engine.Report("url: " + url);
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Report("log: " + message);

        public static void LogWarning(object message) => Engine.Report("warning: " + message);

        public static void LogError(object message) => Engine.Report("error: " + message);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        // [min, max); as in Unity, min > max gives (max, min] rather than an exception.
        public static int Range(int min, int max)
        {
            if (min < max)
                return random.Next(min, max);
            return min == max ? min : max + 1 + random.Next(min - max);
        }
    }
}
