/*
 * Scenic area introduction page that hosts an embedded QtVideoPlayer able to switch to full
 * screen. Init caches the layout objects and subscribes to the player's OnPlayerFull callback,
 * which swaps the header and the two full-screen buttons. Every frame, Update keeps the video's
 * start anchor pinned to the top background. _isFull is set only by that callback, and it guards
 * the buttons so each one acts in just one mode. Each Open publishes SetVideoUrlEvent.
 */
using System;
using FensaBex.Common;
using UnityEngine;
using DG.Tweening;
using HedgehogTeam.EasyTouch;
using FensaBex.TaldeTec.View;
using Vuforia;
using uFrame.MVVM;
using FensaBex.TaldeTec;
using Newtonsoft.Json;
using Assets.Code.ScenicArea.Dto;

namespace TaldeTec
{
    public class ScenicAreaGui : BaseGui
    {
        private GameObject _qtVideoPlayer;
        Transform _startVideoPos;

        GameObject _resetFullPlayObj;
        GameObject _header;
        Transform _topBg;
        Vector3 _start;
        public override void Init()
        {
            base.Init();
            var refs = GetComponent<GameObjectRef>();
            OpenHeader(refs);
            _startVideoPos = refs["VideoStartPos"].GetComponent<Transform>();
            _qtVideoPlayer = refs["QtVideoPlayer"];
            _topBg = refs["TopBg"].GetComponent<Transform>();
            // This offset is captured once from the layout as built, and Update adds it back to
            // the top background's position so the anchor moves with it. For example, an offset of
            // (0,-300,0) keeps the anchor 300 units below wherever TopBg moves.
            _start = _startVideoPos.position - _topBg.position;
            _header = refs["HeaderTop"];
            _qtVideoPlayer.GetComponent<QtVideoPlayer>().OnPlayerFull += VideoFull;
            _resetFullPlayObj = refs["ResetFullPlayBtn"];
            _startFullPlayBtn = refs["StartFullPlayBtn"];
            EventTriggerListener.Get(_resetFullPlayObj).OnClick += ResetFullPlayBtn_OnClick;
            EventTriggerListener.Get(_startFullPlayBtn).OnClick += StartFullPlayBtn_OnClick;
            // The page starts in windowed mode, so only the start button shows until the player
            // reports full screen.
            _resetFullPlayObj.SetActive(false);
        }

        public override void Open()
        {
            base.Open();
            this.Publish(new SetVideoUrlEvent());
        }

        private async void OpenHeader(GameObjectRef refs)
        {
            var header = await GuiManager.Instance.CreateUIGameObject<GuiHeader>(refs["Header"].transform);
            header.Init(this, "景区介绍", GuiHeader.BackType.Normal);
        }

        private void Back_OnClick(GameObject obj)
        {
            GuiManager.Instance.Close(this);
        }

        public void Update()
        {
            _startVideoPos.position = _topBg.position + _start;
        }

        /// <summary>
        /// When isOpen is true, the header and the start button are hidden and the reset button is
        /// shown; when it is false, all three are reversed.
        /// </summary>
        private void VideoFull(bool isOpen)
        {
            _header.SetActive(!isOpen);
            _resetFullPlayObj.SetActive(isOpen);
            _startFullPlayBtn.SetActive(!isOpen);
            _isFull = isOpen;
        }

        bool _isFull;

        GameObject _startFullPlayBtn;

        private void ResetFullPlayBtn_OnClick(GameObject obj)
        {

            if (_isFull)
            {
                _qtVideoPlayer.GetComponent<QtVideoPlayer>().ResetFullPlay();
            }
        }
        /// <summary>
        /// 开始进入全屏
        /// </summary>
        /// <param name="obj"></param>
        private void StartFullPlayBtn_OnClick(GameObject obj)
        {
            if (!_isFull)
            {
                _qtVideoPlayer.GetComponent<QtVideoPlayer>().StartFullPlay();
            }
        }
    }
}
