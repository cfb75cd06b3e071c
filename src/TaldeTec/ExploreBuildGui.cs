/*
 * Shows the build screen for one explore id. SetArgs hides the head icon and starts an
 * asynchronous load of the exploration event, which fills the title, introduction and icon when it
 * arrives. The back button closes the screen through GuiManager.
 */
using Assets.Code.Common.SimpleClasses;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class ExploreBuildGui : BaseGui
    {
        #region --域成员--

        private Text title;

        private Text buildIntro;

        private Image headIcon;

        private GameObject backBtn;
        private int exploreId;
        #endregion

        #region --系统方法--

        public override void Init()
        {
            base.Init();
            var view = GetComponent<GameObjectRef>();
            title = view["Title"].GetComponent<Text>();

            backBtn = view["BackBtn"];

            EventTriggerListener.Get(backBtn).OnClick += OnClick;

            headIcon = view["Head"].GetComponent<Image>();
            buildIntro = view["EventIntro"].GetComponent<Text>();
        }

        public override void SetArgs()
        {
            base.SetArgs();
            var color = headIcon.color;
            // The icon is made transparent so the previous image is not visible while the new one
            // loads.
            headIcon.color = new Vector4(color.r, color.g, color.b, 0);
            exploreId = int.Parse(args[0].ToString());
            SetInfo();
        }

        private async void SetInfo()
        {
            // If no event is found, the texts keep their previous values and the icon stays
            // transparent.
            var obj = await ExploreEventService.Instance.GetExploreEventByExploreId(exploreId);
            if (obj != null)
            {
                title.text = obj.Name;
                buildIntro.text = obj.EventIntroduction;
                await ServiceTools.ShowIcon(headIcon, obj.BuildImage);
                // Opacity returns only after ShowIcon completes; Vector4.one also resets the tint
                // to white.
                headIcon.color = Vector4.one;
                headIcon.SetNativeSize();
            }
        }
        #endregion
        #region --方法-

        protected override void OnDestroy()
        {
            // Removes the click handler added in Init.
            EventTriggerListener.Get(backBtn).OnClick -= OnClick;
        }

        public override void Close()
        {
            base.Close();
        }
        /// <summary>
        /// 事件回调;
        /// </summary>
        private void OnClick(GameObject obj)
        {
            GuiManager.Instance.Close(this);
        }
        #endregion
    }
}
