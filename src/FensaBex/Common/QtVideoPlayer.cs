/*
 * Drives a Unity VideoPlayer with its own UI: play and pause buttons, a draggable progress slider,
 * current and total time labels, and a full-screen toggle. Awake looks up child objects by key in
 * a GameObjectRef and wires every handler, so SetUrl, OnlyFull and the play methods assume Awake
 * has run. The handlers share _videoState: Pause and Play set it, a slider drag moves it to
 * UserDefine while seeking, and LateUpdate advances the label and slider only while it is Playing.
 * State changes go out through OnPlayerStateChanged, and full-screen changes through OnPlayerFull.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;
using TaldeTec;
using uFrame.Kernel;

namespace FensaBex.Common
{
    [RequireComponent(typeof(VideoPlayer))]
    public class QtVideoPlayer : MonoBehaviour
    {
        public VideoPlayer VideoPlayer { get; private set; }
        public event Action<PlayerState> OnPlayerStateChanged;
        public event Action<bool> OnPlayerFull;
        /// <summary>
        /// 仅有全屏的播放
        /// </summary>
        /// <value><c>true</c> if only full; otherwise, <c>false</c>.</value>
        public bool OnlyFull
        {
            // Shows either the full-screen toggle or the full-screen close button. Each true
            // assignment registers a click handler on the close button that invokes
            // CancleFullScreen.
            set
            {
                _fullScreenBtn.gameObject.SetActive(!value);
                _fullCloseBtnGo.gameObject.SetActive(value);
                if (value)
                {
                    EventTriggerListener.Get(_fullCloseBtnGo).OnClick += (o) =>
                    {
                        if (CancleFullScreen != null)
                            CancleFullScreen();
                    };
                }
            }
        }

        private Text _currentTime;
        private QtButton _fullScreenBtn;

        /// <summary>
        /// 时间上限
        /// </summary>
        private Text _maxTime;
        /// <summary>
        /// 全屏时的背景
        /// </summary>
        private GameObject _bg;
        private GameObject _pauseBtn;
        private GameObject _playMask;
        private GameObject _fullCloseBtnGo;//全屏时的关闭按钮
        /// <summary>
        /// 进度条
        /// </summary>
        private Slider _progressBar;
        /// <summary>
        /// Playing, Pause or UserDefine (a slider drag in progress); it decides whether LateUpdate
        /// writes the time label and slider.
        /// </summary>
        private PlayerState _videoState;
        /// <summary>
        /// Scale restored to the player when it leaves full screen.
        /// </summary>
        [HideInInspector]
        public float Size = 1f;
        [SerializeField]
        public Transform StartVideoPos;//在GuiPanel中的起始位置
        [SerializeField]
        public Transform VidoFullStartPos;
        public Action CancleFullScreen;
        PlayerSettingGuiController _playerSettingGuiController;

        private void Awake()
        {
            // Resolved from the uFrame container so SetUrl can read the music volume.
            _playerSettingGuiController = uFrameKernel.Container.Resolve<PlayerSettingGuiController>();

            VideoPlayer = GetComponent<VideoPlayer>();
            var refPanel = GetComponent<FensaBex.TaldeTec.View.GameObjectRef>();
            _bg = refPanel["Bg"];
            _pauseBtn = refPanel["Pause"];
            _playMask = refPanel["PlayMask"];
            _fullCloseBtnGo = refPanel["FullBtn"];
            _currentTime = refPanel["CurrentTime"].GetComponent<Text>();
            _maxTime = refPanel["MaxTime"].GetComponent<Text>();
            _progressBar = refPanel["ProgressBar"].GetComponent<Slider>();
            _fullScreenBtn = refPanel["FullScreen"].GetComponent<QtButton>();
            // The bool the button passes selects entering (true) or leaving (false) full screen.
            _fullScreenBtn.OnClick += FullScreenBtn_OnClick;

            EventTriggerListener.Get(_pauseBtn).OnClick += Pause_OnClick;
            EventTriggerListener.Get(refPanel["PlayBtn"]).OnClick += Play_OnClick;
            VideoPlayer.loopPointReached += HandleOnLoopPointReached;

            var silderItem = refPanel["Handle"].GetComponent<QtVideoPlayerSilderItem>();
            _progressBar.onValueChanged.AddListener((a) => { });
            // Only a drag that begins while Playing pauses the video and switches to UserDefine. A
            // drag starting from Pause leaves OnDragHandle inactive, so no seeking happens.
            silderItem.OnDragStartHandle = () =>
            {
                if (_videoState == PlayerState.Playing)
                {
                    _videoState = PlayerState.UserDefine;
                    VideoPlayer.Pause();
                }
            };
            silderItem.OnDragHandle = () =>
            {
                if (_videoState == PlayerState.UserDefine)
                {
                    // Seeks by fraction of total frames: a slider value of 0.25 on a 1000-frame
                    // clip sets frame 250.
                    float time = _progressBar.value * VideoPlayer.frameCount;
                    VideoPlayer.frame = (long)(time);
                    // The label shows VideoPlayer.time truncated to whole seconds as mm:ss; for
                    // example, 75.6 s becomes 01:15.
                    _currentTime.text = new TimeSpan(0, 0, (int)VideoPlayer.time).ToString(@"mm\:ss");
                }
            };
            // Play is called only when the drag started from Playing, so a paused video stays
            // paused when the handle is released.
            silderItem.OnDragEndHandle = () =>
            {
                if (_videoState != PlayerState.UserDefine)
                    return;
                VideoPlayer.Play();
                // Staying in UserDefine for 0.5 s keeps LateUpdate from writing the slider and
                // label until DelayDragEnd switches back to Playing.
                Invoke("DelayDragEnd", 0.5f);
            };
        }

        void DelayDragEnd()
        {
            // Checks the state again, so a pause clicked during the delay is kept.
            if (_videoState == PlayerState.UserDefine)
            {
                _videoState = PlayerState.Playing;
            }
        }

        void Start()
        {
            // Width and height are swapped to match the -90 degree rotation applied in full
            // screen.
            _bg.GetComponent<RectTransform>().sizeDelta = new Vector2(Screen.height, Screen.width);
            _bg.SetActive(false);
        }

        public void SetUrl(string url)
        {
            // Releases the previous clip's render texture before the new URL is assigned.
            Release();

            var videoPlayerUrl =  ResourceService.Instance.GetVideoUrl(url);
            print($"videoPlayerUrl= {videoPlayerUrl}");

            print("Set Video Player URL Start");
            VideoPlayer.url = videoPlayerUrl;
            print("Set Video Player URL End");
            // Clearing the total-time label makes LateUpdate recompute it once the new clip
            // reports its frame count and rate.
            _maxTime.text = string.Empty;
            _videoState = PlayerState.Playing;
            // Audio track 0 gets the music volume from the player settings.
            VideoPlayer.SetDirectAudioVolume(0, _playerSettingGuiController.PlayerSettingVM.MusicValue);
            // The state was just set to Playing, so this always runs: the new clip ends up paused,
            // with the play mask shown and a Pause state change raised.
            if (_videoState == PlayerState.Playing)
            {
                Pause_OnClick(null);
            }
        }

        private void Release()
        {
            VideoPlayer.targetTexture.Release();
        }

        public void LateUpdate()
        {
            if (_videoState == PlayerState.Playing)
            {
                //更新进度条
                _currentTime.text = new TimeSpan(0, 0, (int)VideoPlayer.time).ToString(@"mm\:ss");
                // Fraction of frames played, in the 0 to 1 range that a slider drag converts back
                // into a frame.
                _progressBar.value = VideoPlayer.frame / (float)VideoPlayer.frameCount;
            }
            if (string.IsNullOrEmpty(_maxTime.text))
            {
                // A 900-frame clip at 30 fps gives 30 s, shown as 00:30.
                float? time = GetVideoLength();
                if (time != null)
                {
                    _maxTime.text = new TimeSpan(0, 0, (int)time.Value).ToString(@"mm\:ss");
                }
            }
        }

        public void Update()
        {
        }

        /// <summary>
        /// Swaps the pause button for the play mask. obj is unused, so internal callers pass null.
        /// </summary>
        private void Pause_OnClick(GameObject obj)
        {
            _videoState = PlayerState.Pause;
            VideoPlayer.Pause();
            _playMask.SetActive(true);
            _pauseBtn.gameObject.SetActive(false);
            if (OnPlayerStateChanged != null)
            {
                OnPlayerStateChanged(PlayerState.Pause);
            }
        }
        private void Play_OnClick(GameObject obj)
        {
            // The state becomes Playing before the URL check, so it changes even when the method
            // returns without playing.
            _videoState = PlayerState.Playing;
            if (VideoPlayer.url == null)
                return;
            VideoPlayer.Play();
            _playMask.SetActive(false);
            _pauseBtn.gameObject.SetActive(true);
            if (OnPlayerStateChanged != null)
            {
                OnPlayerStateChanged(PlayerState.Playing);
            }
        }
        /// <summary>
        /// Reports PlayEnd but leaves _videoState unchanged.
        /// </summary>
        void HandleOnLoopPointReached(VideoPlayer source)
        {
            if (OnPlayerStateChanged != null)
            {
                OnPlayerStateChanged(PlayerState.PlayEnd);
            }
        }

        /// <summary>
        /// 全屏时
        /// </summary>
        /// <param name="isActive">If set to <c>true</c> is active.</param>
        private void FullScreenBtn_OnClick(GameObject go, bool isActive)
        {
            // OnPlayerFull is raised before the transform changes, in both directions.
            if (OnPlayerFull != null)
            {
                OnPlayerFull(isActive);
            }
            if (isActive)
            {
                // Rotates the player -90 degrees around z, scales x and y by 1334/750 (about
                // 1.78), then moves it to VidoFullStartPos.
                transform.localEulerAngles = new Vector3(0, 0, -90);
                transform.localScale = new Vector3(1334.0f / 750.0f, 1334.0f / 750.0f, 1.0f);
                transform.position = VidoFullStartPos.position;
                _bg.SetActive(true);
            }
            else
            {
                transform.localEulerAngles = Vector3.zero;
                transform.localScale = Vector3.one * Size;
                // Leaving full screen restores scale Size and position StartVideoPos, then invokes
                // CancleFullScreen; entering does not invoke it.
                transform.position = StartVideoPos.position;
                _bg.SetActive(false);
                if (CancleFullScreen != null)
                    CancleFullScreen();
            }
        }
        /// <summary>
        /// 重置全屏视频
        /// </summary>
        public void ResetFullPlay()
        {
            Pause_OnClick(null);
            // ResetFullPlay and StartFullPlay go through the button's OnPointerClick. FullPlay
            // instead calls FullScreenBtn_OnClick(null, true) directly.
            _fullScreenBtn.OnPointerClick(null);
        }
        /// <summary>
        /// 开始全屏播放
        /// </summary>
        public void StartFullPlay()
        {
            Play_OnClick(null);
            _fullScreenBtn.OnPointerClick(null);
        }
        /// <summary>
        /// 开始全屏播放
        /// </summary>
        public void FullPlay()
        {
            Play_OnClick(null);
            FullScreenBtn_OnClick(null, true);
        }
        
        private float? GetVideoLength()
        {
            // Returns null until the clip reports a nonzero frame count and frame rate, which also
            // keeps the division below from dividing by zero.
            if (VideoPlayer.frameCount == 0 || VideoPlayer.frameRate == 0)
                return null;

            return VideoPlayer.frameCount / VideoPlayer.frameRate;
        }
    }
}
