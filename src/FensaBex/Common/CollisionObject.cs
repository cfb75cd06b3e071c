/*
 * Forwards Unity's collision enter, stay and exit events to three callbacks, passing the other
 * collider's name. Nothing is reported until EnableCollsion is set true. When collisionName is
 * empty every collision is forwarded; otherwise only collisions with a collider of exactly that
 * name are.
 */
using UnityEngine;

namespace FensaBex.Common
{
    public class CollisionObject : MonoBehaviour
    {
        public string collisionName;
        public Delegates.NotifierString EnterCallBack;
        public Delegates.NotifierString StayCallBack;
        public Delegates.NotifierString ExitCallBack;
        bool enableCollsion = false;
        public bool EnableCollsion { get => enableCollsion; set => enableCollsion = value; }

        // Start is called before the first frame update
        void Start()
        {

        }

        /// <summary>
        /// True when a name filter is set; null and empty both mean no filter.
        /// </summary>
        bool hasCollsion()
        {
            return !string.IsNullOrEmpty(collisionName);
        }
        /// <summary>
        /// Unity sends these messages only when at least one of the two bodies has a non-kinematic
        /// Rigidbody.
        /// </summary>
        void OnCollisionEnter(Collision collision)
        {
            // The flag starts false, so a freshly added component stays silent until enabled.
            if (!enableCollsion) return;
            if (hasCollsion())
            {
                if (collision.collider.name == collisionName)
                {
                    if (EnterCallBack != null)
                    {
                        EnterCallBack(collision.collider.name);
                    }
                }
            }
            else
            {
                if (EnterCallBack != null)
                {
                    EnterCallBack(collision.collider.name);
                }
            }

        }
        void OnCollisionExit(Collision collision)
        {
            if (!enableCollsion) return;
            if (hasCollsion())
            {
                if (collision.collider.name == collisionName)
                {
                    if (ExitCallBack != null)
                    {
                        ExitCallBack(collision.collider.name);
                    }
                }
            }
            else
            {
                if (ExitCallBack != null)
                {
                    ExitCallBack(collision.collider.name);
                }
            }

        }
        /// <summary>
        /// Stay is sent repeatedly for as long as contact lasts, so StayCallBack can run many times
        /// during one touch.
        /// </summary>
        void OnCollisionStay(Collision collision)
        {
            if (!enableCollsion) return;
            if (hasCollsion())
            {
                if (collision.collider.name == collisionName)
                {
                    if (StayCallBack != null)
                    {
                        StayCallBack(collision.collider.name);
                    }
                }
            }
            else
            {
                if (StayCallBack != null)
                {
                    StayCallBack(collision.collider.name);
                }
            }

        }
    }
}
