// Stand-in for UnityEngine.Events.UnityEventBase/UnityEvent/UnityEvent<T0> (Unity engine): runtime listener lists.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    /// <summary>Listeners in the order they were added; Invoke calls a snapshot, so a listener may add or remove others.</summary>
    [Serializable]
    public abstract class UnityEventBase
    {
        readonly List<Delegate> m_Calls = new List<Delegate>();

        internal void AddCall(Delegate call)
        {
            if (call == null) throw new ArgumentNullException("call");
            m_Calls.Add(call);
        }

        internal void RemoveCall(Delegate call)
        {
            if (call == null) return;
            // Every registration of the same target and method goes.
            m_Calls.RemoveAll(d => d.Equals(call));
        }

        internal Delegate[] Snapshot() { return m_Calls.ToArray(); }


        public void RemoveAllListeners() { m_Calls.Clear(); }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) { AddCall(call); }
        public void RemoveListener(UnityAction call) { RemoveCall(call); }

        public void Invoke()
        {
            foreach (UnityAction a in Snapshot()) a();
        }
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) { AddCall(call); }
        public void RemoveListener(UnityAction<T0> call) { RemoveCall(call); }

        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> a in Snapshot()) a(arg0);
        }
    }
}
