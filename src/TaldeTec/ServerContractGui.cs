/*
 * Shows the service agreement panel under a header, sliding it in from x = -1000 and back out over
 * 0.35 seconds.
 */
using DG.Tweening;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using UnityEngine;

namespace TaldeTec
{
    public class ServerContractGui:BaseGui
    {
        public ServerContractGui()
        {
            
        }

        public override void Init()
        {
            base.Init();

            var refs = GetComponent<GameObjectRef>();
            OpenHeader(refs);

            // Besides the header's own back control, a separate Back object closes the panel
            // through GuiManager.
            EventTriggerListener.Get(refs["Back"]).OnClick += Back_OnClick;
        }

        private async void OpenHeader(GameObjectRef refs)
        {
            GuiHeader header =
                    await GuiManager.Instance.CreateUIGameObject<GuiHeader>(refs["Header"].transform);
            header.Init(this, "服务协议", GuiHeader.BackType.Normal);
        }

        public override void Open()
        {
            _rectTransform.gameObject.SetActive(false);
            _rectTransform.DOAnchorPosX(-1000, 0).OnComplete(() =>
            {
                base.Open();
            });
            _rectTransform.DOAnchorPosX(0, 0.35f);
        }

        public override void Close()
        {
            // base.Close is deferred until the slide offscreen has finished.
            _rectTransform.DOAnchorPosX(-1000, 0.35f).OnComplete(() =>
            {
                base.Close();
            });
        }

        private void Back_OnClick(GameObject obj)
        {
            GuiManager.Instance.Close(this);
        }
    }
}
