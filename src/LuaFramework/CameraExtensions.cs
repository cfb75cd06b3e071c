/*
 * Adds a Camera extension that returns the first collider hit by a ray from the camera through the
 * mouse position, or null when nothing is hit.
 */
using UnityEngine;

namespace LuaFramework
{
    public static class CameraExtensions
    {
        public static Collider GetMouseRayHitTarget(this Camera cam)
        {
            var pos = Input.mousePosition;
            var ray = cam.ScreenPointToRay(pos);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit))
            {
                return hit.collider;
            }

            return null;
        }
    }
}
