/*
 * Holds a guide button's category, label and two icon images, and passes IsOn through to the
 * ToggleButton on the same object.
 */
using System;
using FensaBex.Common;
using TaldeTec.SimpleClasses;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class GuideBtnItem : MonoBehaviour
    {
        public PlaceType Type;
        public Text Name;
        public Image Normal;
        public Image Choose;
        /// <summary>
        /// Works only after Awake has run, since _toggleBtn is assigned only there.
        /// </summary>
        public bool IsOn
        {
            get => _toggleBtn.IsOn;
            set => _toggleBtn.IsOn = value;
        }

        private ToggleButton _toggleBtn;

        private void Awake()
        {
            _toggleBtn = GetComponent<ToggleButton>();
        }
    }
}
