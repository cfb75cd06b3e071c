/*
 * Keeps a lazily created singleton on a GameObject named "AudioManager". It maps clip names to
 * AudioHelper components. Each sound effect gets its own child helper, which is reused when the
 * same name plays again. Once ten or more exist, one idle helper is removed before a new one is
 * added. Music uses two fixed children, "MusicHelper" and "BackMusicHelper", and setting up one
 * pauses the other. Stop, pause and continue find a helper by clip name and return null when the
 * name is not registered.
 */
using System.Collections.Generic;
using UnityEngine;
using FensaBex.Common;
using System;
using DG.Tweening;
using uFrame.Kernel;

namespace TaldeTec
{
    /// <summary>
    /// 通用声音管理器
    /// </summary>
    public class AudioManager : uFrameComponent
    {
        private const string MonoSingleName = "AudioManager";
        /// <summary>
        /// Cached host object and component; both are looked up again if destroyed.
        /// </summary>
        static GameObject monoSingle;
        private static AudioManager instance = null;
        private bool destroyed { get; set; }

        public static bool HasInstance { get { return instance != null; } }

        public Dictionary<string, AudioHelper> audioHelpers = new Dictionary<string, AudioHelper>();

        private AudioHelper audioHelper;

        /// <summary>
        /// The count at which Overflow tries to remove an idle helper.
        /// </summary>
        const int OverflowNum = 10; //超过播放数量限制

        public static AudioManager InitInstance()
        {
            return Instance;
        }
        /// <summary>
        /// 获取声音系统管理
        /// </summary>
        public static AudioManager Instance
        {
            get
            {
                // An existing scene object with this name is reused before a new one is created.
                if (monoSingle == null)
                {
                    monoSingle = GameObject.Find(MonoSingleName);
                    if (monoSingle == null)
                    {
                        monoSingle = new GameObject();
                        monoSingle.name = MonoSingleName;
                    }
                }
                if (instance == null)
                {
                    instance = monoSingle.GetComponent<AudioManager>();
                    if (instance == null)
                    {
                        instance = monoSingle.AddComponent<AudioManager>();
                    }
                }
                return instance;
            }
        }

        protected void Awake()
        {
        }

        /// <summary>
        /// Creates a new child each time. Dictionary.Add throws on a duplicate key, so callers
        /// first check IsExist.
        /// </summary>
        private AudioHelper AddAudioHelper(string audioClipName)
        {
            GameObject audioObj = new GameObject("AudioHelper");
            audioObj.transform.parent = transform;
            audioHelper = audioObj.AddComponent<AudioHelper>();
            audioHelper.SoundType = AudioHelper.AudioHelperType.Voice;
            audioHelpers.Add(audioClipName, audioHelper);
            return audioHelper;
        }

        public AudioHelper IsExist(string audioClipName)
        {
            if (audioHelpers.ContainsKey(audioClipName))
            {
                return audioHelpers[audioClipName];
            }
            return null;
        }

        /// <summary>
        /// Removes at most one entry per call: the first idle helper in enumeration order. It
        /// breaks right after Remove because the dictionary cannot keep being enumerated once
        /// modified. If every helper is playing, nothing is removed and the count grows past ten.
        /// Only the component is destroyed, not its GameObject.
        /// </summary>
        private void Overflow(string audioClipName)
        {
            if (audioHelpers.Count >= OverflowNum)
            {
                foreach (var helper in audioHelpers)
                {
                    if (!helper.Value.IsPlaying)
                    {
                        UnityEngine.Object.Destroy(helper.Value);
                        audioHelpers.Remove(helper.Key);
                        break;
                    }
                }
            }
        }

        private AudioHelper AddMusicHelper(string audioClipName)
        {
            // One shared child serves all non-background music. Its previous name key is removed
            // so that only the new name maps to it. If the new name is already mapped to another
            // helper, no mapping is added, but this helper is still returned.
            Transform audioObj = transform.Find("MusicHelper");
            if (audioObj == null)
            {
                audioObj = (new GameObject("MusicHelper")).transform;
            }
            //停止背景音乐
            PaustBackMusic();
            audioObj.transform.parent = transform;
            AudioHelper helper = audioObj.gameObject.GetComponent<AudioHelper>();
            if (helper == null)
            {
                helper = audioObj.gameObject.AddComponent<AudioHelper>();
            }
            helper.SoundType = AudioHelper.AudioHelperType.Music;

            List<string> removeKey = new List<string>();
            foreach (var heler in audioHelpers)
            {
                if (heler.Value == helper)
                {
                    removeKey.Add(heler.Key);
                    break;
                }
            }
            foreach (var rkey in removeKey)
            {
                audioHelpers.Remove(rkey);
            }
            if (!audioHelpers.ContainsKey(audioClipName))
            {
                audioHelpers.Add(audioClipName, helper);
            }
            return helper;
        }

        /// <summary>
        /// Pauses through PauseAudio by the background clip's name, so it has an effect only while
        /// that name is registered.
        /// </summary>
        public void PaustBackMusic()
        {
            Transform audioObj = transform.Find("BackMusicHelper");
            if (audioObj != null)
            {
                AudioHelper helper = audioObj.gameObject.GetComponent<AudioHelper>();
                PauseAudio(helper.mAudioSource.clip.name);
            }
        }

        public void PaustMusic()
        {
            Transform audioObj = transform.Find("MusicHelper");
            if (audioObj != null)
            {
                // Overflow may have destroyed the helper and left its object.
                AudioHelper helper = audioObj.gameObject.GetComponent<AudioHelper>();
                helper?.Pause();
            }
        }
        /// <summary>
        /// Pauses the MusicHelper first. A name that is already registered returns its helper
        /// unchanged. Otherwise BackMusicHelper is added under the new name while its older keys
        /// remain, so several names can reach it.
        /// </summary>
        private AudioHelper AddBackMusicHelper(string audioClipName)
        {
            PaustMusic();
            if (audioHelpers.ContainsKey(audioClipName))
            {
                return audioHelpers[audioClipName];
            }
            Transform audioObj = transform.Find("BackMusicHelper");
            if (audioObj == null)
            {
                audioObj = (new GameObject("BackMusicHelper")).transform;
            }
            audioObj.transform.parent = transform;
            AudioHelper helper = audioObj.gameObject.GetComponent<AudioHelper>();
            if (helper == null)
            {
                helper = audioObj.gameObject.AddComponent<AudioHelper>();
            }
            helper.SoundType = AudioHelper.AudioHelperType.Music;
            audioHelpers.Add(audioClipName, helper);
            return helper;
        }
        /// <summary>
        /// 播放单个声音
        /// </summary>
        public AudioHelper PlayAudio(string audioClipName)
        {
            // A first play loads the clip asynchronously on a new helper; a repeat replays the
            // existing clip through PlayAgain without reloading.
            var helper = IsExist(audioClipName);
            if (helper == null)
            {
                Overflow(audioClipName);
                helper = AddAudioHelper(audioClipName);
                helper.PlayAudio(audioClipName);
            }
            else
            {
                helper.PlayAgain();
            }

            return helper;
        }
        /// <summary>
        /// 播放单个声音
        /// </summary>
        public AudioHelper PlayAudioServer(string audioClipName)
        {
            var helper = IsExist(audioClipName);
            if (helper == null)
            {
                Overflow(audioClipName);
                helper = AddAudioHelper(audioClipName);
                helper.PlayAudioServer(audioClipName);
            }
            else
            {
                helper.PlayAgain();
            }

            return helper;
        }
        /// <summary>
        /// 播放音乐 背景音乐和非背景分开 每次只能播放一种
        /// </summary>
        public AudioHelper PlayMusic(string audioClipName, bool isBack = false, bool continute = false)
        {
            AudioHelper helper = null;
            if (isBack)
            {
                helper = AddBackMusicHelper(audioClipName);
            }
            else
            {
                helper = AddMusicHelper(audioClipName);
            }
            // With continute set, the track resumes from its paused point if the helper is paused.
            // A fresh play happens when nothing is playing after that.
            if (continute)
            {
                // ah can be null if the name did not end up mapped. A fresh play starts only when
                // nothing is playing after the resume attempt.
                AudioHelper ah = ContinuteAudio(audioClipName);
                if (!ah.IsPlaying)
                {
                    helper.PlayMusic(audioClipName);
                }
            }
            else
            {
                helper.PlayMusic(audioClipName);
            }
            return helper;
        }
        /// <summary>
        /// 播放音乐 背景音乐和非背景分开 每次只能播放一种 从网上加载音乐
        /// </summary>
        public AudioHelper PlayMusicServer(string audioClipName, bool isBack = false, bool continute = false)
        {
            AudioHelper helper = null;
            if (isBack)
            {
                helper = AddBackMusicHelper(audioClipName);
            }
            else
            {
                helper = AddMusicHelper(audioClipName);
            }
            if (continute)
            {
                AudioHelper ah = ContinuteAudio(audioClipName);
                if (!ah.IsPlaying)
                {
                    helper.PlayMusicServer(audioClipName);
                }
            }
            else
            {
                helper.PlayMusicServer(audioClipName);
            }
            return helper;
        }
        /// <summary>
        /// 停止播放单个声音
        /// </summary>
        public AudioHelper StopAudio(string audioClipName)
        {
            // Returns null when the name has no helper.
            AudioHelper helper = IsExist(audioClipName);
            if (helper != null)
            {
                helper.Stop();
            }
            return helper;
        }

        /// <summary>
        /// 暂停播放单个声音
        /// </summary>
        public AudioHelper PauseAudio(string audioClipName)
        {
            AudioHelper helper = IsExist(audioClipName);
            if (helper != null)
            {
                // Only a playing helper is paused, so the halt flag is not set on an idle one.
                if (helper.IsPlaying)
                {
                    helper.Pause();
                }
            }
            return helper;
        }
        /// <summary>
        /// 在暂停的地方开始继续播放声音
        /// </summary>
        public AudioHelper ContinuteAudio(string audioClipName)
        {
            AudioHelper helper = IsExist(audioClipName);
            if (helper != null)
            {
                // Resumes only in the paused-looking state that IsPause reports: a clip loaded,
                // not playing, and before its end.
                if (helper.IsPause)
                {
                    helper.PlayAtferPause();
                }
            }
            return helper;
        }
        internal void Dispose()
        {
        }
        public void Destroy()
        {
        }
    }
}
