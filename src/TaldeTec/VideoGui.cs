/*
 * Full-screen video page that plays the URL given in args[0]. Open pauses the "Mapbackground"
 * track, and Close restarts it looped. SetArgs lazily creates one QtVideoPlayer under
 * FullScreenPos, reuses it on later openings, then sets the URL and starts full-screen playback.
 */
using System;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class VideoGui : BaseGui
    {
        QtVideoPlayer _videoPlayer;
        public VideoGui()
        {

        }

        public override void Init()
        {
            base.Init();
            var refs = GetComponent<GameObjectRef>();
            CreateUi(refs);
        }

        public override void Open()
        {
            base.Open();
            AudioManager.Instance.PauseAudio("Mapbackground");
        }

        public override void Close()
        {
            base.Close();
            AudioManager.Instance.PlayMusic("Mapbackground").mAudioSource.loop =true;
        }
        private async void CreateUi(GameObjectRef refs)
        {
            var header = await GuiManager.Instance.CreateUIGameObject<GuiHeader>(refs["Header"].transform);
            header.Init(this, "视频", GuiHeader.BackType.Normal);
        }

        public override void SetArgs()
        {
            base.SetArgs();
            OpenVideo();
        }

        async void OpenVideo()
        {
            // The player is created once. When the page is reopened with new args, only the URL
            // changes, so the callbacks below are attached a single time.
            if (_videoPlayer == null)
            {
                var refs = GetComponent<GameObjectRef>();
                var trans = refs["FullScreenPos"].transform;
                _videoPlayer = await GuiManager.Instance.CreateUIGameObject<QtVideoPlayer>(trans);
                _videoPlayer.StartVideoPos = trans;
                _videoPlayer.VidoFullStartPos = trans;
                // Cancelling full screen closes this page through GuiManager.
                _videoPlayer.CancleFullScreen = () => GuiManager.Instance.Close(this);
                _videoPlayer.OnlyFull = true;
            }

            _videoPlayer.SetUrl(args[0].ToString());
            _videoPlayer.FullPlay();
        }
    }
}
