// Stand-in for uFrame.Kernel.SceneLoader<T> (uFrame MVVM): a component under the kernel with the load and unload coroutines for one scene type.
using System;
using System.Collections;
using UnityEngine;

namespace uFrame.Kernel
{
    public interface ISceneLoader
    {
        Type SceneType { get; }
        IEnumerator Load(Scene scene, Action<float, string> progressDelegate);
        IEnumerator Unload(Scene scene, Action<float, string> progressDelegate);
    }

    public abstract class SceneLoader<T> : MonoBehaviour, ISceneLoader where T : Scene
    {
        public virtual Type SceneType
        {
            get { return typeof(T); }
        }

        protected virtual IEnumerator LoadScene(T scene, Action<float, string> progressDelegate)
        {
            yield break;
        }

        protected virtual IEnumerator UnloadScene(T scene, Action<float, string> progressDelegate)
        {
            yield break;
        }

        public IEnumerator Load(Scene scene, Action<float, string> progressDelegate)
        {
            return LoadScene((T)scene, progressDelegate);
        }

        public IEnumerator Unload(Scene scene, Action<float, string> progressDelegate)
        {
            return UnloadScene((T)scene, progressDelegate);
        }
    }
}
