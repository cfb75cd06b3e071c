// Stand-in for DG.Tweening.Tween (DOTween): base of tweens and sequences. A tween starts on the first
// frame update after it is made (its start values are read then), advances by Time.deltaTime each
// frame, eases, loops, calls onComplete at the end and is then killed (auto-kill).
using System;
using UnityEngine;

namespace DG.Tweening
{
    public abstract class Tween
    {
        public TweenCallback onComplete;

        internal object target;
        internal Ease easeType = DOTween.defaultEaseType;
        internal int loops = 1;                 // -1: forever
        internal bool autoKill = true;
        internal bool isSequenced;
        internal bool active = true;            // false once killed
        internal bool started;
        internal bool completed;
        internal float position;                // time inside the current loop
        internal int completedLoops;

        internal Tween()
        {
            TweenManager.Add(this);
        }

        // Length of one loop in seconds.
        internal abstract float Duration { get; }

        // Reads the start values (first update).
        internal abstract void Startup();

        // Sets the target to how it is at this time of the loop.
        internal abstract void Render(float time);

        // A new loop begins.
        internal virtual void OnLoopRestart() { }

        internal bool TargetDestroyed
        {
            get { return target is UnityEngine.Object o && o == null; }
        }

        // One frame of a top-level tween.
        internal void Advance(float deltaTime)
        {
            if (!active || completed) return;
            if (!started)
            {
                started = true;
                Startup();
            }
            position += deltaTime;
            float duration = Duration;
            while (position >= duration)
            {
                bool more = loops < 0 || completedLoops + 1 < loops;
                if (!more || duration <= 0f)
                {
                    Finish();
                    return;
                }
                Render(duration);
                completedLoops++;
                position -= duration;
                OnLoopRestart();
            }
            Render(position);
        }

        // Moves a tween nested in a sequence to a time measured from its own start.
        internal void GotoInSequence(float time)
        {
            if (!active || completed) return;
            if (TargetDestroyed)
            {
                active = false;
                return;
            }
            if (!started)
            {
                started = true;
                Startup();
            }
            position = time;
            if (time >= Duration) Finish();
            else Render(time);
        }

        // Jumps to the end at once and completes (DOKill(true)).
        internal void ForceComplete()
        {
            if (!active || completed) return;
            if (!started)
            {
                started = true;
                Startup();
            }
            Finish();
        }

        void Finish()
        {
            position = Duration;
            Render(position);
            completed = true;
            if (onComplete != null)
            {
                try { onComplete(); }
                catch (Exception e) { Debug.LogException(e); }
            }
            if (autoKill && !isSequenced) Kill();
        }

        internal virtual void Kill()
        {
            active = false;
            TweenManager.Remove(this);
        }

        internal void Restart()
        {
            if (!active) return;
            position = 0f;
            completedLoops = 0;
            completed = false;
            OnLoopRestart();
            if (started) Render(0f);
        }
    }
}
