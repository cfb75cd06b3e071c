// Stand-in for DOTween's tween manager (DOTween): keeps the playing tweens and advances them once a
// frame on the main thread (StandIn.Player.FrameUpdate), by Time.deltaTime, in the order they were made.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    internal static class TweenManager
    {
        static readonly List<Tween> tweens = new List<Tween>();
        static bool hooked;
        static int lastFrame;

        internal static void Hook()
        {
            if (hooked) return;
            hooked = true;
            StandIn.Player.FrameUpdate += Update;
        }

        internal static void Add(Tween tween)
        {
            Hook();
            KillIfReset();
            tweens.Add(tween);
        }

        internal static void Remove(Tween tween)
        {
            tweens.Remove(tween);
        }

        // Kills the top-level tweens of a target; returns how many.
        internal static int KillByTarget(object target, bool complete)
        {
            int count = 0;
            foreach (var t in tweens.ToArray())
            {
                if (!t.active || !ReferenceEquals(t.target, target)) continue;
                if (complete) t.ForceComplete();
                if (t.active) t.Kill();
                count++;
            }
            return count;
        }

        // StandIn.Player.Reset set the clock back to 0 and destroyed everything: the old tweens die too (seen at the
        // first tween made or frame run after it).
        static void KillIfReset()
        {
            if (Time.frameCount < lastFrame)
            {
                foreach (var t in tweens.ToArray()) t.Kill();
            }
            lastFrame = Time.frameCount;
        }

        static void Update()
        {
            KillIfReset();
            float dt = Time.deltaTime;
            foreach (var t in tweens.ToArray())
            {
                if (!t.active || t.isSequenced) continue;
                if (t.TargetDestroyed)
                {
                    t.Kill();
                    continue;
                }
                t.Advance(dt);
            }
        }
    }
}
