// Stand-in for UnityEngine.Coroutine / YieldInstruction / WaitForSeconds... (Unity engine): resumable IEnumerator stacks stepped by the frame loop.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Each Coroutine keeps a stack of IEnumerators. Step advances the top one, pushes any yielded
    /// IEnumerator as a nested routine and pops finished ones, until a value makes it wait; it then
    /// records that frame and registers with World. The frame loop polls Ready, passing whether it
    /// is the end-of-frame pass, to decide when to step again. A routine stops when its owner is
    /// destroyed or inactive, or when MoveNext throws. CustomYieldInstruction works as a nested
    /// IEnumerator that keeps returning true from MoveNext while it waits. AsyncOperation's SetDone
    /// raises completed only once.
    /// </summary>
    public class YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour m_Owner;
        internal string m_MethodName;
        readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
        object m_Waiting;          // what the routine waits for
        float m_WaitUntil;         // for WaitForSeconds (scaled time)
        internal bool m_Done;
        internal bool m_AtEndOfFrame;
        int m_YieldFrame;          // frame of the last yield: the routine goes on in a later frame

        internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            m_Owner = owner;
            m_MethodName = methodName;
            m_Stack.Push(routine);
        }

        internal void Stop()
        {
            if (m_Done) return;
            m_Done = true;
            m_Stack.Clear();
            m_Waiting = null;
            if (m_Owner != null) m_Owner.m_Coroutines.Remove(this);
        }

        // True when what the routine yielded lets it go on now.
        internal bool Ready(bool endOfFrame)
        {
            if (m_Done) return false;
            if (m_AtEndOfFrame) return endOfFrame;
            if (endOfFrame || Time.frameCount <= m_YieldFrame) return false;
            object w = m_Waiting;
            if (w == null) return true;
            if (w is WaitForSeconds) return Time.time >= m_WaitUntil;
            if (w is AsyncOperation op) return op.isDone;
            if (w is Coroutine c) return c.m_Done;
            return true;
        }

        // Runs the routine until it yields something that makes it wait, or ends.
        internal void Step()
        {
            m_Waiting = null;
            m_AtEndOfFrame = false;
            while (!m_Done)
            {
                if (m_Owner != null && (m_Owner.m_Destroyed || !m_Owner.m_GameObject.activeInHierarchy)) { Stop(); return; }
                if (m_Stack.Count == 0) { Finish(); return; }
                var top = m_Stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    Finish();
                    return;
                }
                if (m_Done) return;
                if (!moved)
                {
                    m_Stack.Pop();
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator nested)
                {
                    m_Stack.Push(nested);
                    continue;
                }
                m_Waiting = y;
                if (y is WaitForSeconds ws) m_WaitUntil = Time.time + ws.m_Seconds;
                else if (y is WaitForEndOfFrame) m_AtEndOfFrame = true;
                else if (y is Coroutine c && c.m_Done) continue;
                m_YieldFrame = Time.frameCount;
                World.RegisterRunning(this);
                return;
            }
        }

        void Finish()
        {
            m_Done = true;
            m_Stack.Clear();
            if (m_Owner != null) m_Owner.m_Coroutines.Remove(this);
        }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_Seconds;

        public WaitForSeconds(float seconds)
        {
            m_Seconds = seconds;
        }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    // A coroutine runs it as a nested IEnumerator: it waits while keepWaiting is true, checked once per frame.
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }

        public object Current { get { return null; } }

        public bool MoveNext() { return keepWaiting; }

        public virtual void Reset() { }
    }

    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        float m_WaitUntil;

        public WaitForSecondsRealtime(float time)
        {
            m_WaitUntil = Time.realtimeSinceStartup + time;
        }

        public override bool keepWaiting { get { return Time.realtimeSinceStartup < m_WaitUntil; } }
    }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> m_Predicate;

        public WaitUntil(Func<bool> predicate) { m_Predicate = predicate; }

        public override bool keepWaiting { get { return !m_Predicate(); } }
    }

    public sealed class WaitWhile : CustomYieldInstruction
    {
        readonly Func<bool> m_Predicate;

        public WaitWhile(Func<bool> predicate) { m_Predicate = predicate; }

        public override bool keepWaiting { get { return m_Predicate(); } }
    }

    // Base of asynchronous engine operations (scene loads, web requests, asset loads).
    // Subclasses either override isDone/progress or call SetDone() when finished.
    public class AsyncOperation : YieldInstruction
    {
        bool m_IsDone;
        float m_Progress;
        Action<AsyncOperation> m_Completed;

        public virtual bool isDone { get { return m_IsDone; } }

        public virtual float progress { get { return m_IsDone ? 1f : m_Progress; } }

        public bool allowSceneActivation { get; set; } = true;

        public event Action<AsyncOperation> completed
        {
            add
            {
                if (isDone) value(this);
                else m_Completed += value;
            }
            remove { m_Completed -= value; }
        }

        protected internal void SetProgress(float value)
        {
            m_Progress = value;
        }

        // Marks the operation finished and raises completed (once).
        protected internal void SetDone()
        {
            if (m_IsDone) return;
            m_IsDone = true;
            m_Progress = 1f;
            var c = m_Completed;
            m_Completed = null;
            if (c != null) c(this);
        }
    }
}
