/*
 * Mirrors the sibling Toggle's state onto a Text. When IsFontStyle or IsColor is set, on switches
 * the text to bold or to the chosen colour, and off switches it back.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace FensaBex.Common
{
    [RequireComponent(typeof(Toggle))]
    public class QtToggleBold : MonoBehaviour
    {
        public Text TargetText;

        private Toggle _toggle;

        public bool IsFontStyle;
        public bool IsColor;

        [SerializeField]
        private Color _normalColor;
        [SerializeField]
        private Color _chooseColor;

        private void Awake()
        {
            _toggle = GetComponent<Toggle>();
            if (_toggle != null)
            {
                _toggle.onValueChanged.AddListener(OnToggle);
                // Applied once in Awake so the text matches the toggle's starting state before any
                // change.
                OnToggle(_toggle.isOn);
            }
            else
            {
                Debug.LogError("找不到 Toggle.");
            }
        }

        public void OnToggle(bool state)
        {
            // With no TargetText, the call does nothing.
            if (TargetText != null)
            {
                if (IsFontStyle)
                {
                    TargetText.fontStyle = state ? FontStyle.Bold : FontStyle.Normal;
                }
                if (IsColor)
                {
                    TargetText.color = state ? _chooseColor : _normalColor;
                }
            }
        }
    }
}
