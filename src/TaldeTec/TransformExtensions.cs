using UnityEngine;

namespace TaldeTec
{
    public static class TransformExtensions
    {
        /// <summary>
        /// The RectTransform of a UI object (its transform), e.g. transform.rectTransform().
        /// </summary>
        public static RectTransform rectTransform(this Component component)
        {
            return component.transform as RectTransform;
        }
    }
}
