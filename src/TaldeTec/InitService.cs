/*
 * Sets up app-wide startup and moves the app between its Startup, CheckForUpdates and Main scenes
 * in response to kernel events. Awake sets display settings, and Loaded starts a coroutine that
 * initializes crash reporting and DOTween. StartupCompleteEvent leads to CheckForUpdates,
 * CheckForUpdatesCompleteEvent leads to Main, and ResetStartupEvent leads from CheckForUpdates
 * back to Startup.
 */
using System;
using UnityEngine;
using UniRx;
using uFrame.IOC;
using uFrame.Kernel;
using DG.Tweening;
using System.Collections;
namespace TaldeTec
{
    public class InitService : InitServiceBase
    {
        public void Awake()
        {
            // Caps rendering at 40 frames per second.
            Application.targetFrameRate = 40;
            // Keeps the screen from dimming or locking while the app runs.
            Screen.sleepTimeout = SleepTimeout.NeverSleep;
        }

        public override void Setup()
        {
            base.Setup();

            // The subscriptions are made in Setup, so scene changes react to events published
            // after service setup.
            this.OnEvent<ResetStartupEvent>().Subscribe(_ => ToStartUp());
            this.OnEvent<StartupCompleteEvent>().Subscribe(_ => ToCheckForUpdatesScene());
            this.OnEvent<CheckForUpdatesCompleteEvent>().Subscribe(_ => ToMainScene());

        }


        public override void Loaded()
        {
            base.Loaded();
            StartCoroutine(Init());
        }

        IEnumerator Init()
        {
            InitBugly();
            // Waits one frame after crash-reporting setup before DOTween is initialized.
            yield return  null;
            DOTween.Init();
            // Tweens that set no ease of their own use linear easing.
            DOTween.defaultEaseType = Ease.Linear;
        }
        void InitBugly()
        {
            BuglyAgent.ConfigDebugMode(false);
            BuglyAgent.InitWithAppId("YOUR_BUGLY_APP_ID");
            BuglyAgent.EnableExceptionHandler();
        }
        void ToCheckForUpdatesScene()
        {
            this.Publish(new UnloadSceneCommand() { SceneName = "Startup" });
            this.Publish(new LoadSceneCommand() { SceneName = "CheckForUpdates" });

        }
        void ToMainScene()
        {
            this.Publish(new UnloadSceneCommand() { SceneName = "CheckForUpdates" });
            
            // Main is loaded through ResourceService rather than a LoadSceneCommand, with no
            // completion callback.
            ResourceService.Instance.LoadSceneAsync("Main", null);

        }
        void ToStartUp()
        {
            this.Publish(new UnloadSceneCommand() { SceneName = "CheckForUpdates" });
            ResourceService.Instance.LoadSceneAsync("Startup", null);

        }


    }
}
