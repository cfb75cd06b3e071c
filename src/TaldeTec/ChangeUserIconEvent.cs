/*
 * Event object carrying one Texture2D, readable and settable by any holder.
 */
using UniRx;
using uFrame.Kernel;
using UnityEngine;

namespace TaldeTec
{
    public class ChangeUserIconEvent
    {
        public Texture2D textureIcon { get; set; }
    }
}
