/*
 * Full-screen accomplishment list that builds its header asynchronously and slides in and out on
 * the left using DOTween on the panel's anchored x position.
 */
using DG.Tweening;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using UnityEngine;

namespace TaldeTec
{
    public class AccomplishmentGui : BaseGui
    {
        public RectTransform Content { get; private set; }

        public override void Init()
        {
            base.Init();
            var refs = GetComponent<GameObjectRef>();
            // OpenHeader is not awaited, so Init returns before the header exists.
            OpenHeader(refs);
            Content = refs["Content"].GetComponent<RectTransform>();
        }

        private async void OpenHeader(GameObjectRef refs)
        {
            var header = await GuiManager.Instance.CreateUIGameObject<GuiHeader>(refs["Header"].transform, true);
            header.Init(this, "时光护照之鼓浪屿", GuiHeader.BackType.Normal);
        }

        public override void Open()
        {
            _rectTransform.gameObject.SetActive(false);
            // A zero-length tween snaps the panel to x = -1000, and base.Open and Refresh run when
            // it completes. The second tween then slides the panel back to 0 over 0.35 s.
            _rectTransform.DOAnchorPosX(-1000, 0f).OnComplete(() =>
            {
                base.Open();
                Refresh();
            });
            _rectTransform.DOAnchorPosX(0, 0.35f);
        }
        public override void Close()
        {
            // base.Close runs only after the 0.35 s slide-out finishes.
            _rectTransform.DOAnchorPosX(-1000, 0.35f).OnComplete(() =>
            {
                base.Close();
            });
        }
    }
}
