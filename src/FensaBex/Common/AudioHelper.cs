/*
 * Drives one AudioSource that plays one clip at a time, tagged as music or voice so that the
 * matching volume setting applies. On kernel load it resolves the settings services and subscribes
 * to the player's music or voice volume, adding a new subscription on each LoginEvent. The play
 * methods load a clip from resources or a server cache, or take one directly. They set the volume,
 * start playback, and start a coroutine that runs the callback when the source stops or switches
 * clip. Pause and Stop set a shared flag that can suppress that callback. Update reports playback
 * progress each frame.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TaldeTec;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using UnityObject = UnityEngine.Object;
using uFrame.Kernel;
using uFrame.IOC;
namespace FensaBex.Common
{
    /// <summary>
    /// 通用声音帮助类
    /// </summary>
    [RequireComponent(typeof(AudioSource))]
    public class AudioHelper : uFrameComponent
    {
        /// <summary>
        /// Chooses which stored volume, music or voice, the resume paths apply and which setting
        /// UserSetting follows.
        /// </summary>
        public enum AudioHelperType
        {
            Music,
            Voice
        }

        public AudioHelperType SoundType = AudioHelperType.Voice;
        /// <summary>
        /// 现在的播放器是否正在工作
        /// </summary>
        public bool IsPlaying
        {
            get { return mAudioSource.isPlaying; }
        }
        /// <summary>
        /// 音量
        /// </summary>
        public float Volumn
        {
            get { return mAudioSource.volume; }
        }
        public AudioSource mAudioSource;
        /// <summary>
        /// Set by Pause and Stop and cleared at the start of every WaitForAudioFinish, so a new
        /// play clears an earlier halt.
        /// </summary>
        private bool mHalted;
        /// <summary>
        /// 声音时间
        /// </summary>
        public float Time
        {
            get { return mAudioSource.time; }
        }
        /// <summary>
        /// 是否处于暂停状态
        /// </summary>
        public bool IsPause
        {
            get
            {
                // A clip that is loaded, not playing and before its end counts as paused. For
                // example, time 4 of a 10-second clip gives true. A clip that never started, at
                // time 0, also gives true.
                return mAudioSource.clip != null &&
                    !mAudioSource.isPlaying &&
                    mAudioSource.time < mAudioSource.clip.length;
            }
        }
        /// <summary>
        /// Both start at 1, then are replaced by SettingService in OnEnable and by the volume
        /// subscriptions.
        /// </summary>
        public float AudioMusicVolume = 1f;
        public float AudioVoiceVolume = 1f;
        public override void KernelLoaded()
        {
            base.KernelLoaded();
            mAudioSource = gameObject.GetComponent<AudioSource>();

            // Resolved from the kernel container here so that UserSetting has the controller when
            // it runs next.
            SettingService = uFrameKernel.Container.Resolve<SettingService>();
            PlayerSettingGuiController = uFrameKernel.Container.Resolve<PlayerSettingGuiController>();
            UserSetting();

            // Each login calls UserSetting again, which adds another subscription; all of them are
            // disposed with this component.
            this.OnEvent<LoginEvent>().Subscribe(Login).DisposeWith(this);
        }

        private void Login(LoginEvent evt)
        {
            UserSetting();
        }

        private void UserSetting()
        {
            if (SoundType == AudioHelperType.Music)
            {
                var player = PlayerSettingGuiController;
                if (player == null) return;
                var vm = player.PlayerSettingVM;
                if (vm == null) { return; }
                // Each change stores the new volume and applies it to the source right away,
                // whatever clip is playing.
                vm.MusicValueProperty.Subscribe((p) =>
                {
                    AudioMusicVolume = p;
                    if (mAudioSource != null)
                        mAudioSource.volume = AudioMusicVolume;
                }).DisposeWith(this);
            }
            else
            {
                var player = PlayerSettingGuiController;
                if (player == null) return;
                if (player.PlayerSettingVM == null) { return; }
                player.PlayerSettingVM.VoiceValueProperty.Subscribe((p) =>
                {
                    AudioVoiceVolume = p;
                    if (mAudioSource != null)
                        mAudioSource.volume = AudioVoiceVolume;
                }).DisposeWith(this);
            }
        }
        [Inject]
        public PlayerSettingGuiController PlayerSettingGuiController { get; set; }
        [Inject]
        public SettingService SettingService { get; set; }
        /// <summary>
        /// OnEnable may run before KernelLoaded, so it fetches the AudioSource and SettingService
        /// itself before reading the stored volumes.
        /// </summary>
        private void OnEnable()
        {
            if (!mAudioSource)
            {
                mAudioSource = gameObject.GetComponent<AudioSource>();
            }
            if (SettingService == null)
            {
                SettingService = uFrameKernel.Container.Resolve<SettingService>();
            }
            if (SettingService != null)
            {
                AudioMusicVolume = SettingService.MusicVolume;
                AudioVoiceVolume = SettingService.VoiceVolume;
            }
        }

        public void Play(string audioClipName, Action callback = null)
        {
            // This path leaves the source volume unchanged. The callback coroutine starts only
            // after the asynchronous load has assigned and started the clip.
            ResourceService.Instance.LoadAudioClipAsync(audioClipName, (r) =>
            {
                mAudioSource.clip = r;
                mAudioSource.Play();
                StartCoroutine(WaitForAudioFinish(audioClipName, callback));
            });
        }

        public void Play(AudioClip clip, Action callback = null)
        {
            mAudioSource.clip = clip;
            // Always uses the voice volume and does not change SoundType.
            mAudioSource.volume = AudioVoiceVolume;
            mAudioSource.Play();
            StartCoroutine(WaitForAudioFinish(clip.name, callback));
        }

        public void PlayMusic(string audioClipName, Action callback = null)
        {
            // Looping is turned off so that the source can stop and end the finish coroutine.
            mAudioSource.loop = false;
            if (SoundType != AudioHelperType.Music)
            {
                // Changing SoundType makes PlayAtferPause and PlayNow apply the music volume
                // later.
                SoundType = AudioHelperType.Music;
            }
            ResourceService.Instance.LoadAudioClipAsync(audioClipName, (r) =>
            {
                mAudioSource.clip = r;
                mAudioSource.volume = AudioMusicVolume;
                mAudioSource.Play();
                StartCoroutine(WaitForAudioFinish(audioClipName, callback));
            });
        }
        public void PlayMusicServer(string audioClipName, Action callback = null)
        {
            mAudioSource.loop = false;
            if (SoundType != AudioHelperType.Music)
            {
                SoundType = AudioHelperType.Music;
            }
            // Same flow as PlayMusic, but the clip comes from the server asset cache.
            AssetCacheService.Instance.LoadAudioAssetFromServer(audioClipName, (r) =>
            {
                mAudioSource.clip = r;
                mAudioSource.volume = AudioMusicVolume;
                mAudioSource.Play();
                StartCoroutine(WaitForAudioFinish(audioClipName, callback));
            });
        }
        public void PlayMusic(AudioClip clip, Action callback = null)
        {
            if (SoundType != AudioHelperType.Music)
            {
                SoundType = AudioHelperType.Music;
            }
            mAudioSource.clip = clip;
            mAudioSource.volume = AudioMusicVolume;
            mAudioSource.Play();
            StartCoroutine(WaitForAudioFinish(clip.name, callback));
        }

        public void PlayAudio(string audioClipName, Action callback = null)
        {
            if (SoundType != AudioHelperType.Voice)
            {
                SoundType = AudioHelperType.Voice;
            }
            ResourceService.Instance.LoadAudioClipAsync(audioClipName, (r) =>
            {
                mAudioSource.clip = r;
                mAudioSource.volume = AudioVoiceVolume;
                mAudioSource.Play();
                StartCoroutine(WaitForAudioFinish(audioClipName, callback));
            });
        }
        public void PlayAudioServer(string audioClipName, Action callback = null)
        {
            if (SoundType != AudioHelperType.Voice)
            {
                SoundType = AudioHelperType.Voice;
            }
            AssetCacheService.Instance.LoadAudioAssetFromServer(audioClipName, (r) =>
            {
                mAudioSource.clip = r;
                mAudioSource.volume = AudioVoiceVolume;
                mAudioSource.Play();
                StartCoroutine(WaitForAudioFinish(audioClipName, callback));
            });
        }
        public void PlayAudio(AudioClip clip, Action callback = null)
        {
            if (SoundType != AudioHelperType.Voice)
            {
                SoundType = AudioHelperType.Voice;
            }
            mAudioSource.clip = clip;
            mAudioSource.volume = AudioVoiceVolume;
            mAudioSource.Play();
            StartCoroutine(WaitForAudioFinish(clip.name, callback));
        }

        /// <summary>
        /// Reapplies the volume for the current SoundType and plays the already assigned clip
        /// without reloading it, then waits for it to finish.
        /// </summary>
        public void PlayAtferPause(Action callback = null)
        {
            if (mAudioSource.clip != null && mAudioSource.clip.name != null)
            {
                if (SoundType == AudioHelperType.Music)
                {
                    mAudioSource.volume = AudioMusicVolume;
                }
                else
                {
                    mAudioSource.volume = AudioVoiceVolume;
                }
                mAudioSource.Play();
                StartCoroutine(WaitForAudioFinish(mAudioSource.clip.name, callback));
            }
        }

        /// <summary>
        /// time is the start position in seconds; for example, 3 starts three seconds into the
        /// clip.
        /// </summary>
        public void PlayNow(float time, Action callback = null)
        {
            if (mAudioSource.clip != null)
            {
                if (SoundType == AudioHelperType.Music)
                {
                    mAudioSource.volume = AudioMusicVolume;
                }
                else
                {
                    mAudioSource.volume = AudioVoiceVolume;
                }
                mAudioSource.time = time;
                mAudioSource.Play();
                StartCoroutine(WaitForAudioFinish(mAudioSource.clip.name, callback));
            }
        }

        /// <summary>
        /// The flag and the source are shared by every running coroutine. When a new clip replaces
        /// the old one, the old coroutine ends and runs its callback, because the halt flag was
        /// just cleared.
        /// </summary>
        IEnumerator WaitForAudioFinish(string audioName, Action callback)
        {
            mHalted = false;
            yield return new WaitUntil(() =>
                {
                    // Waiting ends when the source stops playing or now holds a clip with a
                    // different name.
                    return !((mAudioSource.isPlaying) && (audioName == mAudioSource.clip.name));
                });
            // The callback is skipped only if Pause or Stop set the flag and the source is in the
            // paused-looking state of IsPause.
            if (!(IsPause && mHalted) && callback != null)
            {
                callback();
            }
        }

        public void Pause()
        {
            mHalted = true;
            mAudioSource.Pause();
        }

        public void Stop()
        {
            mHalted = true;
            mAudioSource.Stop();
        }

        /// <summary>
        /// This direct value lasts until a play method or a settings change writes the volume
        /// again.
        /// </summary>
        public void SetVolumn(float v)
        {
            mAudioSource.volume = v;
        }
        public void SetLoop(bool loop)
        {
            mAudioSource.loop = loop;
        }

        /// <summary>
        /// Does not reset the volume, and starts a finish coroutine only when a callback is given.
        /// </summary>
        public void PlayAgain(Action callback = null)
        {
            if (mAudioSource.clip != null && mAudioSource.clip.name != null)
            {
                mAudioSource.Play();
                if (callback != null)
                {
                    StartCoroutine(WaitForAudioFinish(mAudioSource.clip.name, callback));
                }
            }
        }

        public Action<float> ProgressCallback;

        private float playProgress;

        void Update()
        {
            if (mAudioSource != null && mAudioSource.clip != null && mAudioSource.isPlaying)
            {
                // Progress is time over length; for example, 2.5 s of a 10-second clip reports
                // 0.25.
                playProgress = mAudioSource.time / mAudioSource.clip.length;
                if (ProgressCallback != null)
                {
                    ProgressCallback(playProgress);
                }
            }
        }
    }
}
