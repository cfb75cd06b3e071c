/*
 * Holds one animation picker entry (its index, animation id and icon) and toggles the entry's
 * selection highlight.
 */
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec {
    public class ModelAniPlayItem : MonoBehaviour {
        [HideInInspector]
        public int Index;
        [HideInInspector]
        public AniNameDefine AniDefine;

        [SerializeField]
        private Image _aniIcon;
        [SerializeField]
        private GameObject _chooseBg;

        public Image AniIcon => _aniIcon;

        public void SetChoose(bool isChoose) {
            // Scaling to zero hides the highlight while leaving its GameObject active.
            _chooseBg.transform.localScale = isChoose ? Vector3.one : Vector3.zero;
        }
        
    }
}
