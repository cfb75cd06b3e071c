/*
 * A sliding screen with four type buttons under a header. Init builds the header and binds the
 * buttons: three open ActivityGui with a numeric argument and the fourth only shows a toast. Open
 * and Close animate the panel's x anchor between -1000 and 0 over 0.35 seconds and call the base
 * Open and Close from tween callbacks.
 */
using FensaBex.TaldeTec.View;
using UnityEngine;
using DG.Tweening;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


namespace TaldeTec
{
    public class GradeTaskTypeGui : BaseGui
    {
        public GradeTaskTypeGui()
        {

        }

        public override void Init()
        {
            base.Init();
            var refs = GetComponent<GameObjectRef>();
            // OpenHeader is async void and is not awaited, so the header may be created and
            // initialised after Init returns; the button bindings below do not depend on it.
            OpenHeader(refs);
           
            EventTriggerListener.Get(refs["Type1"]).OnClick += Type1_OnClick;
            EventTriggerListener.Get(refs["Type2"]).OnClick += Type2_OnClick;
            EventTriggerListener.Get(refs["Type3"]).OnClick += Type3_OnClick;
            EventTriggerListener.Get(refs["Type4"]).OnClick += Type4_OnClick;
        }

        private async void OpenHeader(GameObjectRef refs)
        {
            GuiHeader header =
                    await GuiManager.Instance.CreateUIGameObject<GuiHeader>(refs["Header"].transform);
            header.Init(this, "神奇币获取", FensaBex.TaldeTec.View.GuiHeader.BackType.Normal);
        }


        public override void Open()
        {
            // The panel is hidden and snapped to x = -1000 by a zero-duration tween whose callback
            // runs base.Open; the second tween then slides it to x = 0 over 0.35 seconds.
            _rectTransform.gameObject.SetActive(false);
            _rectTransform.DOAnchorPosX(-1000, 0).OnComplete(() =>
            {
                base.Open();
            });
            _rectTransform.DOAnchorPosX(0, 0.35f);
        }

        public override void Close()
        {
            // base.Close runs only after the 0.35-second slide offscreen finishes, so the panel
            // stays visible while it moves.
            _rectTransform.DOAnchorPosX(-1000, 0.35f).OnComplete(() =>
            {
                base.Close();
            });
        }

        private void Back_OnClick(GameObject obj)
        {
            GuiManager.Instance.Close(this);
        }

        private void Type1_OnClick(GameObject obj)
        {
            // The mapping from button to argument is not in order: Type1 passes 2, Type2 passes 3,
            // Type3 passes 1.
            GuiManager.Instance.Open<ActivityGui>(2);
        }

        private void Type2_OnClick(GameObject obj)
        {
            GuiManager.Instance.Open<ActivityGui>(3);
        }
        private void Type3_OnClick(GameObject obj)
        {
            GuiManager.Instance.Open<ActivityGui>(1);
        }
        private void Type4_OnClick(GameObject obj)
        {
            Toast.Instance.ShowMessage("暂未开放");
        }
    }
}
