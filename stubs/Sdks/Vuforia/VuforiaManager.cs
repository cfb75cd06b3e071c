// Stand-in for Vuforia.VuforiaManager (Vuforia Engine 7/8): gives the AR camera's transform.
using UnityEngine;

namespace Vuforia
{
    public class VuforiaManager
    {
        private static VuforiaManager s_Instance;

        public static VuforiaManager Instance
        {
            get { return s_Instance ?? (s_Instance = new VuforiaManager()); }
        }

        /// <summary>The transform of the camera that carries the VuforiaBehaviour; null when there is none.</summary>
        public Transform ARCameraTransform
        {
            get
            {
                var behaviour = Object.FindObjectOfType<VuforiaBehaviour>();
                return behaviour != null ? behaviour.transform : null;
            }
        }
    }
}
