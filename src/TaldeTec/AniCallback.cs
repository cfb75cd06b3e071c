using System;
using UnityEngine;

namespace TaldeTec
{
    /// <summary>
    /// Put on an animated object: the animation's end event calls AniEnd, which runs Callback.
    /// </summary>
    public class AniCallback : MonoBehaviour
    {
        [NonSerialized] public Action Callback;

        /// <summary>
        /// Called by the animation event at the end of the clip.
        /// </summary>
        public void AniEnd()
        {
            if (Callback != null)
                Callback();
        }
    }
}
