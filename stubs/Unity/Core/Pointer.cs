// Stand-in for the device's touch screen and keys (Unity engine input): host commands queue one input state per frame; Input reads them.
using System.Collections.Generic;
using UnityEngine;

namespace StandIn
{
    // Touch screen: each queued state is the list of fingers down (screen positions, origin bottom-left) during one frame.
    // A click is Enqueue(p) then Enqueue(); a drag Enqueue(p0), Enqueue(p1)..., Enqueue(); a pinch two fingers per state.
    public static class Pointer
    {
        static readonly Queue<Vector2[]> s_Queue = new Queue<Vector2[]>();
        static readonly Queue<Vector2?> s_Lifts = new Queue<Vector2?>();

        public static void Enqueue(params Vector2[] fingers)
        {
            lock (s_Queue) { s_Queue.Enqueue(fingers ?? new Vector2[0]); s_Lifts.Enqueue(null); }
        }

        // A release in which the finger still moved before it left the screen at `at` (a flick): no fingers, and the
        // frame's last touch position is `at`.
        public static void EnqueueLift(Vector2 at)
        {
            lock (s_Queue) { s_Queue.Enqueue(new Vector2[0]); s_Lifts.Enqueue(at); }
        }

        // States not yet taken by a frame.
        public static int Pending { get { lock (s_Queue) return s_Queue.Count; } }

        internal static bool TryDequeue(out Vector2[] fingers, out Vector2? lift)
        {
            lock (s_Queue)
            {
                if (s_Queue.Count == 0) { fingers = null; lift = null; return false; }
                fingers = s_Queue.Dequeue();
                lift = s_Lifts.Dequeue();
                return true;
            }
        }

        internal static void Clear()
        {
            lock (s_Queue) { s_Queue.Clear(); s_Lifts.Clear(); }
        }
    }

    // Keys: each queued state is the set of keys held during one frame.
    public static class Keys
    {
        static readonly Queue<KeyCode[]> s_Queue = new Queue<KeyCode[]>();

        public static void Enqueue(params KeyCode[] held)
        {
            lock (s_Queue) s_Queue.Enqueue(held ?? new KeyCode[0]);
        }

        public static int Pending { get { lock (s_Queue) return s_Queue.Count; } }

        internal static bool TryDequeue(out KeyCode[] held)
        {
            lock (s_Queue)
            {
                if (s_Queue.Count == 0) { held = null; return false; }
                held = s_Queue.Dequeue();
                return true;
            }
        }

        internal static void Clear()
        {
            lock (s_Queue) s_Queue.Clear();
        }
    }
}
