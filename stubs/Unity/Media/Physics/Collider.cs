// Stand-in for UnityEngine.Collider / BoxCollider (Unity engine): box shapes that raycasts and the simple physics step test against.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component
    {
        internal static readonly List<Collider> s_All = new List<Collider>();

        public Collider()
        {
            lock (s_All) s_All.Add(this);
        }

        [SerializeField] bool m_Enabled = true;

        public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }

        public Rigidbody attachedRigidbody
        {
            get { return gameObject == null ? null : gameObject.GetComponentInParent<Rigidbody>(); }
        }

        internal bool IsLive
        {
            get { return this != null && enabled && gameObject != null && gameObject.activeInHierarchy; }
        }

        /// <summary>Where the ray first enters the shape, if it does.</summary>
        internal virtual bool IntersectRay(Ray ray, out float distance, out Vector3 point, out Vector3 normal)
        {
            // Shapes that keep this body are never hit by raycasts in this stub. In Unity, every
            // enabled collider shape can be hit.
            distance = 0f;
            point = Vector3.zero;
            normal = Vector3.zero;
            return false;
        }

        /// <summary>The world-space box around the shape.</summary>
        internal virtual void WorldBounds(out Vector3 min, out Vector3 max)
        {
            min = max = transform.position;
        }

        internal override void OnDestroyedByEngine()
        {
            lock (s_All) s_All.Remove(this);
            base.OnDestroyedByEngine();
        }

        internal static List<Collider> Live()
        {
            var result = new List<Collider>();
            lock (s_All)
            {
                s_All.RemoveAll(c => ReferenceEquals(c, null) || !c);
                foreach (var c in s_All)
                    if (c.IsLive) result.Add(c);
            }
            return result;
        }
    }

    public class BoxCollider : Collider
    {
        [SerializeField] Vector3 m_Center = Vector3.zero;
        [SerializeField] Vector3 m_Size = new Vector3(1f, 1f, 1f);

        public Vector3 center { get { return m_Center; } set { m_Center = value; } }

        public Vector3 size { get { return m_Size; } set { m_Size = value; } }

        internal override bool IntersectRay(Ray ray, out float distance, out Vector3 point, out Vector3 normal)
        {
            distance = 0f;
            point = Vector3.zero;
            normal = Vector3.zero;
            var t = transform;
            // Into the box's local space (scale included), then a slab test against center +- size/2.
            Vector3 o = t.InverseTransformPoint(ray.origin);
            Vector3 d = t.InverseTransformPoint(ray.origin + ray.direction) - o;
            Vector3 half = size * 0.5f;
            Vector3 lo = center - half, hi = center + half;
            float[] oa = { o.x, o.y, o.z }, da = { d.x, d.y, d.z };
            float[] min = { lo.x, lo.y, lo.z }, max = { hi.x, hi.y, hi.z };
            float tNear = float.NegativeInfinity, tFar = float.PositiveInfinity;
            int axisNear = -1;
            float signNear = 0f;
            for (int axis = 0; axis < 3; axis++)
            {
                if (Math.Abs(da[axis]) < 1e-9f)
                {
                    if (oa[axis] < min[axis] || oa[axis] > max[axis]) return false;
                    continue;
                }
                float t1 = (min[axis] - oa[axis]) / da[axis], t2 = (max[axis] - oa[axis]) / da[axis];
                float sign = -1f;
                if (t1 > t2) { float tmp = t1; t1 = t2; t2 = tmp; sign = 1f; }
                if (t1 > tNear) { tNear = t1; axisNear = axis; signNear = sign; }
                if (t2 < tFar) tFar = t2;
                if (tNear > tFar || tFar < 0f) return false;
            }
            // Unity's Physics.Raycast does not detect a collider that the ray starts inside. This
            // stub reports a hit there at distance 0.
            float tHit = tNear >= 0f ? tNear : 0f; // a ray starting inside hits at its origin
            Vector3 localHit = o + d * tHit;
            point = t.TransformPoint(localHit);
            distance = (point - ray.origin).magnitude;
            var n = new Vector3(axisNear == 0 ? signNear : 0f, axisNear == 1 ? signNear : 0f, axisNear == 2 ? signNear : 0f);
            normal = (t.rotation * n).normalized;
            return true;
        }

        internal override void WorldBounds(out Vector3 min, out Vector3 max)
        {
            var t = transform;
            Vector3 half = size * 0.5f;
            min = new Vector3(float.PositiveInfinity, float.PositiveInfinity, float.PositiveInfinity);
            max = new Vector3(float.NegativeInfinity, float.NegativeInfinity, float.NegativeInfinity);
            for (int i = 0; i < 8; i++)
            {
                var corner = center + new Vector3((i & 1) == 0 ? -half.x : half.x, (i & 2) == 0 ? -half.y : half.y, (i & 4) == 0 ? -half.z : half.z);
                var w = t.TransformPoint(corner);
                min = Vector3.Min(min, w);
                max = Vector3.Max(max, w);
            }
        }
    }
}
