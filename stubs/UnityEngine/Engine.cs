// Stand-in for the Unity engine (UnityEngine): behaviours, messages, coroutines, time and the frame loop, in plain form.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        internal void DoAwake()
        {
            if (awoken)
                return;
            awoken = true;
            Simulation.Call(this, "Awake", null);
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var co = new Coroutine(this, routine);
            co.Step();
            if (!co.done)
                Simulation.coroutines.Add(co);
            return co;
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null)
                routine.done = true;
        }
    }

    public class YieldInstruction { }

    public class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class AsyncOperation : YieldInstruction
    {
        internal Action complete;
        internal int startFrame = Time.frameCount;
        public bool isDone { get; internal set; }
        public float progress { get; internal set; }

        internal AsyncOperation(Action complete)
        {
            this.complete = complete;
            Simulation.operations.Add(this);
        }
    }

    /// <summary>
    /// A running coroutine: a stack of enumerators (nested ones on top) and what it waits for.
    /// </summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done;
        object wait;
        double resumeAt;
        int frame;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            stack.Push(routine);
        }

        internal bool Ready
        {
            get
            {
                if (wait is WaitForSeconds)
                    return Simulation.now >= resumeAt;
                if (wait is AsyncOperation)
                    return ((AsyncOperation)wait).isDone;
                if (wait is Coroutine)
                    return ((Coroutine)wait).done;
                return Time.frameCount > frame;
            }
        }

        internal void Step()
        {
            while (!done)
            {
                IEnumerator top = stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogError(e);
                    done = true;
                    return;
                }
                if (!more)
                {
                    stack.Pop();
                    done = stack.Count == 0;
                    continue;
                }
                wait = top.Current;
                if (wait is IEnumerator)
                {
                    stack.Push((IEnumerator)wait);
                    continue;
                }
                if (wait is WaitForSeconds)
                    resumeAt = Simulation.now + ((WaitForSeconds)wait).seconds;
                frame = Time.frameCount;
                return;
            }
        }
    }

    public static class Time
    {
        public static float time { get { return (float)Simulation.now; } }
        /// <summary>
        /// Every frame reports the fixed step of 1/30 s here, unlike Unity, where deltaTime follows
        /// the real length of each frame.
        /// </summary>
        public static float deltaTime { get { return Simulation.Step; } }
        public static int frameCount { get; internal set; }
    }

    public static class Application
    {
        static string dataPath = Path.Combine(AppContext.BaseDirectory, "persistentData");

        /// <summary>
        /// Settable here, so that tests and the start can choose the folder.
        /// </summary>
        public static string persistentDataPath { get { return dataPath; } set { dataPath = value; } }

        /// <summary>
        /// Sends OnApplicationQuit to every behaviour and ends the running Simulation.Run.
        /// </summary>
        public static void Quit()
        {
            Simulation.quit = true;
            foreach (MonoBehaviour b in Simulation.behaviours.ToList())
                Simulation.Call(b, "OnApplicationQuit", null);
        }
    }

    public static class LayerMask
    {
        static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };

        /// <summary>
        /// Only Unity's built-in layer names are known here. A layer the project defines gives -1,
        /// where Unity would give its index.
        /// </summary>
        public static int NameToLayer(string layerName) { return Array.IndexOf(names, layerName); }
    }

    /// <summary>
    /// Not part of Unity: runs the player loop of this stand-in with a fixed time step, for the
    /// start program and the tests.
    /// </summary>
    public static class Simulation
    {
        public const float Step = 1f / 30f;
        internal static double now;
        internal static bool quit;
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<AsyncOperation> operations = new List<AsyncOperation>();
        internal static readonly List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>
        /// Runs frames for the given seconds of game time, or until Application.Quit is called.
        /// Returns whether the game quit.
        /// </summary>
        public static bool Run(float seconds)
        {
            quit = false;
            double end = now + seconds;
            while (now < end - 1e-6 && !quit)
                Frame();
            return quit;
        }

        /// <summary>
        /// One frame: scene operations, Start, Update, coroutines, then the objects destroyed
        /// during the frame go.
        /// </summary>
        public static void Frame()
        {
            now += Step;
            Time.frameCount++;
            foreach (AsyncOperation op in operations.ToList())
            {
                // An operation finishes whole on the first frame after the one it started in, with
                // progress jumping straight to 1. Unity instead reports progress as the load goes
                // on.
                if (op.startFrame >= Time.frameCount)
                    continue;
                operations.Remove(op);
                op.progress = 1f;
                op.isDone = true;
                op.complete();
            }
            foreach (MonoBehaviour b in behaviours.ToList())
            {
                if (b.awoken && !b.started && b.enabled && b.gameObject.activeInHierarchy)
                {
                    b.started = true;
                    Call(b, "Start", null);
                }
            }
            foreach (MonoBehaviour b in behaviours.ToList())
                if (b.started && b.enabled && b.gameObject.activeInHierarchy)
                    Call(b, "Update", null);
            foreach (Coroutine co in coroutines.ToList())
            {
                if (co.owner.IsDestroyed || !co.owner.gameObject.activeInHierarchy)
                    co.done = true;
                if (!co.done && co.Ready)
                    co.Step();
            }
            coroutines.RemoveAll(c => c.done);
            foreach (var d in destroys.Where(d => d.Value <= now + 1e-6).ToList())
            {
                destroys.Remove(d);
                Remove(d.Key);
            }
        }

        static void Remove(Object obj)
        {
            var c = obj as Component;
            if (c != null)
            {
                if (c.IsDestroyed || c is Transform)
                    return;
                Gone(c);
                c.gameObject.components.Remove(c);
                return;
            }
            var go = obj as GameObject;
            if (go == null || go.destroyed)
                return;
            List<Transform> tree = go.transform.Walk().ToList();
            foreach (Transform t in tree)
                foreach (Component part in t.gameObject.components.ToList())
                    Gone(part);
            foreach (Transform t in tree)
            {
                t.gameObject.destroyed = true;
                GameObject.all.Remove(t.gameObject);
            }
            if (go.transform.parent != null)
                go.transform.parent.children.Remove(go.transform);
        }

        static void Gone(Component c)
        {
            var b = c as MonoBehaviour;
            if (b != null && behaviours.Remove(b) && b.awoken)
                Call(b, "OnDestroy", null);
            c.removed = true;
        }

        /// <summary>
        /// Calls a message method by name (public or not, declared anywhere down from the object's
        /// class), with the value when it takes one argument. An IEnumerator result runs as a
        /// coroutine; an exception is logged. Returns whether the method was found.
        /// </summary>
        internal static bool Call(MonoBehaviour target, string name, object value)
        {
            var key = (target.GetType(), name);
            MethodInfo m;
            if (!methods.TryGetValue(key, out m))
            {
                for (Type t = target.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
                methods[key] = m;
            }
            if (m == null)
                return false;
            try
            {
                object result = m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { value });
                if (result is IEnumerator)
                    target.StartCoroutine((IEnumerator)result);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
            return true;
        }
    }
}
