/*
 * Implements the invite panel's share flow. Awake finds the share button and resolves
 * ActivityInviteService from the kernel container. The first click creates a share GUI
 * asynchronously, configures it with two platform types and fixed text, then plays it. A
 * successful share calls the service to mark the invite complete and shows a toast that depends on
 * the returned count. Closing the share GUI unhooks its handlers and drops the reference, so the
 * next click builds a new one.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UniRx;
using FensaBex.Common;


namespace TaldeTec
{   
    public class Activity_CommonTask : Activity_CommonTaskBase
    {
        public override void Awake()
        {
            base.Awake();
        }
    }
    
    public class Activity_Invite : Activity_InviteBase
    {
        public Texture2D ShareIcon;
        
        private GameObject ShareBtn;
        private ThirdShareGui ThirdShareGui;
        private ActivityInviteService ActivityInviteService;

        public override void Awake()
        {
            base.Awake();
            InitUI();
        }

        public override void Bind(ViewBase view)
        {
            base.Bind(view);
        }

        public override void Unbind(ViewBase viewBase)
        {
            base.Unbind(viewBase);
            
            // ThirdShareGui is null until the first click and again after a close, so the guard
            // avoids unsubscribing from nothing.
            if (ThirdShareGui != null)
            {
                ThirdShareGui.shareSuccess -= OnShareSuccess;
            }
        }

        #region 初始化UI
        private void InitUI()
        {
            // Throws if the child named ShareBtn is missing, because Find returns null before
            // .gameObject is read.
            ShareBtn = transform.Find("ShareBtn").gameObject;
            EventTriggerListener.Get(ShareBtn).OnClick += onShareBtn;

            ActivityInviteService = uFrameKernel.Container.Resolve<ActivityInviteService>();
        }
        #endregion

        async void onShareBtn(GameObject obj)
        {
            if (ThirdShareGui == null)
            {
                // Handlers are attached only when the GUI is created. A reused instance already
                // has them, so they are not added twice.
                ThirdShareGui = await GuiManager.Instance.CreateUIGameObject<ThirdShareGui>(transform.parent.parent.parent, false);
                ThirdShareGui.shareSuccess += OnShareSuccess;
                ThirdShareGui.shareClose += OnShareClose;

            }
            // Platform, text and init calls run on every click, so a reused GUI is set up again
            // before PlayShare.
            ThirdShareGui.SetPlatformType(new List<cn.sharesdk.unity3d.PlatformType>(){cn.sharesdk.unity3d.PlatformType.WeChat, cn.sharesdk.unity3d.PlatformType.QQ});
            ThirdShareGui.SetCommonArgs(4, "查攻略，看游记，聊古今，一起玩转老城厢AR神奇之旅", "邂逅老城厢", string.Empty, "http://download.fensabex.cn/laochengxiang", "http://download.fensabex.cn/laochengxiang", string.Empty, string.Empty, "ShareIcon", string.Empty);
            ThirdShareGui.InitData();
            ThirdShareGui.PlayShare();
        }

        /// <summary>
        /// Unsubscribing and then nulling the field makes the next click create and wire a fresh
        /// GUI.
        /// </summary>
        private void OnShareClose()
        {
            ThirdShareGui.shareSuccess -= OnShareSuccess;
            ThirdShareGui.shareClose -= OnShareClose;
            ThirdShareGui = null;
        }

        private void OnShareSuccess()
        {
            SetActivityShareComplete();
        }

        async void SetActivityShareComplete()
        {
            var result = await ActivityInviteService.SetActivityInviteComplete();
            // A total of exactly 1 gets the reward-mail message. Any other total gets the generic
            // success message.
            if (result.Result.InviteTotalNums == 1)
            {
                Toast.Instance.ShowMessage("奖励已通过邮件发送，请及时查收");
            }
            else
            {
                Toast.Instance.ShowMessage("发送成功");
            }
        }

        async Task<bool> ActivityInviteIsComplete()
        {
            var result = await ActivityInviteService.GetActivityInviteIsComplete();

            return result;
        }
    }
    
    public class Activity_OnlineReward : Activity_OnlineRewardBase
    {
    }
}
