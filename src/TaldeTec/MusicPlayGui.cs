/*
 * Floating music player. SetAudio stores a clip name and loop flag, stops any current playback and
 * toggles it back on. Each click on the object toggles play and pause through the AudioHelper,
 * pauses or resumes the SelfRorate spinner, and swaps the play and pause icons. The progress image
 * is filled from the helper's progress callback. When a clip ends, the state and progress reset
 * and, if looping, playback starts again.
 */
using DG.Tweening;
using FensaBex.Common;
using System;
using UnityEngine;
using UnityEngine.UI;


namespace TaldeTec
{
	/// <summary>
	/// 音乐播放悬浮框
	/// </summary>
    public class MusicPlayGui : MonoBehaviour
    {
        private Image _progress;
        private SelfRorate _selfRorate;


		private AudioHelper _audioHelper;
        /// <summary>
        /// 是否正在播放
        /// </summary>
        private bool isPlay = false;
        private string _audioName;

        private GameObject _play;
        private GameObject _pause;
        private bool isloop;

        public void Start()
        {
            Init();
        }

        public void SetAudio(string audioName,bool loop=false)
        {
            _audioName = audioName;
            isloop = loop;
            OnReset();
        }


        public void Init()
        {
            // This relies on child order: child 2 is the progress image, and child 0 holds the
            // spinner and its two icon children, play first and pause second.
            _progress = transform.GetChild(2).GetComponent<Image>();
            _progress.fillAmount = 0;

            _selfRorate = transform.GetChild(0).GetComponent<SelfRorate>();

            _audioHelper = transform.GetComponent<AudioHelper>();
            if (_audioHelper==null) {

                // A helper is added when the object has none, so the later calls always have one.
                _audioHelper = this.gameObject.AddComponent<AudioHelper>();

            }
            _audioHelper.ProgressCallback += OnProgress;
            EventTriggerListener.Get(this.gameObject).OnClick += OnMusicPause;

            _play = transform.GetChild(0).GetChild(0).gameObject;
            _pause = transform.GetChild(0).GetChild(1).gameObject;

        }
        private void OnMusicPause(GameObject obj)
        {
            OnMusic();
        }
        private void OnProgress(float value)
        {
            _progress.fillAmount = value;

        }
        private void OnStop()
        {
            isPlay = false;
            if (_audioHelper != null && _audioName!=string.Empty)
            {
                _audioHelper.Stop();
            }
            _progress.fillAmount = 0;
        }
        private void OnReset()
        {
            // OnStop clears isPlay first, so the following OnMusic toggle turns playback on.
            OnStop();
            OnMusic();
        }
        private async void OnMusic()
        {
            if (_audioHelper!=null&& !string.IsNullOrEmpty(_audioName))
            {
                // Nothing happens without a helper or with an empty name; otherwise the flag flips
                // and the spinner is paused whenever playback is off.
                isPlay = !isPlay;
                _selfRorate.Pause = !isPlay;
                if (isPlay)
                {
                    if (_audioHelper.IsPause)
                        _audioHelper.PlayAtferPause(AudioEndBackcall);
                    else
                    {
                        AudioClip _clip = await ResourceService.Instance.LoadAudioClipAsync(_audioName);
                        _audioHelper.PlayMusic(_clip, AudioEndBackcall);
                    }
                }
                else
                {
                    _audioHelper.Pause();
                }
                PlacIcon(isPlay);
            }
        }

        private void AudioEndBackcall()
        {
            isPlay = false;
            _selfRorate.Pause = !isPlay;
            PlacIcon(isPlay);
            _progress.fillAmount = 0;
            // isPlay is already false here, so this toggle starts playback again.
            if (isloop) OnMusic();

        }
        private void PlacIcon(bool isplay)
        {
            _play.gameObject.SetActive(!isplay);
            _pause.gameObject.SetActive(isplay);

        }
       
    }
}
