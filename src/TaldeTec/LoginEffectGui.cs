/*
 * Drives the login intro as a chain of Animator clips and server music tracks. Init must run
 * first, since it fills the image-effect object and the animator that every other method uses
 * without null checks. OpenAnimation plays the opening clip, waits for its length, then loops an
 * idle clip and turns on clicks on the image effect. A click runs the ball sequence, and after a
 * fixed delay EndAnimation loops the closing clip's music and EndAction is called.
 */
using System;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using uFrame.Kernel;
using UnityEngine;

namespace TaldeTec
{
    /// <summary>
    /// Plays the login intro animation and its music.
    /// </summary>
    public class LoginEffectGui : uFrameComponent
    {
        private GameObject _imageEffect;
        private Animator _animator;

        /// <summary>
        /// Called once the ball sequence reaches its end; if it is left null, the sequence just
        /// stops after EndAnimation.
        /// </summary>
        public Action EndAction;

        public override void KernelLoading()
        {
           
            base.KernelLoading();
        }

        protected override void Start()
        {
            base.Start();
        }

        /// <summary>
        /// Resolves children by key through the GameObjectRef on this object and shows the image
        /// effect.
        /// </summary>
        public void Init()
        {
            GameObjectRef gameObjectRef = GetComponent<GameObjectRef>();
            CameraHelper.Instance.LoginEffectCamera.depth = 3;

            _imageEffect = gameObjectRef["ImageEffect"];
            _animator = gameObjectRef["kaichang"].GetComponent<Animator>();
            _imageEffect.SetActive(true);
        }

        /// <summary>
        /// Same clip and track as EndAnimation, but the music does not loop and clicks are turned
        /// off.
        /// </summary>
        public void CircleAnimation()
        {
            _imageEffect.transform.GetComponent<ClickObject>().enabled = false;
            _animator.Play("kaichang_6");
            AudioManager.Instance.PlayMusicServer(@"StartUp/Start4.mp3", false, false);
        }
        public void OpenAnimation()
        {
            // Clicks stay off until the opening clip ends, but the handler is attached now so the
            // first click after the delay starts the ball sequence.
            _imageEffect.transform.GetComponent<ClickObject>().enabled = false;
            _imageEffect.transform.GetComponent<ClickObject>().ClickDownCallBack += LoadingAnimation;
            _animator.Play("kaichang_1");
            // Delay length comes from the controller's clip with this name; if none matches, time
            // stays 0, and if several match, the last one wins.
            float time = 0;
            var clips = _animator.runtimeAnimatorController.animationClips;
            foreach (var clip in clips)
            {
                if (clip.name == "kaichang_1")
                {
                    time = clip.length;
                }
            }
            AudioManager.Instance.PlayMusicServer(@"StartUp/Start1.mp3", false, false);
            // After the opening clip: idle clip, looping Start2 music, and clicks are allowed
            // again.
            Tools.Delay(time,()=> {
                _animator.Play("kaichang_2");
                var audioHelper=AudioManager.Instance.PlayMusicServer(@"StartUp/Start2.mp3",false,false);
                audioHelper.mAudioSource.loop = true;
                _imageEffect.transform.GetComponent<ClickObject>().enabled = true;

            },gameObject);
        }

        /// <summary>
        /// Ends the sequence with Start4 looping, unlike CircleAnimation.
        /// </summary>
        public void EndAnimation()
        {
            _animator.Play("kaichang_6");
            var audioHelper = AudioManager.Instance.PlayMusicServer(@"StartUp/Start4.mp3", false, false);
            audioHelper.mAudioSource.loop = true;
        }
        public void LoadMainAnimation()
        {
            _animator.Play("kaichang_7");
        }

        #region Callback Methods

        /// <summary>
        /// Matches the string signature of ClickDownCallBack.
        /// </summary>
        public void LoadingAnimation(string name)
        {
            OnClickDownBoll(name);
        }
        /// <summary>
        /// 小球动画事件
        /// </summary>
        /// <param name="name"></param>
        private void OnClickDownBoll(string name)
        {
            // Detaching and disabling first means a further click cannot start this sequence again
            // until OpenAnimation attaches the handler once more.
            _imageEffect.transform.GetComponent<ClickObject>().ClickDownCallBack -= LoadingAnimation;
            _imageEffect.transform.GetComponent<ClickObject>().enabled = false;
            _animator.Play("kaichang_3");
            AudioManager.Instance.PlayMusicServer(@"StartUp/Start3.mp3", false, false);
            // The 4.6 s wait is fixed here and is not read from the clip length as OpenAnimation
            // does.
            Tools.Delay(4.6f,BollAnima,gameObject);

        }

        private void BollAnima()
        {
            EndAnimation();
           
            if (EndAction == null) return;
            EndAction();
        }

        #endregion
    }
}
