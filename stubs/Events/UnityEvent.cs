// Stand-in for Unity's UnityEngine.Events.UnityEventBase, UnityEvent and UnityEvent<T0>: the calls wired on a
// prefab (persistent, copied by Instantiate) and listeners added at runtime.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public abstract class UnityEventBase
    {
        private readonly List<Delegate> m_PersistentCalls = new List<Delegate>();
        private readonly List<Delegate> m_Calls = new List<Delegate>();

        internal void AddPersistentCall(Delegate call)
        {
            if (call != null)
                m_PersistentCalls.Add(call);
        }

        // The persistent calls, a target inside the copied hierarchy re-pointed at its copy.
        internal void CopyPersistentCalls(UnityEventBase dst, Dictionary<Object, Object> map)
        {
            foreach (Delegate call in m_PersistentCalls)
            {
                Object target = call.Target as Object;
                Object mapped;
                if ((object)target != null && map.TryGetValue(target, out mapped))
                    dst.m_PersistentCalls.Add(Delegate.CreateDelegate(call.GetType(), mapped, call.Method));
                else
                    dst.m_PersistentCalls.Add(call);
            }
        }

        protected void AddCall(Delegate call)
        {
            if (call != null)
                m_Calls.Add(call);
        }

        protected void RemoveCall(Delegate call)
        {
            m_Calls.RemoveAll(c => c.Equals(call));
        }

        // The persistent calls, then a copy of the runtime listeners, so listeners added or removed while
        // invoking count from the next Invoke.
        protected Delegate[] PrepareInvoke()
        {
            List<Delegate> calls = new List<Delegate>(m_PersistentCalls);
            calls.AddRange(m_Calls);
            return calls.ToArray();
        }

        // The runtime listeners; persistent calls stay.
        public void RemoveAllListeners()
        {
            m_Calls.Clear();
        }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public UnityEvent()
        {
        }

        public void AddListener(UnityAction call)
        {
            AddCall(call);
        }

        public void RemoveListener(UnityAction call)
        {
            RemoveCall(call);
        }

        public void Invoke()
        {
            foreach (Delegate call in PrepareInvoke())
                ((UnityAction)call)();
        }
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        public UnityEvent()
        {
        }

        public void AddListener(UnityAction<T0> call)
        {
            AddCall(call);
        }

        public void RemoveListener(UnityAction<T0> call)
        {
            RemoveCall(call);
        }

        public void Invoke(T0 arg0)
        {
            foreach (Delegate call in PrepareInvoke())
                ((UnityAction<T0>)call)(arg0);
        }
    }
}
