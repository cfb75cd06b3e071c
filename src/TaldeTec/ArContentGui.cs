/*
 * Plays the video of an AR content item in a full-screen player and puts the scene back when
 * closed. Init hides the video holder and records the position and rotation of both the AR and UI
 * cameras from CameraHelper. PlayArContent stores the event's content and URL. For video events it
 * creates the player on first use and starts full-screen playback. Leaving full screen publishes
 * CloseARContentEvent with the stored content. Close hides the video and restores both cameras to
 * the poses captured in Init.
 */
using System;
using Assets.Code.Accomplishment.Services;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using UnityEngine;

namespace TaldeTec
{
    public class ArContentGui : BaseGui
    {
        #region Field
        //视频地址
        private string _videoUrl;
        //Ar相机位置
        private Vector3 _arCameraStartPos;
        //Ar相机角度
        private Quaternion _arCameraStartRotation;
        //Ui相机位置
        private Vector3 _uiCameraStartPos;
        //Ui相机角度
        private Quaternion _uiCameraStartRotation;
        //视频播放控件
        private QtVideoPlayer _videoPlayer;
        //视频
        private Transform _video;
        //Ar Ui Parent
        private Transform _arUiTransform;

        #endregion Field

        ArContent _arContent;

        public override void Init()
        {
            base.Init();
            var refs = GetComponent<GameObjectRef>();
            _arUiTransform = refs["ArUIRoot"].transform;
            _video = refs["Video"].transform;

            _video.gameObject.SetActive(false);

            // The camera poses are captured only here, so ResetCamera restores the pose from Init
            // time, not the pose from when content began playing.
            _arCameraStartPos = CameraHelper.Instance.ArCamera.transform.position;
            _arCameraStartRotation = CameraHelper.Instance.ArCamera.transform.rotation;
            _uiCameraStartPos = CameraHelper.Instance.UiCamera.transform.position;
            _uiCameraStartRotation = CameraHelper.Instance.UiCamera.transform.rotation;
        }

        public override void OnAppearStart()
        {
            base.OnAppearStart();
        }

        public void PlayArContent(EnterARContentEvent evt)
        {
            // The full-screen exit closure reads _arContent when it runs, not when it was created.
            // It therefore reports whichever content was stored last.
            _arContent = evt.ArContent;
            _videoUrl = evt.VideoUrl;
            if (evt.IsVideo)
            {
                InitVdieo();
            }
        }

        private async void InitVdieo()
        {
            // The player is created once and reused. Later calls only show the holder again, set
            // the new URL and replay.
            if (_videoPlayer == null)
            {
                _videoPlayer = await GuiManager.Instance.CreateUIGameObject<QtVideoPlayer>(_video, true);
                // The chained assignment gives both StartVideoPos and VidoFullStartPos the video
                // holder transform.
                _videoPlayer.StartVideoPos =
                _videoPlayer.VidoFullStartPos = _video;
                _videoPlayer.CancleFullScreen = () =>
                {
                    this.Publish(new CloseARContentEvent { ArContent = _arContent });
                };
                _videoPlayer.OnlyFull = true;
            }

            // The holder is shown again here because ResetVideo hides it on every Close.
            _video.gameObject.SetActive(true);
            _videoPlayer.SetUrl(_videoUrl);
            _videoPlayer.FullPlay();
        }

        public override void SetArgs()
        {

        }

        /// <summary>
        /// The base close runs first, then the video, cameras and model are reset in that order.
        /// </summary>
        public override void Close()
        {
            base.Close();
            ResetVideo();
            ResetCamera();
            ResetModel();
        }

        private void InitUi()
        {

        }

        private void InitModel()
        {

        }

        private void InitCamera()
        {
        }

        /// <summary>
        /// 重置相机
        /// </summary>
        private void ResetCamera()
        {
            CameraHelper.Instance.ArCamera.transform.position = _arCameraStartPos;
            CameraHelper.Instance.ArCamera.transform.rotation = _arCameraStartRotation;
            CameraHelper.Instance.UiCamera.transform.position = _uiCameraStartPos;
            CameraHelper.Instance.UiCamera.transform.rotation = _uiCameraStartRotation;
        }

        private void ResetVideo()
        {
            _video.gameObject.SetActive(false);
        }

        private void ResetModel()
        {


        }
    }
}
