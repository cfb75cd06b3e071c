/*
 * Switches a viewport's height between two fixed values. Init must run first to cache the Viewport
 * RectTransform; SetViewSize then sets the height to 400 for Half and to 1028 for any other type,
 * keeping the width unchanged.
 */
using FensaBex.TaldeTec.View;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec {
    public class RouteGui : MonoBehaviour {
        private RectTransform mContent;
        private const float Half = 400;
        private const float Full = 1028;

        public void Init () {
            GameObjectRef refs = GetComponent<GameObjectRef> ();
            mContent = refs["Viewport"].GetComponent<RectTransform> ();
        }
        public void SetViewSize (VieSzieType type) {
            Vector2 size = mContent.sizeDelta;
            if (type == VieSzieType.Half) {
                size.y = Half;
            } else {
                size.y = Full;
            }
            mContent.sizeDelta = size;
        }

        public enum VieSzieType {
            Half,
            Full,
        }
    }
}
