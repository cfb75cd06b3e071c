/*
 * Plays a named clip through AudioManager.Instance when the object it sits on is clicked; a null
 * or empty audioClipName plays nothing. Awake looks up a GameObject named "AudioHelper" and
 * creates one with an AudioHelper component when none is found.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using TaldeTec;

namespace FensaBex.Common
{
    public class SoundPlayOnClick : MonoBehaviour, IPointerClickHandler
    {
        public string audioClipName = "click";

        private AudioHelper _audioHelper;
        private bool _isPlay;

        void Awake()
        {
            GameObject audioHelperObject = GameObject.Find("AudioHelper");
            if (audioHelperObject != null)
            {
                _audioHelper = audioHelperObject.GetComponent<AudioHelper>();
            }
            if (_audioHelper == null)
            {
                GameObject gameObject = new GameObject("AudioHelper");
                _audioHelper = gameObject.AddComponent<AudioHelper>();
            }
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            if (!string.IsNullOrEmpty(audioClipName))
            {
                Play_OnClick(audioClipName);
            }
        }

        /// <summary>
        /// Loads the clip asynchronously through ResourceService, then plays it at the world origin
        /// with a one-shot AudioSource.
        /// </summary>
        async void PlaySound()
        {
            AudioClip audio = await ResourceService.Instance.LoadAudioClipAsync(audioClipName);
            Vector3 pos = Vector3.zero;
            AudioSource.PlayClipAtPoint(audio, pos);
        }

        private void Play_OnClick(string audioClipName)
        {
            AudioManager.Instance.PlayAudio(audioClipName);
        }

        private void AudioCallback()
        {
            _isPlay = false;
        }
    }
}
