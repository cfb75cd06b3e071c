// Stand-in for UnityEngine.Rigidbody / ForceMode (Unity engine): a body the simple physics step moves under gravity and forces.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ForceMode
    {
        Force = 0,
        Impulse = 1,
        VelocityChange = 2,
        Acceleration = 5
    }

    public class Rigidbody : Component
    {
        internal static readonly List<Rigidbody> s_All = new List<Rigidbody>();
        [SerializeField] bool m_IsKinematic;
        [SerializeField] float m_Mass = 1f;
        [SerializeField] float m_Drag;
        [SerializeField] float m_AngularDrag = 0.05f;
        [SerializeField] bool m_UseGravity = true;
        Vector3 m_PendingAcceleration;   // Force/Acceleration, applied over the next step

        public Rigidbody()
        {
            lock (s_All) s_All.Add(this);
            Physics.EnsureStepping();
        }

        public Vector3 velocity { get; set; }

        /// <summary>
        /// Stored only: the step never rotates a body, unlike Unity. The same holds for
        /// angularDrag.
        /// </summary>
        public Vector3 angularVelocity { get; set; }

        public float mass { get { return m_Mass; } set { m_Mass = value; } }

        public float drag { get { return m_Drag; } set { m_Drag = value; } }

        public float angularDrag { get { return m_AngularDrag; } set { m_AngularDrag = value; } }

        public bool useGravity { get { return m_UseGravity; } set { m_UseGravity = value; } }

        /// <summary>A kinematic body is not moved by the step; turning it kinematic drops its velocity.</summary>
        public bool isKinematic
        {
            get { return m_IsKinematic; }
            set
            {
                m_IsKinematic = value;
                if (value)
                {
                    velocity = Vector3.zero;
                    angularVelocity = Vector3.zero;
                    m_PendingAcceleration = Vector3.zero;
                }
            }
        }

        public Vector3 position
        {
            get { return transform.position; }
            set { transform.position = value; }
        }

        public void MovePosition(Vector3 position)
        {
            // The transform moves at once. Unity applies MovePosition during the next physics
            // step.
            transform.position = position;
        }

        public void AddForce(Vector3 force)
        {
            AddForce(force, ForceMode.Force);
        }

        public void AddForce(Vector3 force, ForceMode mode)
        {
            if (m_IsKinematic) return;
            float m = mass <= 0f ? 1f : mass;
            switch (mode)
            {
                case ForceMode.Force: m_PendingAcceleration += force / m; break;
                case ForceMode.Acceleration: m_PendingAcceleration += force; break;
                case ForceMode.Impulse: velocity += force / m; break;
                case ForceMode.VelocityChange: velocity += force; break;
            }
        }

        internal void Integrate(float dt)
        {
            var a = m_PendingAcceleration;
            m_PendingAcceleration = Vector3.zero;
            if (useGravity) a += Physics.gravity;
            var v = velocity + a * dt;
            if (drag > 0f) v *= 1f / (1f + drag * dt);
            velocity = v;
            transform.position = transform.position + v * dt;
        }

        internal override void OnDestroyedByEngine()
        {
            lock (s_All) s_All.Remove(this);
            base.OnDestroyedByEngine();
        }
    }

    public class Collision
    {
        internal Collision(Collider collider, Rigidbody rigidbody, Vector3 relativeVelocity)
        {
            this.collider = collider;
            this.rigidbody = rigidbody;
            this.relativeVelocity = relativeVelocity;
        }

        public Collider collider { get; private set; }

        public Rigidbody rigidbody { get; private set; }

        public Vector3 relativeVelocity { get; private set; }

        public GameObject gameObject { get { return collider == null ? null : collider.gameObject; } }

        public Transform transform { get { return collider == null ? null : collider.transform; } }
    }
}
