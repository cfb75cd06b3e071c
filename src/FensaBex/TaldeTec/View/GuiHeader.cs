/*
 * Header bar for a GUI panel. Awake places and sizes it below the safe-area top margin. Init sets
 * the title, hooks the back button to optionally close the owning panel and then run BackHandle,
 * and shows one of two back-button looks. Visibility is switched by scaling transforms between
 * zero and one. HasBackBtn must be set before Init, because Init adds the back-button click only
 * when it is true.
 */
using System;
using FensaBex.Common;
using TaldeTec;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.UI;

namespace FensaBex.TaldeTec.View
{
    public class GuiHeader : uFrameComponent
    {
        public enum BackType
        {
            Normal,
            Blod
        }

        [SerializeField] private Text _title;

        [SerializeField] private GameObject _backBtnGo;

        /// <summary>
        /// Init expects at least two entries: index 0 is shown for Normal and index 1 for Blod.
        /// </summary>
        [SerializeField] private GameObject[] _backType;


        private bool hasBackBtn = true;
        public Action BackHandle;

        /// <summary>
        /// When true, a back click closes the panel passed to Init before BackHandle runs.
        /// </summary>
        [HideInInspector]
        public bool DoClose = true;

        [HideInInspector]
        public bool HasBackBtn
        {
            get { return hasBackBtn; }
            set
            {
                if (_backBtnGo != null)
                    _backBtnGo.transform.localScale = value ? Vector3.one : Vector3.zero;
                hasBackBtn = value;
            }
        }

        protected void Awake()
        {
            transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, SafeAreaPanel.TopMagin);
            // The height is 132 plus the top margin, so a margin of 44 gives 176.
            transform.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 44 * 3 + SafeAreaPanel.TopMagin);
        }

        public void Init(BaseGui ui, string title, BackType type = BackType.Normal)
        {
            SetTitle(title);

            if (HasBackBtn)
            {
                // Each Init call adds another handler, so after two calls one click closes and
                // invokes twice.
                EventTriggerListener.Get(_backBtnGo).OnClick += o =>
                {
                    if (DoClose) ui?.Close();
                    BackHandle?.Invoke();
                };
            }

            if (type == BackType.Normal)
            {
                _backType[0].transform.localScale = Vector3.one;
                _backType[1].transform.localScale = Vector3.zero;
            }
            else if (type == BackType.Blod)
            {
                _backType[0].transform.localScale = Vector3.zero;
                _backType[1].transform.localScale = Vector3.one;
            }
        }

        public void Show()
        {
            transform.localScale = Vector3.one;
        }

        public void Hide()
        {
            transform.localScale = Vector3.zero;
        }

        public void SetTitle(string title)
        {
            _title.text = title;
        }

        public void SetOtherBtnClick(GameObject obj, Action<GameObject> callback)
        {
            // Passing true keeps obj's world position when it is reparented under the header.
            obj.transform.SetParent(transform, true);
            EventTriggerListener.Get(obj).OnClick += callback;
        }
    }
}
