// Stand-in for uFrame.Kernel.uFrameKernel (uFrame MVVM): the kernel MonoBehaviour that loads the system loaders under it, registers, injects, sets up and loads the services, then announces KernelLoadedEvent.
using System;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;
using UnityEngine;

namespace uFrame.Kernel
{
    public class uFrameKernel : MonoBehaviour
    {
        private static IUFrameContainer _container;
        private static IEventAggregator _eventAggregator;
        private readonly List<ISystemService> _services = new List<ISystemService>();

        public static uFrameKernel Instance { get; private set; }

        public static bool IsKernelLoaded { get; private set; }

        public static IUFrameContainer Container
        {
            get
            {
                if (_container == null)
                {
                    _container = new UFrameContainer();
                    _container.RegisterInstance<IEventAggregator>(EventAggregator, null, false);
                }

                return _container;
            }
            set { _container = value; }
        }

        public static IEventAggregator EventAggregator
        {
            get
            {
                if (_eventAggregator == null)
                {
                    _eventAggregator = new EventAggregator();
                }

                return _eventAggregator;
            }
            set { _eventAggregator = value; }
        }

        /// <summary>The services in registration order.</summary>
        public List<ISystemService> Services
        {
            get { return _services; }
        }

        /// <summary>Forgets the static kernel state, so a fresh kernel can load (tests run several apps in one process).</summary>
        public static void DestroyKernel()
        {
            Instance = null;
            IsKernelLoaded = false;
            _container = null;
            _eventAggregator = null;
        }

        protected virtual void Awake()
        {
            if (Instance != null && Instance != this)
            {
                Destroy(gameObject);
                return;
            }

            Instance = this;
            DontDestroyOnLoad(gameObject);
        }

        protected virtual void Start()
        {
            if (Instance != this || IsKernelLoaded)
            {
                return;
            }

            Container.RegisterInstance<uFrameKernel>(this, null, false);
            Container.RegisterInstance<IEventAggregator>(EventAggregator, null, false);

            // The service components first, so that the loaders can already resolve them.
            foreach (var service in GetComponentsInChildren<SystemServiceMonoBehavior>(true))
            {
                RegisterService(service);
            }

            var loaders = GetComponentsInChildren<SystemLoader>(true);
            foreach (var loader in loaders)
            {
                Container.RegisterInstance<SystemLoader>(loader, loader.GetType().Name, false);
                Run(loader.Load);
            }

            if (ServiceOf<SceneManagementService>() == null)
            {
                RegisterService(new SceneManagementService());
            }

            // The loaders' services are set up before the service components, which read them (SettingService first).
            var components = _services.OfType<SystemServiceMonoBehavior>().ToList();
            _services.RemoveAll(s => s is SystemServiceMonoBehavior);
            _services.AddRange(components);

            foreach (var loader in loaders)
            {
                Container.Inject(loader);
            }

            foreach (var service in _services.ToArray())
            {
                Container.Inject(service);
            }

            foreach (var service in _services.ToArray())
            {
                Run(service.Setup);
            }

            foreach (var service in _services.ToArray())
            {
                Run(service.Loaded);
            }

            IsKernelLoaded = true;
            Publish(new KernelLoadedEvent { Kernel = this });
        }

        // A failing loader or service is logged, as Unity logs a failing script, and the kernel still loads.
        private static void Run(Action step)
        {
            try
            {
                step();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }

        protected virtual void OnDestroy()
        {
            if (Instance == this)
            {
                DestroyKernel();
            }
        }

        /// <summary>Adds a service (once) to the kernel's list and registers it under ISystemService and its own type.</summary>
        internal void RegisterService(ISystemService service)
        {
            if (service == null || _services.Contains(service))
            {
                return;
            }

            _services.Add(service);
            Container.RegisterInstance<ISystemService>(service, service.GetType().Name, false);
            Container.RegisterInstance(service.GetType(), service, null, false);
        }

        private ISystemService ServiceOf<T>()
        {
            return _services.Find(s => s is T);
        }

        public void Publish<TEvent>(TEvent evt)
        {
            EventAggregator.Publish(evt);
        }

        public IObservable<TEvent> OnEvent<TEvent>()
        {
            return EventAggregator.GetEvent<TEvent>();
        }
    }
}
