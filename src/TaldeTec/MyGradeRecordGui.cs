/*
 * A sliding record screen whose Left and Right buttons publish NextRecordEvent with a direction,
 * leaving the paging to subscribers. Open and Close use the same -1000 to 0 slide as the other
 * panels, and Open also announces itself with OpenMyGradeRecordEvent.
 */
using DG.Tweening;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using UnityEngine;

namespace TaldeTec
{
    public class MyGradeRecordGui:BaseGui
    {
        public MyGradeRecordGui()
        {

        }

        public override void Init()
        {
            base.Init();
            var refs = GetComponent<GameObjectRef>();
            OpenHeader(refs);
            
            EventTriggerListener.Get(refs["Left"]).OnClick += Left_OnClick;
            EventTriggerListener.Get(refs["Right"]).OnClick += Right_OnClick;
        }

        private async void OpenHeader(GameObjectRef refs)
        {
            GuiHeader header =
                    await GuiManager.Instance.CreateUIGameObject<GuiHeader>(refs["Header"].transform);
            header.Init(this, "我的交易", GuiHeader.BackType.Normal);
        }

        public override void Open()
        {
            _rectTransform.gameObject.SetActive(false);
            _rectTransform.DOAnchorPosX(-1000, 0).OnComplete(() =>
            {
                base.Open();
                // Refresh runs after base.Open inside the callback, so it acts on the opened
                // panel.
                Refresh();
            });
            _rectTransform.DOAnchorPosX(0, 0.35f);
            // Published at once, before the tween callback has run base.Open and Refresh.
            Publish<OpenMyGradeRecordEvent>(new OpenMyGradeRecordEvent());
        }

        public override void Close()
        {
            _rectTransform.DOAnchorPosX(-1000, 0.35f).OnComplete(() =>
            {
                base.Close();
            });
        }

        private void Left_OnClick(GameObject obj)
        {
            print("Left");
            // Only the direction is sent; which record comes next is decided by whoever handles
            // the event.
            Publish<NextRecordEvent>(new NextRecordEvent(){Type = NextRecordType.Left});
        }

        private void Right_OnClick(GameObject obj)
        {
            print("Right");
            Publish<NextRecordEvent>(new NextRecordEvent(){Type = NextRecordType.Right});
        }
    }
}
