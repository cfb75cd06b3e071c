// Stand-in for DG.Tweening.Sequence (DOTween): a timeline of tweens and callbacks played as one tween.
// Each nested tween reads its start values when the timeline reaches it.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public sealed class Sequence : Tween
    {
        sealed class Entry
        {
            public float Time;
            public long Order;
            public Tween Tween;
            public TweenCallback Callback;
            public bool Fired;
        }

        readonly List<Entry> entries = new List<Entry>();
        float duration;
        long nextOrder;

        internal Sequence()
        {
            easeType = Ease.Linear;
        }

        internal override float Duration { get { return duration; } }

        internal override void Startup() { }

        internal void AppendTween(Tween tween)
        {
            if (tween == null) return;
            tween.isSequenced = true;
            TweenManager.Remove(tween);
            Add(new Entry { Time = duration, Tween = tween });
            duration += tween.Duration * Math.Max(1, tween.loops);
        }

        internal void AppendCallback(TweenCallback callback)
        {
            Add(new Entry { Time = duration, Callback = callback });
        }

        internal void PrependInterval(float interval)
        {
            if (interval <= 0f) return;
            foreach (var e in entries) e.Time += interval;
            duration += interval;
        }

        void Add(Entry entry)
        {
            entry.Order = nextOrder++;
            entries.Add(entry);
        }

        /// <summary>
        /// The sequence's own ease is never used here, so SetEase on a Sequence changes nothing,
        /// unlike DOTween.
        /// </summary>
        internal override void Render(float time)
        {
            var ordered = new List<Entry>(entries);
            ordered.Sort((a, b) => a.Time != b.Time ? a.Time.CompareTo(b.Time) : a.Order.CompareTo(b.Order));
            foreach (var e in ordered)
            {
                if (time < e.Time || !active) continue;
                if (e.Callback != null)
                {
                    if (e.Fired) continue;
                    e.Fired = true;
                    try { e.Callback(); }
                    catch (Exception ex) { Debug.LogException(ex); }
                }
                else
                {
                    // A nested tween plays only its first loop here: it finishes once time reaches
                    // one Duration, although the timeline reserved room for all its loops, which
                    // DOTween plays.
                    e.Tween.GotoInSequence(time - e.Time);
                }
            }
        }

        internal override void OnLoopRestart()
        {
            foreach (var e in entries)
            {
                e.Fired = false;
                if (e.Tween != null && e.Tween.active)
                {
                    e.Tween.completed = false;
                    e.Tween.position = 0f;
                }
            }
        }

        internal override void Kill()
        {
            base.Kill();
            foreach (var e in entries)
                if (e.Tween != null) e.Tween.active = false;
        }
    }
}
