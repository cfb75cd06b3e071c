/*
 * A footer tab button whose IsOn setter switches its look and shows or hides its linked panel.
 * Normal and chosen graphics are swapped by scaling one to zero, the label takes the matching
 * colour, and PanelParent is activated only while on. Each serialized reference is optional and
 * skipped when null.
 */
using UnityEngine;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using TaldeTec;
using uFrame.Kernel;
using UnityEngine.UI;

namespace TaldeTec
{
    public class ToggleButton : MonoBehaviour
    {
        public FooterPanelType Type;
        public Transform PanelParent;
        [SerializeField]
        private GameObject _normal;
        [SerializeField]
        private GameObject _choose;
        [SerializeField]
        private Color _normalColor;
        [SerializeField]
        private Color _chooseColor;
        [SerializeField]
        private Text _label;

        [HideInInspector]
        public uFrameComponent Panel;

        private bool _isOn;

        /// <summary>
        /// The getter only returns the stored flag; the setter reapplies all visuals even when the
        /// value is unchanged.
        /// </summary>
        public bool IsOn
        {
            get { return _isOn; }
            set
            {
                if (_normal != null)
                {
                    // Scaling to zero hides the graphic while keeping its GameObject active.
                    _normal.transform.localScale = value ? Vector3.zero : Vector3.one;
                }
                if (_choose != null)
                {
                    _choose.transform.localScale = value ? Vector3.one : Vector3.zero;
                }
                if (_label != null)
                {
                    _label.color = value ? _chooseColor : _normalColor;
                }
                if(PanelParent!=null)
                    PanelParent.gameObject.SetActive(value);
                _isOn = value;
            }
        }
    }
}
