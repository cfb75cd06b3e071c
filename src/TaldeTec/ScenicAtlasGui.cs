/*
 * Atlas page that requests more content when scrolled low and relays likes as published events.
 * When scrolling stops, Roll shows the More hint near the low end of the range. If a refresh is
 * allowed, Roll also publishes RefreAtlasEvent; the flag is re-armed 0.2 seconds after
 * RefreshAtlasOverEvent arrives. SetArgs publishes the atlas id taken from args[0].
 */
using System;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using uFrame.Kernel;
using UniRx;
using UnityEngine;

namespace TaldeTec
{
    public class ScenicAtlasGui : BaseGui
    {
        public ScrollRectMe ScrollRect;
        public Transform Top;
        public Transform Bottom;


        /// <summary>
        /// This flag defaults to false, so Roll sends no RefreAtlasEvent until a
        /// RefreshAtlasOverEvent has been received.
        /// </summary>
        bool _canRefresh;
        GameObject _more;

        Vector3 _start;
        public override void Init()
        {
            base.Init();

            GameObjectRef refs = GetComponent<GameObjectRef>();
            OpenHeader(refs);
            ScrollRect.OnStopScrollCallback += Roll;
            _more = refs["More"];
            this.OnEvent<RefreshAtlasOverEvent>().Subscribe(CanRefresh).DisposeWith(this);
            EventTriggerListener.Get(_more).OnClick += More_OnClick;
            EventTriggerListener.Get(refs["Like"]).OnClick += Like_OnClick;
            _start = Top.position - Bottom.position;
            // Called once with null so the More hint matches the starting scroll position.
            Roll(null);
        }

        public override void SetArgs()
        {
            base.SetArgs();
            // args[0] must read as an integer, or int.Parse throws; for example, "12" sends
            // AtlasId 12.
            this.Publish(new RefreshAtlasViewEvent() { AtlasId = int.Parse(args[0].ToString()) });
        }

        private async void OpenHeader(GameObjectRef refs)
        {
            var header = await GuiManager.Instance.CreateUIGameObject<GuiHeader>(refs["Header"].transform);
            header.Init(this, "图集", GuiHeader.BackType.Normal);
        }
        void Update()
        {
            Top.position = Bottom.position + _start;
        }
        void Roll(GameObject obj)
        {
            print(ScrollRect.verticalNormalizedPosition);
            // With two thresholds, a position of 0.11 shows More but requests nothing. At 0.05
            // with _canRefresh set, a refresh is also published and the flag is cleared, so later
            // stops do not resend it.
            if (ScrollRect.verticalNormalizedPosition <= 0.12f)
            {
                _more.SetActive(true);
            }
            else
            {
                _more.SetActive(false);
            }
            if (ScrollRect.verticalNormalizedPosition < 0.1f && _canRefresh)
            {
                _canRefresh = false;
                print("刷新");
                this.Publish(new RefreAtlasEvent());
            }
        }
        void CanRefresh(RefreshAtlasOverEvent evt)
        {
            // Invoke finds RefreshBool by its name, so renaming that method silently stops the
            // flag from being re-armed.
            Invoke("RefreshBool",0.2f);
        }
        void RefreshBool()
        {
            _canRefresh = true;
            _more.SetActive(false);
        }
        void More_OnClick(GameObject obj)
        {
            print("More");
        }
        void Like_OnClick(GameObject obj)
        {
            this.Publish(new ClickLikeAtlasEvent());
        }
    }
}
