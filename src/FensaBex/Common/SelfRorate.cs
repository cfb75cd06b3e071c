/*
 * Spins the object about its local z axis at speed degrees per second while not paused; Pause
 * starts true, so it stays still until cleared, and Anti reverses the direction.
 */
using UnityEngine;

namespace FensaBex.Common
{
    public class SelfRorate : MonoBehaviour
    {
        [SerializeField]
        private bool pause = true;
        bool anti = false;
        public float speed = 10f;
        public bool Pause { get => pause; set => pause = value; }
        int antiValue = 1;
        public bool Anti { get => anti; set 
            {
                anti = value;
                // Only the Anti setter keeps antiValue in step; with antiValue 1 and speed 10 the
                // object turns -10 degrees per second.
                antiValue = anti ? -1 : 1;
            } }
        void Update()
        {
            if (!pause)
            {
                transform.Rotate(-antiValue * Vector3.forward * Time.deltaTime * speed);
            }
        }
        private void Reset()
        {
            transform.localRotation = Quaternion.identity;
        }
    }
}
