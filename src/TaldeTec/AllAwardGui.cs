/*
 * Award list screen. Init builds the header asynchronously and binds the back button to close the
 * screen. Every Open publishes RefreshAwardsEvent so the award list is reloaded.
 */
using System;
using System.Runtime.CompilerServices;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using uFrame.Kernel;
using UnityEngine;

namespace TaldeTec
{
    public class AllAwardGui : BaseGui
    {
        public AllAwardGui()
        {
        }

        public override void Init()
        {
            base.Init();
            var refs = GetComponent<GameObjectRef>();
            OpenUiGameobject(refs);
            EventTriggerListener.Get(refs["Back"]).OnClick += Back_OnClick;
        }

        public override void Open()
        {
            base.Open();
            this.Publish(new RefreshAwardsEvent());
        }

        /// <summary>
        /// The header is titled only after its asynchronous creation finishes.
        /// </summary>
        private async void OpenUiGameobject(GameObjectRef refs)
        {
            var header = await GuiManager.Instance.CreateUIGameObject<GuiHeader>(refs["Header"].transform);
            header.Init(this, "我的奖励");
        }
        
       
        void Back_OnClick(GameObject obj)
        {
            GuiManager.Instance.Close(this);
        }
    }
}
