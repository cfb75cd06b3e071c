/*
 * Runs the share screen. Each share button records a target platform, captures a region of the
 * screen and hands the saved image path to ShareService. Capture finishes asynchronously, so the
 * platform is kept in a field until FinishShot runs. FinishShot subscribes to the success, failure
 * and cancel events, and whichever handler fires detaches all three. Pop fills in the app name,
 * and BackBtn closes the share GUI.
 */
using UnityEngine;
using UniRx;
using uFrame.IOC;
using uFrame.MVVM.Services;



namespace TaldeTec
{
    public class ShareMainController : ShareMainControllerBase
    {
		#region Fields
		
		/// <summary>
		/// Written by each Share handler just before CreatePic and read later in FinishShot, so
		/// only the latest choice counts.
		/// </summary>
		private cn.sharesdk.unity3d.PlatformType _platformType;
        #endregion
        #region Constructors
        public override void InitializeShareMain(ShareMainViewModel viewModel)
        {
            base.InitializeShareMain(viewModel);
        }
        
        public override void Pop(ShareMainViewModel viewModel)
        {
            base.Pop(viewModel);
            viewModel.appName = Application.productName;
        }
        #endregion

        #region Public Methods

        private void CreatePic()
        {
            // GameObject.Find returns null when no object named ShareGuiBG exists, and this line
            // then throws.
            var rect=GameObject.Find("ShareGuiBG").GetComponent<RectTransform>();
            Debug.Log(rect.sizeDelta);
            // Capture starts at (32, 200) and uses the panel's size. For example, a 600x800 panel
            // covers x 32 to 632 and y 200 to 1000.
            var texRect=new Rect(32, 200, rect.rect.width, rect.rect.height);
            Publish(new TriggerCommonTaskEvent
            {
                CommonTask = CommonTask.Share
            });
            // FinishShot receives the saved image path and the captured texture.
            CaptureScreenService.Instance.SetScreenShot(texRect, FinishShot);
        }

        public override void ShareWX(ShareMainViewModel viewModel)
        {
            base.ShareWX(viewModel);
            // Must be assigned before CreatePic, because FinishShot reads it only after the
            // capture completes.
            _platformType = cn.sharesdk.unity3d.PlatformType.WeChat;
            CreatePic();

        }

        public override void ShareQQ(ShareMainViewModel viewModel)
        {
            base.ShareQQ(viewModel);
            _platformType = cn.sharesdk.unity3d.PlatformType.QQ;
            CreatePic();
        }

        public override void ShareWEIBO(ShareMainViewModel viewModel)
        {
            base.ShareWEIBO(viewModel);
            _platformType = cn.sharesdk.unity3d.PlatformType.SinaWeibo;
            CreatePic();
        }

        public override void ShareWXFriend(ShareMainViewModel viewModel)
        {
            base.ShareWXFriend(viewModel);
            _platformType = cn.sharesdk.unity3d.PlatformType.WeChatMoments;
            CreatePic();
        }

        private void FinishShot(string v1, Texture2D t2d)
        {
            // Handlers are attached before SetShare so that an outcome raised during the call is
            // still caught.
            ShareService.Instance.ShareFail += OnShareFail;
            ShareService.Instance.ShareSuccess += OnShareSuccess;
            ShareService.Instance.ShareCancel += OnShareCancel;
            ShareService.Instance.SetShare(_platformType, ShareService.Instance.SetImagePath(v1));

        }

        private void OnShareSuccess()
        {
            FensaBex.Common.Toast.Instance.ShowMessage("分享成功");
            // Detaching here stops the next FinishShot from stacking a second copy of each
            // handler.
            ClerShareEvents();
        }
        private void OnShareFail()
        {
            FensaBex.Common.Toast.Instance.ShowMessage("分享失败");
            ClerShareEvents();
        }
        private void OnShareCancel()
        {
            ClerShareEvents();
        }

        private void ClerShareEvents()
        {
            // Each check skips removal from an event that has no subscribers.
            if (ShareService.Instance.ShareFail != null)
            {
                ShareService.Instance.ShareFail -= OnShareFail;
            }
            if (ShareService.Instance.ShareSuccess != null)
            {
                ShareService.Instance.ShareSuccess -= OnShareSuccess;
            }
            if (ShareService.Instance.ShareCancel != null)
            {
                ShareService.Instance.ShareCancel -= OnShareCancel;
            }
        }

        public override void BackBtn(ShareMainViewModel viewModel)
        {
            base.BackBtn(viewModel);
            FensaBex.Common.GuiManager.Instance.Close("ShareGui");
        }
        #endregion
    }
}
