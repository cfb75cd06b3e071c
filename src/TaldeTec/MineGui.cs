/*
 * Drives the profile tab. Once the uFrame kernel has loaded, each tile named in the GameObjectRef
 * opens its own screen through GuiManager. Two event subscriptions let other code refresh the user
 * icon or open the award list. The subscriptions are tied to this component with DisposeWith.
 * Every enable refreshes the icon and publishes RefreshUserGradeEvent so grade listeners can
 * update.
 */
using FensaBex.TaldeTec.View;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using uFrame.Kernel;
using FensaBex.Common;

namespace TaldeTec
{
    public class MineGui:uFrameComponent
    {
        public UserIconView UserIconView;
       
        public MineGui()
        {
            
        }

        public override void KernelLoaded()
        {
            base.KernelLoaded();
            var refs = GetComponent<GameObjectRef>();
            // Each key must match an entry in the attached GameObjectRef; none of the handlers
            // reads its GameObject argument.
            EventTriggerListener.Get(refs["UserInfoFrame"]).OnClick += UserInfoFrame_OnClick;
            EventTriggerListener.Get(refs["GradeFrame"]).OnClick += GradeFrame_OnClick;
            EventTriggerListener.Get(refs["Shop"]).OnClick += Shop_OnClick;
            EventTriggerListener.Get(refs["MyAwardFrame"]).OnClick += MyAwardFrame_OnClick;
            EventTriggerListener.Get(refs["SignetFrame"]).OnClick += SignetFrame_OnClick;
            EventTriggerListener.Get(refs["MyLevel"]).OnClick += MyLevel_OnClick;
            EventTriggerListener.Get(refs["Report"]).OnClick += Report_OnClick;

            this.OnEvent<RefreshUserIconEvent>().Subscribe(RefreshIcon).DisposeWith(this);
            // Reuses the award tile handler with a null argument, which works because
            // MyAwardFrame_OnClick never reads obj.
            this.OnEvent<OpenMineAwarEvent>().Subscribe(p =>
            {
                MyAwardFrame_OnClick(null);
            }).DisposeWith(this);
        }

        public void OnEnable()
        {
            // Runs on every activation, not only the first, so the icon and grade refresh each
            // time the tab is shown; unlike RefreshIcon, it does not check UserIconView for null.
            UserIconView.RefreshData();
            Publish<RefreshUserGradeEvent>(new RefreshUserGradeEvent());
        }

        private void Update()
        {
            
        }

        private void RefreshIcon(RefreshUserIconEvent evt)
        {
            // Skips the refresh when the view reference is null.
            if(UserIconView!=null)
            UserIconView.RefreshData();
        }

        private void UserInfoFrame_OnClick(GameObject obj)
        {
            print("设置个人信息");
            GuiManager.Instance.Open<SetUserInfoGui>();
        }

        private void GradeFrame_OnClick(GameObject obj)
        {
            print("神奇币");
            GuiManager.Instance.Open<GradeTaskTypeGui>();
        }
        private void Shop_OnClick(GameObject obj)
        {
            print("交易详情");
            GuiManager.Instance.Open<MyGradeRecordGui>();
        }
        private void MyAwardFrame_OnClick(GameObject obj)
        {
            print("我的奖励");
            GuiManager.Instance.Open<AllAwardGui>();
        }
        private void SignetFrame_OnClick(GameObject obj)
        {
            print("时光护照");
            GuiManager.Instance.Open<AccomplishmentGui>();
        }
        private void MyLevel_OnClick(GameObject obj)
        {
            print("我的等级");
            GuiManager.Instance.Open<PlayLevelGui>();
        }
        private void Report_OnClick(GameObject obj)
        {
            print("旅行报告");
            // Unlike the other tiles, Report opens no screen; it shows a toast and plays the click
            // sound.
            Toast.Instance.ShowMessage("暂未开放");
            AudioManager.Instance.PlayAudio("click");
        }
    }
}
