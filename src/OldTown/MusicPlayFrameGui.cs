/*
 * Drives a play/pause button for one named audio clip and keeps a progress bar, a frame animation
 * and the play/pause icons in step with playback. Init finds these parts by fixed child index.
 * SetAudio selects the clip and its AudioHelper, and each click on this object toggles playback
 * through OnMusic. The helper's ProgressCallback sets the bar's fill amount. The end callback
 * passed to PlayAtferPause resets the display and, when looping, starts the clip again.
 */
using UnityEngine;
using UnityEngine.UI;
using FensaBex.Common;
using TaldeTec;

namespace OldTown
{
    public class MusicPlayFrameGui : MonoBehaviour
    {
        private AudioHelper _audioHelper;
        private bool _isPlay;
        private string _audioName;
        private GameObject _play;
        private GameObject _pause;
        private bool _isloop;
        private TextureFrame _textureFrame;
        public bool OnPlayIcon;
        private bool _autoPlay;
        private Image _progress;

        public bool AutoPlay
        {
            get { return _autoPlay; }
            set { _autoPlay = value; }
        }

        public void Start()
        {
            Init();
        }

        public void Init()
        {
            // Relies on a fixed child layout: child 0 holds the play and pause icons as its first
            // two children, child 1 has the TextureFrame and child 3 has the progress Image.
            _progress = transform.GetChild(3).GetComponent<Image>();//进度条
            _progress.fillAmount = 0;
            _textureFrame = transform.GetChild(1).GetComponent<TextureFrame>();//帧动画
            EventTriggerListener.Get(transform).OnClick += OnMusicPause;
            _play = transform.GetChild(0).GetChild(0).gameObject;
            _pause = transform.GetChild(0).GetChild(1).gameObject;
        }

        private void OnMusicPause(GameObject obj)
        {
            OnMusic();
        }

        public void SetAudio(string audioName, bool loop = false)
        {
            if (_audioHelper != null)
            {
                _audioHelper.ProgressCallback -= OnProgress;
            }
            // Pauses the previous clip under its old name before the name is replaced.
            OnStop();
            _audioName = audioName;
            _audioHelper = AudioManager.Instance.IsExist(_audioName);
            // Subscribes only when the helper has no progress subscriber yet; a helper that
            // already has one is left as it is.
            if (_audioHelper != null && _audioHelper.ProgressCallback == null)
            {
                _audioHelper.ProgressCallback += OnProgress;//使用回调控制进度条
            }
            _isloop = loop;
            OnReset();
        }

        private void OnReset()
        {
            OnStop();
            // OnStop has just set _isPlay to false, so OnMusic flips it to true and starts
            // playback.
            if (_autoPlay)
            {
                OnMusic();
            }
        }

        private void OnProgress(float value)
        {
            _progress.fillAmount = value;
        }

        private void OnStop()
        {
            if (_audioName != null && _audioName != string.Empty)
                
            {
                AudioManager.Instance.PauseAudio(_audioName);
            }
            _isPlay = false;
            _textureFrame.Pause = true;
        }

        private void OnMusic()
        {
            if (!string.IsNullOrEmpty(_audioName))
            {
                // Because the flag toggles, the same call both plays and pauses, and the
                // TextureFrame is paused whenever the audio is not playing.
                _isPlay = !_isPlay;
                _textureFrame.Pause = !_isPlay;
                if (_audioHelper == null)
                {
                    // Created here on first use when SetAudio found no existing helper for the
                    // name.
                    _audioHelper = AudioManager.Instance.PlayMusicServer(_audioName);
                    _audioHelper.ProgressCallback += OnProgress;
                }
                AudioManager.Instance.PaustBackMusic();
                if (_isPlay)
                {
                    _audioHelper.PlayAtferPause(AudioEndBackcall);
                }
                else
                {
                    _audioHelper.Pause();
                }
            }
            PlacIcon(_isPlay);
        }

        private void AudioEndBackcall()
        {
            if (!_audioHelper.IsPlaying)
            {
                _isPlay = false;
                PlacIcon(_isPlay);
                _textureFrame.Pause = true;
                _progress.fillAmount = 0;
                // Looping works through the toggle: _isPlay was just set to false, so OnMusic
                // flips it back to true and plays again.
                if (_isloop)
                {
                    OnMusic();
                }
            }
        }

        private void PlacIcon(bool isplay)
        {
            // Neither icon shows unless OnPlayIcon is set; otherwise the play icon marks the
            // stopped state and the pause icon marks the playing state.
            _play.gameObject.SetActive(!isplay && OnPlayIcon);
            _pause.gameObject.SetActive(isplay && OnPlayIcon);
        }

        public void OnDisable()
        {
            if (_audioHelper != null)
            {
                _audioHelper.ProgressCallback -= OnProgress;
                // Stops playback and drops the progress subscription while the button is disabled;
                // the helper reference itself is kept.
                _audioHelper.Stop();
                _isPlay = false;
                _progress.fillAmount = 0;
                PlacIcon(false);
                _textureFrame.Pause = true;
            }
        }

        public void OnDestroy()
        {
            if (_audioHelper != null && _audioHelper.ProgressCallback == null)
            {
                _audioHelper.ProgressCallback -= OnProgress;
            }
        }
    }
}
