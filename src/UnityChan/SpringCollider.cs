/*
 * Stores a sphere radius and draws it as a green wire sphere while the object is selected in the
 * editor.
 */
using UnityEngine;

namespace UnityChan
{
    public class SpringCollider : MonoBehaviour
    {
        public float radius = 0.5f;


        private void OnDrawGizmosSelected()
        {
            Gizmos.color = Color.green;
            Gizmos.DrawWireSphere(transform.position, radius);
        }
    }
}
