/*
 * Drives the activity share button. On Awake it wires the button click, resolves
 * ActivityShareService and fills the reward label from the first share record. A click asks the
 * service whether sharing is still allowed; if so, the assigned SharePicture goes to
 * CaptureScreenService, whose callback FinishShot opens a ThirdShareGui for QZone and WeChat
 * Moments. When that GUI reports success, the service is told the share is complete and a toast
 * reports the result. The ThirdShareGui is created once, and its success handler is removed in
 * Unbind.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using cn.sharesdk.unity3d;
using FensaBex.Common;
using UnityEngine;
using FensaBex.TaldeTec.View;
using UnityEngine.UI;
using UniRx;

namespace TaldeTec
{
    public class Activity_Share : Activity_ShareBase
    {
        public Texture2D SharePicture;
        private GameObject shareBtn;
        private Image shareBG;
        private Text rewardTxt;

        private ActivityShareService ActivityShareService;
        private ThirdShareGui ThirdShareGui;
        

        public override void Awake()
        {
            // Child objects are looked up by name through GameObjectRef, so "ShareBtn", "ShareBG"
            // and "Reward" must exist under this object.
            var tr= transform.GetComponent<GameObjectRef>();
            shareBtn = tr["ShareBtn"].gameObject;
            shareBG = tr["ShareBG"].GetComponent<Image>();
            rewardTxt = tr["Reward"].GetComponent<Text>();

            EventTriggerListener.Get(shareBtn).OnClick += OnClick;

            ActivityShareService = uFrame.Kernel.uFrameKernel.Container.Resolve<ActivityShareService>();
            InitData();
        }

        private async void InitData()
        {
            var dto = await GetActivityShare();
            // Rewards is read as a '|' separated string, and the third part is shown only when the
            // first two parts are both "1". For example, "1|1|50" sets the label to 50, while a
            // null dto or other values leave the label unchanged.
            if (dto != null && dto.Rewards.Split('|')[0] == "1" && dto.Rewards.Split('|')[1] == "1")
            {
                rewardTxt.text = string.Format("{0}", dto.Rewards.Split('|')[2]);
            }
        }

        public override void Bind(uFrame.MVVM.Views.ViewBase view)
        {
            base.Bind(view);
        }

        public override void Unbind(uFrame.MVVM.Views.ViewBase viewBase)
        {
            base.Unbind(viewBase);
            if (ThirdShareGui != null)
            {
                ThirdShareGui.shareSuccess -= OnShareSuccess;
            }
        }

        private async void OnClick(GameObject obj)
        {
          
            var num = await ActivityShareIsComplete();

            if (num)
            {
                // When sharing is allowed but no SharePicture is assigned, the click does nothing.
                if (SharePicture != null)
                {
                    AudioManager.Instance.PlayAudio("click");
                    CaptureScreenService.Instance.SharePicture(SharePicture, "ActivitySharePicture.png",FinishShot);
                }
            }
            else
            {
                Toast.Instance.ShowMessage("今日分享次数已达到上限");
            }

        }

        void FinishShot(string v1,Texture2D t2d)
        {
                print(@"----finish");
                InitShare(v1);
            
        }

        private async void InitShare(string v1)
        {

            if (ThirdShareGui == null)
            {
                // Created lazily under the great-grandparent of this object and reused afterwards,
                // so the success handler is attached only once.
                ThirdShareGui = await GuiManager.Instance.CreateUIGameObject<ThirdShareGui>(this.transform.parent.parent.parent,false);
                ThirdShareGui.shareSuccess += OnShareSuccess;
            }
            ThirdShareGui.SetPlatformType(new List<PlatformType>() { PlatformType.QZone, PlatformType.WeChatMoments});

            ThirdShareGui.SetCommonArgs(2, "", "", "", "", "", "", v1, "", "");
            ThirdShareGui.InitData();
            ThirdShareGui.PlayShare();

        }

        void OnShareSuccess()
        {
            print("分享完成返回");
            SetActivityShareComplete();
        }

        private async Task<ActivityShareDto> GetActivityShare()
        {
            var list = await ActivityShareService.GetActivityShares();
            if (list != null && list.Count >= 1)
            {
                var dto = list[0];
                return dto;
            }
            return null;
        }

        private async void SetActivityShareComplete()
        {
            var num = await ActivityShareService.SetActivityShareComplete();
            // A ShareTotalNums of 1 gets the reward-by-mail message, and any other count gets a
            // plain success toast.
            if (num.Result.ShareTotalNums == 1)
            {
                FensaBex.Common.Toast.Instance.ShowMessage("奖励已通过邮件发送，请及时查收");
            }
            else
            {
                FensaBex.Common.Toast.Instance.ShowMessage("发送成功");
            }
        }
        private async Task<bool> ActivityShareIsComplete()
        {
            var result = await ActivityShareService.GetActivityShareIsComplete();
            return result;
        }


    }
}
