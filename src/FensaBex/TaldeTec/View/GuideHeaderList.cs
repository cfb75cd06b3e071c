/*
 * Builds a two-level header tab bar from template objects in the scene. The top row has one button
 * per PlaceTypeName entry, and a hidden second row has one per PlaceGuideTypeName entry; both rows
 * are centred at 125-unit spacing. Clicking a top button moves the selection background to it.
 * Choosing PlaceType.Place reveals the second row and re-selects the remembered guide button; any
 * other type hides that row and publishes SwitchTopEvent. The click handlers share topPlane and
 * clickGuideBtn, and Init must run before OpenHeader, any click or OnDestroy.
 */
using System.Collections.Generic;
using FensaBex.Common;
using TaldeTec;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.UI;

namespace FensaBex.TaldeTec.View
{
    public class GuideHeaderList : uFrameComponent
    {
        /// <summary>
        /// Entry order fixes each top button's index, which HeaderBtn_OnClick casts straight to
        /// PlaceType.
        /// </summary>
        private string[] PlaceTypeName = new string[] { "发现", "导览" };
        /// <summary>
        /// HeaderGuideBtn_OnClick casts entry i to PlaceType value i + 1, so this order decides
        /// which type each guide button publishes.
        /// </summary>
        private string[] PlaceGuideTypeName = new string[] { "景点", "租借", "公厕", "交通" };
        
        /// <summary>
        /// Holds the last selected type, written by both click handlers and sent in every
        /// SwitchTopEvent.
        /// </summary>
        private PlaceType topPlane;
        private global::TaldeTec.MoveTo _selectBgMoveTo;
        private List<GameObject> _headerBtns;
        private List<GameObject> _headerGuideBtns;
        private GameObject headerGuideBtn;
        private GameObject guideBg;
        /// <summary>
        /// Holds the selected guide button, which is re-selected whenever the Place top type is
        /// chosen.
        /// </summary>
        private GameObject clickGuideBtn;

        public void Init()
        {
            GameObjectRef gameObjectRef = GetComponent<GameObjectRef>();
            _selectBgMoveTo = gameObjectRef["SelectedBg"].GetComponent<global::TaldeTec.MoveTo>();

            int len = PlaceTypeName.Length;
            _headerBtns = new List<GameObject>();
            for (int i = 0; i < len; i++)
            {
                GameObject text = null;
                // The scene's template button becomes entry 0 and the selection background starts
                // on it; later entries are clones of it.
                if (i == 0)
                {
                    text = gameObjectRef["HeaderBtn"];
                    _selectBgMoveTo.Move(text.transform);
                }
                else
                {
                    text = Instantiate(gameObjectRef["HeaderBtn"].gameObject);
                }

                text.transform.GetComponent<Text>().text = PlaceTypeName[i];
                text.transform.SetParent(gameObjectRef["HeaderBtn"].transform.parent, false);
                // Centres the row with integer arithmetic: with two entries, 125 * 1 / 2 is 62,
                // giving x = -62 and 63.
                text.transform.localPosition = new Vector3((0 - 125 * (len - 1) / 2 + i * 125), 0, 0);
                _headerBtns.Add(text);
                EventTriggerListener.Get(text).OnClick += HeaderBtn_OnClick;
            }

            _headerGuideBtns = new List<GameObject>();
            // This is the parent of all guide buttons, so the whole second row is shown or hidden
            // as one group.
            headerGuideBtn = gameObjectRef["HeaderGuideBtn"].transform.parent.gameObject;
            guideBg = gameObjectRef["GuideBg"].gameObject;

            for (int i = 0; i < PlaceGuideTypeName.Length; i++)
            {
                GameObject text = null;
                if (i == 0)
                {
                    text = gameObjectRef["HeaderGuideBtn"];
                    // The first guide button is the initial selection.
                    clickGuideBtn = text;
                }
                else
                {
                    text = Instantiate(gameObjectRef["HeaderGuideBtn"].gameObject);
                }

                text.transform.GetComponent<Text>().text = PlaceGuideTypeName[i];
                // Every guide button starts black; HeaderGuideBtn_OnClick turns the selected one
                // white.
                text.transform.GetComponent<Text>().color = Color.black;
                text.transform.SetParent(gameObjectRef["HeaderGuideBtn"].transform.parent, false);
                // Uses the same centring at y -85: with four entries, 125 * 3 / 2 = 187, giving x
                // = -187, -62, 63 and 188.
                text.transform.localPosition = new Vector3(0 - 125 * (PlaceGuideTypeName.Length - 1) / 2 + i * 125, -85, 0);
                _headerGuideBtns.Add(text);
                EventTriggerListener.Get(text).OnClick += HeaderGuideBtn_OnClick;
            }

            headerGuideBtn.SetActive(false);

            // Sizes the background as 10-unit gaps around 115-unit slots: (4 + 1) * 10 + 4 * 115 =
            // 510 wide, 55 high.
            guideBg.GetComponent<RectTransform>().sizeDelta = new Vector2(((float)(PlaceGuideTypeName.Length + 1) * 10 + (float)PlaceGuideTypeName.Length * 115), 55);
            guideBg.gameObject.SetActive(false);
        }

        public override void KernelLoaded()
        {
            base.KernelLoaded();
        }
        
        /// <summary>
        /// Unsubscribes the handlers from every button, which relies on Init having filled both
        /// lists.
        /// </summary>
        protected override void OnDestroy()
        {
            base.OnDestroy();
            for (int i = 0; i < _headerBtns.Count; i++)
            {
                EventTriggerListener.Get(_headerBtns[i]).OnClick -= HeaderBtn_OnClick;
            }
            for (int i = 0; i < _headerGuideBtns.Count; i++)
            {
                EventTriggerListener.Get(_headerGuideBtns[i]).OnClick -= HeaderGuideBtn_OnClick;
            }
        }

        private void Update()
        {
        }


        /// <summary>
        /// Does nothing unless both indices are below their button counts. For Place,
        /// HeaderBtn_OnClick first publishes for the remembered guide button, then the subType
        /// click publishes again.
        /// </summary>
        public void OpenHeader(int type, int subType)
        {
            if (_headerBtns.Count > type && _headerGuideBtns.Count > subType)
            {
                HeaderBtn_OnClick(_headerBtns[type]);
                if ((PlaceType)type == PlaceType.Place)
                {
                    HeaderGuideBtn_OnClick(_headerGuideBtns[subType]);
                }
            }

        }

        private void HeaderBtn_OnClick(GameObject obj)
        {
            // An object that is not in the list leaves topPlane at its previous value.
            for (int i = 0; i < _headerBtns.Count; i++)
            {
                if (_headerBtns[i] == obj)
                {
                    topPlane = (PlaceType)i;
                    break;
                }
            }

            _selectBgMoveTo.Move(_headerBtns[(int)topPlane].transform);

            // Here the reselection of clickGuideBtn does the publishing, so only other types
            // publish directly below.
            if (topPlane == PlaceType.Place)
            {
                if (_headerGuideBtns.Count > 0)
                {
                    HeaderGuideBtn_OnClick(clickGuideBtn);
                    headerGuideBtn.SetActive(true);
                    guideBg.SetActive(true);
                }
            }
            else
            {
                headerGuideBtn.SetActive(false);
                guideBg.SetActive(false);
                this.Publish(new global::TaldeTec.SwitchTopEvent() { topPlane = (int)topPlane });
            }
        }

        private void HeaderGuideBtn_OnClick(GameObject obj)
        {
            Debug.Log(obj.GetComponent<Text>().text);
            // The previous selection turns black unless it is the button clicked again.
            if (clickGuideBtn != obj)
            {
                clickGuideBtn.GetComponent<Text>().color = Color.black;
            }

            for (int i = 0; i < _headerGuideBtns.Count; i++)
            {
                if (_headerGuideBtns[i] == obj)
                {
                    // Guide index 0 maps to PlaceType value 1, index 1 to 2, and so on.
                    topPlane = (PlaceType)(i + 1);
                    clickGuideBtn = _headerGuideBtns[i];
                    clickGuideBtn.GetComponent<Text>().color = Color.white;
                    break;
                }
            }
            this.Publish(new global::TaldeTec.SwitchTopEvent() { topPlane = (int)topPlane });
        }

    }
}
