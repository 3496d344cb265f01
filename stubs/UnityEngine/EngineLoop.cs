// Stand-in for Unity's player loop (host-facing EngineLoop), UnityEngine.Time and the main-thread SynchronizationContext.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
    public static class Time
    {
        internal static double s_Time;

        public static float deltaTime { get; internal set; }

        public static float time { get { return (float)s_Time; } }
    }

    // Drives the scene like Unity's player loop; used by the host program and tests.
    public static class EngineLoop
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        static readonly List<Behaviour> s_Enabled = new List<Behaviour>();
        static readonly List<Behaviour> s_PendingStarts = new List<Behaviour>();
        static readonly List<Object> s_DestroyQueue = new List<Object>();
        static readonly List<Timer> s_Timers = new List<Timer>();
        static readonly Dictionary<(Type, string), MethodInfo> s_Messages = new Dictionary<(Type, string), MethodInfo>();
        static long s_TimerSeq;
        static MainThreadContext s_Context = new MainThreadContext();

        // Exceptions thrown by engine messages and callbacks (logged and skipped, as Unity does).
        public static readonly List<Exception> exceptions = new List<Exception>();

        internal static Action<float> onFrame;
        internal static Action onReset;

        class Timer
        {
            public double due;
            public long seq;
            public Object owner;
            public Action action;
        }

        public static void Frame(float deltaTime = 1f / 60f)
        {
            SynchronizationContext.SetSynchronizationContext(s_Context);
            Time.deltaTime = deltaTime;
            Time.s_Time += deltaTime;
            RunStarts();
            foreach (Behaviour b in s_Enabled.ToArray())
            {
                if (b.m_EnableCalled && b.m_Started && !b.m_Destroyed)
                {
                    // Only Update is sent here. Unity also sends LateUpdate each frame and
                    // FixedUpdate on its fixed time step, and this loop calls neither.
                    Send(b, "Update");
                }
            }
            RunTimers();
            if (onFrame != null)
            {
                foreach (Action<float> a in onFrame.GetInvocationList())
                {
                    try
                    {
                        a(deltaTime);
                    }
                    catch (Exception e)
                    {
                        Report(e);
                    }
                }
            }
            s_Context.Drain();
            while (s_DestroyQueue.Count > 0)
            {
                Object[] batch = s_DestroyQueue.ToArray();
                s_DestroyQueue.Clear();
                foreach (Object o in batch)
                {
                    DestroyNow(o);
                }
            }
            Input.EndFrame();
        }

        public static void Frames(int count, float deltaTime = 1f / 60f)
        {
            for (int i = 0; i < count; i++)
            {
                Frame(deltaTime);
            }
        }

        // Runs frames until that much game time has passed.
        public static void RunFor(float seconds, float deltaTime = 1f / 60f)
        {
            double end = Time.s_Time + seconds - 1E-6;
            while (Time.s_Time < end)
            {
                Frame(deltaTime);
            }
        }

        public static void Reset()
        {
            foreach (GameObject go in roots.ToArray())
            {
                MarkDestroyed(go);
            }
            roots.Clear();
            s_Enabled.Clear();
            s_PendingStarts.Clear();
            s_DestroyQueue.Clear();
            s_Timers.Clear();
            Resources.Clear();
            PlayerPrefs.DeleteAll();
            Input.Clear();
            Time.s_Time = 0;
            Time.deltaTime = 0f;
            Screen.SetResolution(1080, 1920, true);
            Application.Clear();
            AndroidJavaClass.calls.Clear();
            Handheld.vibrateCount = 0;
            AudioSource.played.Clear();
            exceptions.Clear();
            s_Context = new MainThreadContext();
            SynchronizationContext.SetSynchronizationContext(s_Context);
            onReset?.Invoke();
        }

        internal static void MarkDestroyed(GameObject go)
        {
            go.m_Destroyed = true;
            foreach (Component c in go.m_Components)
            {
                c.m_Destroyed = true;
            }
            foreach (Transform child in go.transform.m_Children)
            {
                MarkDestroyed(child.gameObject);
            }
        }

        internal static void Report(Exception e)
        {
            exceptions.Add(e);
            Debug.LogException(e);
        }

        static void RunStarts()
        {
            while (s_PendingStarts.Count > 0)
            {
                Behaviour[] batch = s_PendingStarts.ToArray();
                s_PendingStarts.Clear();
                foreach (Behaviour b in batch)
                {
                    if (!b.m_Started && b.m_EnableCalled && !b.m_Destroyed)
                    {
                        b.m_Started = true;
                        Send(b, "Start");
                    }
                }
            }
        }

        internal static void AddTimer(float delay, Object owner, Action action)
        {
            s_Timers.Add(new Timer { due = Time.s_Time + delay, seq = s_TimerSeq++, owner = owner, action = action });
        }

        // Due timers in time order; ones added meanwhile wait for the next frame.
        static void RunTimers()
        {
            long limit = s_TimerSeq;
            while (true)
            {
                Timer next = null;
                foreach (Timer t in s_Timers)
                {
                    if (t.seq < limit && t.due <= Time.s_Time + 1E-6 && (next == null || t.due < next.due))
                    {
                        next = t;
                    }
                }
                if (next == null)
                {
                    return;
                }
                s_Timers.Remove(next);
                if ((object)next.owner != null && next.owner.m_Destroyed)
                {
                    continue;
                }
                try
                {
                    next.action();
                }
                catch (Exception e)
                {
                    Report(e);
                }
            }
        }

        internal static void QueueDestroy(Object obj)
        {
            if (!s_DestroyQueue.Contains(obj))
            {
                s_DestroyQueue.Add(obj);
            }
        }

        static void DestroyNow(Object o)
        {
            if (o.m_Destroyed)
            {
                return;
            }
            if (o is Transform)
            {
                Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
                return;
            }
            List<Component> comps = new List<Component>();
            GameObject go = o as GameObject;
            if ((object)go != null)
            {
                CollectComponents(go, comps);
            }
            else if (o is Component)
            {
                comps.Add((Component)o);
            }
            foreach (Component c in comps)
            {
                Behaviour b = c as Behaviour;
                if ((object)b != null && b.m_EnableCalled)
                {
                    b.m_EnableCalled = false;
                    s_Enabled.Remove(b);
                    Send(b, "OnDisable");
                }
            }
            foreach (Component c in comps)
            {
                Behaviour b = c as Behaviour;
                if ((object)b != null && b.m_Awoken)
                {
                    Send(b, "OnDestroy");
                }
            }
            if ((object)go != null)
            {
                go.transform.Detach();
                MarkDestroyed(go);
            }
            else
            {
                o.m_Destroyed = true;
                if (o is Component)
                {
                    ((Component)o).m_GameObject.m_Components.Remove((Component)o);
                }
            }
        }

        static void CollectComponents(GameObject go, List<Component> comps)
        {
            comps.AddRange(go.m_Components);
            foreach (Transform child in go.transform.m_Children)
            {
                CollectComponents(child.gameObject, comps);
            }
        }

        // Brings every behaviour of the hierarchy in line with its activity: Awake, OnEnable, OnDisable.
        internal static void SyncActivity(GameObject root)
        {
            List<Component> comps = new List<Component>();
            CollectComponents(root, comps);
            foreach (Component c in comps)
            {
                if (c is Behaviour)
                {
                    SyncBehaviour((Behaviour)c);
                }
            }
        }

        internal static void SyncBehaviour(Behaviour b)
        {
            if (b.m_Destroyed)
            {
                return;
            }
            GameObject go = b.m_GameObject;
            if (!b.m_Awoken && go.activeInHierarchy)
            {
                b.m_Awoken = true;
                Send(b, "Awake");
            }
            bool on = b.m_Awoken && b.m_Enabled && !b.m_Destroyed && go.activeInHierarchy;
            if (on && !b.m_EnableCalled)
            {
                b.m_EnableCalled = true;
                s_Enabled.Add(b);
                if (!b.m_Started)
                {
                    s_PendingStarts.Add(b);
                }
                Send(b, "OnEnable");
            }
            else if (!on && b.m_EnableCalled)
            {
                b.m_EnableCalled = false;
                s_Enabled.Remove(b);
                Send(b, "OnDisable");
            }
        }

        // Forgets engine state without messages (the object left the scene for a prefab template).
        internal static void Unhook(GameObject go)
        {
            List<Component> comps = new List<Component>();
            CollectComponents(go, comps);
            foreach (Component c in comps)
            {
                if (c is Behaviour && s_Enabled.Remove((Behaviour)c))
                {
                    ((Behaviour)c).m_EnableCalled = false;
                }
            }
        }

        static void Send(Behaviour b, string message)
        {
            MethodInfo m = FindMessage(b.GetType(), message);
            if (m != null)
            {
                CallMessage(b, m, null);
            }
        }

        // The method of that name on the most derived class first, any visibility, at most one parameter.
        internal static MethodInfo FindMessage(Type type, string name)
        {
            MethodInfo found;
            if (s_Messages.TryGetValue((type, name), out found))
            {
                return found;
            }
            for (Type t = type; t != null && found == null; t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    int n = m.GetParameters().Length;
                    if (m.Name == name && n <= 1 && !m.IsGenericMethodDefinition && (found == null || n == 0))
                    {
                        found = m;
                    }
                }
            }
            s_Messages[(type, name)] = found;
            return found;
        }

        internal static void CallMessage(Object target, MethodInfo m, object arg)
        {
            try
            {
                // The return value is dropped. A message such as Start declared to return
                // IEnumerator, which Unity would run as a coroutine, only has its iterator created
                // here, so its body never runs.
                m.Invoke(target, m.GetParameters().Length == 0 ? null : new object[] { arg });
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException ?? e);
            }
            catch (ArgumentException e)
            {
                Report(e);
            }
        }

        // Like Unity's UnitySynchronizationContext: posted callbacks run on the main thread during Frame.
        sealed class MainThreadContext : SynchronizationContext
        {
            readonly ConcurrentQueue<(SendOrPostCallback, object)> m_Queue = new ConcurrentQueue<(SendOrPostCallback, object)>();

            /// <summary>
            /// Only Post is queued. Send is not overridden, so it keeps the base
            /// SynchronizationContext behaviour and runs the callback at once on whatever thread
            /// calls it. Unity's context, when Send is called from another thread, queues the
            /// callback and waits for the main thread to run it.
            /// </summary>
            public override void Post(SendOrPostCallback d, object state)
            {
                m_Queue.Enqueue((d, state));
            }

            public override SynchronizationContext CreateCopy()
            {
                return this;
            }

            public void Drain()
            {
                int count = m_Queue.Count;
                (SendOrPostCallback, object) item;
                while (count-- > 0 && m_Queue.TryDequeue(out item))
                {
                    try
                    {
                        item.Item1(item.Item2);
                    }
                    catch (Exception e)
                    {
                        Report(e);
                    }
                }
            }
        }
    }
}
