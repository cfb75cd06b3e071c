/*
 * Builds the About Us panel: Init adds a header, shows the app version and makes a text element
 * open a web page. Open and Close slide the panel horizontally with DOTween around the base
 * class's own show and hide.
 */
using UnityEngine;
using FensaBex.Common;
using DG.Tweening;
using UnityEngine.UI;

namespace FensaBex.TaldeTec.View
{
    public class AboutUsGui : BaseGui
    {
        public override void Init()
        {
            base.Init();
            var refs = GetComponent<GameObjectRef>();
            OpenHeader(refs);
            // The label reads "V" followed by Application.version, so version 1.2.0 shows as
            // "V1.2.0".
            refs["Edition"].GetComponent<Text>().text = string.Format("V{0}", Application.version); 
            FensaBex.Common.EventTriggerListener.Get(refs["AppText"]).OnClick += delegate(GameObject o) {
                Application.OpenURL("http://www.fensabex.example");
             };
        }
        /// <summary>
        /// This is async void, so Init returns before the header exists; the header is created
        /// under the "Header" reference and then bound to this panel.
        /// </summary>
        async void OpenHeader(GameObjectRef refs)
        {
            var header = await GuiManager.Instance.CreateUIGameObject<GuiHeader>(refs["Header"].transform);
            header.Init(this, "关于我们");
        }
        public override void Open()
        {
            _rectTransform.gameObject.SetActive(false);
            _rectTransform.DOAnchorPosX(-1000f, 0f).OnComplete(()=> {
                base.Open();
            });
            _rectTransform.DOAnchorPosX(0, 0.35f);
        }

        public override void Close()
        {
            _rectTransform.DOAnchorPosX(-1000f, 0.35f).OnComplete(() => {
                base.Close();
            });
        }
    }
}
