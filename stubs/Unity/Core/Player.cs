// Stand-in for the Unity player loop (Unity engine): StandIn.Player runs frames (Start, Update, coroutines, LateUpdate, destroys) on the calling thread.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using UnityEngine;

namespace StandIn
{
    public static class Player
    {
        static readonly object s_PostLock = new object();
        static List<Action> s_Posted = new List<Action>();
        static MainThreadContext s_Context;
        static bool s_InFrame;
        static float s_FixedPending;   // scaled time not yet covered by FixedUpdate steps

        // Raised once per frame after MonoBehaviour.Update and the coroutines (UniRx, DOTween hook here).
        public static event Action FrameUpdate;

        // The thread that runs frames (the last one that called Frame).
        internal static Thread MainThread { get; private set; }

        // Runs an action on the main thread at the start of the next frame. Safe from any thread.
        public static void Post(Action a)
        {
            if (a == null) return;
            lock (s_PostLock) s_Posted.Add(a);
        }

        // One frame.
        public static void Frame(float deltaTime)
        {
            if (s_InFrame) throw new InvalidOperationException("Player.Frame called from inside a frame");
            s_InFrame = true;
            try
            {
                InstallContext();
                UnityEngine.Time.Advance(deltaTime);
                Input.BeginFrame();
                RunPosted();
                UnityEngine.SceneManagement.SceneManager.Process();
                RunStarts();
                RunFixedSteps();
                RunMessage(Message.Update);
                RunInvokes();
                RunCoroutines(false);
                Raise(FrameUpdate);
                RunMessage(Message.LateUpdate);
                RunCoroutines(true);
                World.ProcessDestroyQueue();
            }
            finally
            {
                s_InFrame = false;
            }
        }

        // Frames for that long: real time sleeps about 1/60 s per frame and uses the measured time; otherwise 1/60 s steps.
        public static void Run(float seconds, bool realTime)
        {
            const float step = 1f / 60f;
            if (!realTime)
            {
                int n = Math.Max(1, (int)Math.Round(seconds / step));
                for (int i = 0; i < n; i++) Frame(step);
                return;
            }
            var clock = Stopwatch.StartNew();
            do
            {
                // The time since the last frame, that of an earlier Run too (as in Unity, at most maximumDeltaTime, 1/3 s).
                double now = s_Clock.Elapsed.TotalSeconds;
                Frame((float)Math.Min(Math.Max(s_LastFrame < 0 ? step : now - s_LastFrame, 0.001), 1.0 / 3.0));
                s_LastFrame = now;
                double next = now + step - s_Clock.Elapsed.TotalSeconds;
                if (next > 0) Thread.Sleep(TimeSpan.FromSeconds(next));
            } while (clock.Elapsed.TotalSeconds < seconds);
        }

        static readonly Stopwatch s_Clock = Stopwatch.StartNew();
        static double s_LastFrame = -1;   // s_Clock's reading at the last real-time frame; -1 after Reset

        // For tests: destroy everything, clear scenes, Time to 0.
        public static void Reset()
        {
            World.Clear();
            lock (s_PostLock) s_Posted.Clear();
            UnityEngine.SceneManagement.SceneManager.Reset();
            UnityEngine.Time.Reset();
            s_FixedPending = 0f;
            s_LastFrame = -1;
            Input.Reset();
        }

        static void InstallContext()
        {
            MainThread = Thread.CurrentThread;
            if (s_Context == null) s_Context = new MainThreadContext();
            if (!(SynchronizationContext.Current is MainThreadContext))
                SynchronizationContext.SetSynchronizationContext(s_Context);
        }

        static void Raise(Action a)
        {
            if (a == null) return;
            foreach (Action h in a.GetInvocationList())
            {
                try { h(); }
                catch (Exception e) { UnityEngine.Debug.LogException(e); }
            }
        }

        static void RunPosted()
        {
            List<Action> batch;
            lock (s_PostLock)
            {
                if (s_Posted.Count == 0) return;
                batch = s_Posted;
                s_Posted = new List<Action>();
            }
            foreach (var a in batch)
            {
                try { a(); }
                catch (Exception e) { UnityEngine.Debug.LogException(e); }
            }
        }

        static void RunStarts()
        {
            while (World.s_StartPending.Count > 0)
            {
                var batch = World.s_StartPending.ToArray();
                World.s_StartPending.Clear();
                foreach (var mb in batch)
                {
                    if (mb.m_Destroyed || mb.m_Started) continue;
                    if (!mb.m_Enabled || !mb.m_GameObject.activeInHierarchy) continue;
                    mb.m_Started = true;
                    Messages.Send(mb, Message.Start);
                }
            }
        }

        // FixedUpdate as often as whole fixed time steps have passed (at most 5 per frame); Time.deltaTime is the fixed step meanwhile.
        static void RunFixedSteps()
        {
            s_FixedPending += UnityEngine.Time.deltaTime;
            int n = 0;
            while (s_FixedPending >= UnityEngine.Time.fixedDeltaTime && n < 5)
            {
                s_FixedPending -= UnityEngine.Time.fixedDeltaTime;
                n++;
                UnityEngine.Time.s_InFixedStep = true;
                try { RunMessage(Message.FixedUpdate); }
                finally { UnityEngine.Time.s_InFixedStep = false; }
            }
            if (n == 5) s_FixedPending = 0f;
        }

        static void RunMessage(Message m)
        {
            foreach (var mb in World.s_Behaviours.ToArray())
            {
                if (mb.m_Destroyed || !mb.m_Started || !mb.m_Enabled || !Messages.Has(mb, m)) continue;
                if (!mb.m_GameObject.activeInHierarchy) continue;
                Messages.Send(mb, m);
            }
        }

        static void RunInvokes()
        {
            foreach (var mb in World.s_Invokers.ToArray())
            {
                if (mb.m_Destroyed) { World.s_Invokers.Remove(mb); continue; }
                foreach (var inv in mb.m_Invokes.ToArray())
                {
                    if (inv.due > UnityEngine.Time.time || !mb.m_Invokes.Contains(inv)) continue;
                    mb.m_Invokes.Remove(inv);
                    Messages.InvokeForResult(mb, inv.method);
                    if (mb.m_Destroyed) break;
                }
                if (mb.m_Invokes.Count == 0) World.s_Invokers.Remove(mb);
            }
        }

        static void RunCoroutines(bool endOfFrame)
        {
            if (World.s_Running.Count == 0) return;
            var batch = World.s_Running.ToArray();
            World.s_Running.Clear();
            foreach (var co in batch)
            {
                if (co.m_Done) continue;
                if (co.Ready(endOfFrame)) co.Step();
                else World.s_Running.Add(co);
            }
        }

        sealed class MainThreadContext : SynchronizationContext
        {
            public override void Post(SendOrPostCallback d, object state)
            {
                Player.Post(() => d(state));
            }

            public override void Send(SendOrPostCallback d, object state)
            {
                if (Thread.CurrentThread == MainThread) { d(state); return; }
                using (var done = new ManualResetEventSlim())
                {
                    Player.Post(() => { try { d(state); } finally { done.Set(); } });
                    done.Wait();
                }
            }

            public override SynchronizationContext CreateCopy() { return this; }
        }
    }
}
