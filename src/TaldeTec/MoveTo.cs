/*
 * Moves its transform toward Target at constant speed over Duration seconds, also in edit mode,
 * and then snaps onto Target.
 */
using UnityEngine;

namespace TaldeTec
{
    [ExecuteInEditMode]
    public class MoveTo : MonoBehaviour
    {
        public Transform Target;

        public float Duration;

        [ContextMenu("Move")]
        public void Move()
        {
            _offset = Target.position - transform.position;
            _movingTime = Duration;
        }

        public void Move(Transform target)
        {
            Target = target;
            Move();
        }

        private Vector3 _offset;
        private float _movingTime = -1f;

        void Update()
        {
            if (Target == null || _movingTime < 0)
            {
                return;
            }

            _movingTime -= Time.deltaTime;
            
            // Covers the offset captured in Move within Duration seconds; for example, offset
            // (10,0,0) and Duration 2 give 5 units per second.
            transform.position += (_offset / Duration * Time.deltaTime);

            if (_movingTime <= 0)
            {
                transform.position = Target.position;
            }
        }
    }
}
