// Stand-in for UnityEngine.Physics (Unity engine): raycasts against box colliders, and a simple per-frame step: bodies fall and fly through each other, sending OnCollisionEnter/Stay/Exit while their boxes overlap.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Physics
    {
        public const int DefaultRaycastLayers = -5;
        public const int IgnoreRaycastLayer = 4;
        public const int AllLayers = -1;

        static bool s_Stepping;
        static readonly HashSet<(Collider, Collider)> s_Contacts = new HashSet<(Collider, Collider)>();

        public static Vector3 gravity { get; set; } = new Vector3(0f, -9.81f, 0f);

        // ---- raycasts ----
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            return Raycast(ray.origin, ray.direction, out hitInfo, float.PositiveInfinity, DefaultRaycastLayers);
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance, DefaultRaycastLayers);
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance, layerMask);
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default(RaycastHit);
            var ray = new Ray(origin, direction);
            bool found = false;
            float best = maxDistance;
            foreach (var c in Collider.Live())
            {
                if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
                float d;
                Vector3 p, n;
                if (!c.IntersectRay(ray, out d, out p, out n) || d > best) continue;
                best = d;
                found = true;
                hitInfo = new RaycastHit { point = p, normal = n, distance = d, m_Collider = c };
            }
            return found;
        }

        // ---- the step ----
        internal static void EnsureStepping()
        {
            if (s_Stepping) return;
            s_Stepping = true;
            StandIn.Player.FrameUpdate += Step;
        }

        static void Step()
        {
            List<Rigidbody> bodies;
            lock (Rigidbody.s_All)
            {
                Rigidbody.s_All.RemoveAll(b => ReferenceEquals(b, null) || !b);
                bodies = new List<Rigidbody>(Rigidbody.s_All);
            }
            // Unity steps physics on its fixed timestep. Here one step runs per frame, using the
            // frame's deltaTime.
            float dt = Time.deltaTime;
            var live = Collider.Live();
            var now = new HashSet<(Collider, Collider)>();
            foreach (var body in bodies)
            {
                if (body.gameObject == null || !body.gameObject.activeInHierarchy || body.isKinematic) continue;
                var mine = live.FindAll(c => c.attachedRigidbody == body);
                // The box each collider sweeps through during the step (before and after the move), so fast bodies don't pass through thin ones unseen.
                var swept = new List<(Vector3, Vector3)>();
                foreach (var c in mine)
                {
                    Vector3 min, max;
                    c.WorldBounds(out min, out max);
                    swept.Add((min, max));
                }
                if (dt > 0f) body.Integrate(dt);
                for (int i = 0; i < mine.Count; i++)
                {
                    Vector3 min, max;
                    mine[i].WorldBounds(out min, out max);
                    Vector3 aMin = Vector3.Min(min, swept[i].Item1), aMax = Vector3.Max(max, swept[i].Item2);
                    foreach (var other in live)
                    {
                        if (other.attachedRigidbody == body) continue;
                        Vector3 bMin, bMax;
                        other.WorldBounds(out bMin, out bMax);
                        // Contacts come from axis-aligned world bounds that overlap or touch.
                        // Rotated boxes can therefore report contact where Unity, which tests the
                        // exact shapes, reports none.
                        if (aMin.x <= bMax.x && aMax.x >= bMin.x && aMin.y <= bMax.y && aMax.y >= bMin.y && aMin.z <= bMax.z && aMax.z >= bMin.z)
                            now.Add((mine[i], other));
                    }
                }
            }
            var previous = new List<(Collider, Collider)>(s_Contacts);
            s_Contacts.Clear();
            foreach (var pair in now)
            {
                s_Contacts.Add(pair);
                Send(pair, previous.Contains(pair) ? "OnCollisionStay" : "OnCollisionEnter");
            }
            foreach (var pair in previous)
                if (!now.Contains(pair) && pair.Item1 && pair.Item2) Send(pair, "OnCollisionExit");
        }

        static void Send((Collider, Collider) pair, string message)
        {
            var mine = pair.Item1;
            var other = pair.Item2;
            var myBody = mine.attachedRigidbody;
            var otherBody = other.attachedRigidbody;
            var v = (myBody == null ? Vector3.zero : myBody.velocity) - (otherBody == null ? Vector3.zero : otherBody.velocity);
            try
            {
                mine.gameObject.SendMessage(message, new Collision(other, otherBody, v), SendMessageOptions.DontRequireReceiver);
                if (other && other.gameObject != null)
                    other.gameObject.SendMessage(message, new Collision(mine, myBody, -v), SendMessageOptions.DontRequireReceiver);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }
    }
}
