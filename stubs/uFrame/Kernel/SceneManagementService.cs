// Stand-in for uFrame's scene management service (uFrame MVVM): loads scenes on LoadSceneCommand, runs a scene's loader when the scene awakes, and unloads on UnloadSceneCommand.
using System;
using System.Collections;
using System.Collections.Generic;
using UniRx;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace uFrame.Kernel
{
    public class SceneManagementService : SystemService
    {
        private readonly List<Scene> _loadedScenes = new List<Scene>();
        private readonly Dictionary<string, object> _pendingSettings = new Dictionary<string, object>();

        public override void Setup()
        {
            base.Setup();
            AddDisposable(OnEvent<LoadSceneCommand>().Subscribe(LoadScene));
            AddDisposable(OnEvent<UnloadSceneCommand>().Subscribe(UnloadScene));
            AddDisposable(OnEvent<SceneAwakeEvent>().Subscribe(e => SceneAwake(e.Scene)));
        }

        public void LoadScene(LoadSceneCommand command)
        {
            if (command == null || string.IsNullOrEmpty(command.SceneName))
            {
                return;
            }

            if (command.Settings != null)
            {
                _pendingSettings[command.SceneName] = command.Settings;
            }

            SceneManager.LoadSceneAsync(command.SceneName, LoadSceneMode.Additive);
        }

        public void UnloadScene(UnloadSceneCommand command)
        {
            if (command == null)
            {
                return;
            }

            _loadedScenes.RemoveAll(s => s == null);
            var scene = _loadedScenes.Find(s => s.Name == command.SceneName);
            if (scene == null)
            {
                // A Unity scene without a uFrame scene root just goes.
                SceneManager.UnloadSceneAsync(command.SceneName);
                return;
            }

            _loadedScenes.Remove(scene);
            uFrameKernel.Instance.StartCoroutine(Unload(scene));
        }

        private void SceneAwake(Scene scene)
        {
            _loadedScenes.RemoveAll(s => s == null);
            if (scene == null || _loadedScenes.Contains(scene))
            {
                return;
            }

            _loadedScenes.Add(scene);
            object settings;
            if (_pendingSettings.TryGetValue(scene.Name, out settings))
            {
                _pendingSettings.Remove(scene.Name);
                scene.SettingsObject = settings;
            }

            var loader = LoaderFor(scene);
            if (loader != null)
            {
                // Progress reports from the scene loader are discarded in this stub, whereas
                // uFrame's scene management service publishes them as SceneLoaderEvent updates
                // while a scene loads.
                uFrameKernel.Instance.StartCoroutine(loader.Load(scene, (progress, message) => { }));
            }
        }

        private IEnumerator Unload(Scene scene)
        {
            var loader = LoaderFor(scene);
            if (loader != null)
            {
                yield return uFrameKernel.Instance.StartCoroutine(loader.Unload(scene, (progress, message) => { }));
            }

            // The Unity scene of that name goes with all its objects; a scene root that is not one is destroyed alone.
            if (scene != null && SceneManager.UnloadSceneAsync(scene.Name) == null)
            {
                UnityEngine.Object.Destroy(scene.gameObject);
            }
        }

        private static ISceneLoader LoaderFor(Scene scene)
        {
            if (uFrameKernel.Instance == null)
            {
                return null;
            }

            foreach (var behaviour in uFrameKernel.Instance.GetComponentsInChildren<MonoBehaviour>(true))
            {
                var loader = behaviour as ISceneLoader;
                if (loader != null && loader.SceneType.IsInstanceOfType(scene))
                {
                    return loader;
                }
            }

            return null;
        }
    }
}
