// Stand-in for uFrame.Kernel.Scene (uFrame MVVM): the root component of a Unity scene; when it awakes (once the kernel is loaded, loading the kernel scene first if there is no kernel) it asks for its scene loader to run.
using System;
using UniRx;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace uFrame.Kernel
{
    public class Scene : MonoBehaviour
    {
        [SerializeField]
        private string _KernelScene;

        [SerializeField]
        private string _SceneName;

        protected object _SettingsObject;

        private IDisposable _kernelWait;

        /// <summary>The kernel scene loaded when this scene starts without a kernel.</summary>
        public virtual string DefaultKernelScene
        {
            get { return null; }
        }

        public virtual string KernelScene
        {
            get { return string.IsNullOrEmpty(_KernelScene) ? DefaultKernelScene : _KernelScene; }
        }

        /// <summary>The name LoadSceneCommand/UnloadSceneCommand use for this scene: the serialized name, or the class name.</summary>
        public virtual string Name
        {
            get { return string.IsNullOrEmpty(_SceneName) ? GetType().Name : _SceneName; }
            set { _SceneName = value; }
        }

        public virtual object SettingsObject
        {
            get { return _SettingsObject; }
            set { _SettingsObject = value; }
        }

        protected virtual void Start()
        {
            if (uFrameKernel.IsKernelLoaded)
            {
                Announce();
                return;
            }

            _kernelWait = uFrameKernel.EventAggregator.GetEvent<KernelLoadedEvent>().Subscribe(_ => Announce());
            if (uFrameKernel.Instance == null && !string.IsNullOrEmpty(KernelScene))
            {
                SceneManager.LoadScene(KernelScene, LoadSceneMode.Additive);
            }
        }

        private void Announce()
        {
            if (_kernelWait != null)
            {
                _kernelWait.Dispose();
                _kernelWait = null;
            }

            uFrameKernel.EventAggregator.Publish(new SceneAwakeEvent { Scene = this });
        }

        protected virtual void OnDestroy()
        {
            if (_kernelWait != null)
            {
                _kernelWait.Dispose();
                _kernelWait = null;
            }
        }
    }
}
