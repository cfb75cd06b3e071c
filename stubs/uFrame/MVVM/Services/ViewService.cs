// Stand-in for uFrame.MVVM.Services.ViewService (uFrame MVVM): gives views their view models (by identifier from the container, or created new through the controller of the view model's type) and creates views for view models.
using System;
using System.Collections.Generic;
using System.Linq;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UnityEngine;

namespace uFrame.MVVM.Services
{
    public static class ViewService
    {
        private static readonly Dictionary<Type, Type> ViewTypes = new Dictionary<Type, Type>();
        private static readonly Dictionary<Type, Controller> Controllers = new Dictionary<Type, Controller>();
        private static List<Controller> _controllersSeen = new List<Controller>();

        /// <summary>The view's view model; a view without one gets it from the container or a new one now.</summary>
        public static ViewModel FetchViewModel(ViewBase view)
        {
            if (view.ViewModelObject == null)
            {
                view.ViewModelObject = ResolveViewModel(view);
            }

            return view.ViewModelObject;
        }

        /// <summary>
        /// The view model registered under the view's identifier, or else a new one: created and initialized by the
        /// controller of its type (registered under the identifier), then given the view's inspector values.
        /// </summary>
        public static ViewModel ResolveViewModel(ViewBase view)
        {
            var type = view.ViewModelType;
            var identifier = view.Identifier;
            if (!string.IsNullOrEmpty(identifier))
            {
                var existing = uFrameKernel.Container.Resolve(type, identifier, true) as ViewModel;
                if (existing != null)
                {
                    return existing;
                }
            }

            if (string.IsNullOrEmpty(identifier))
            {
                identifier = Guid.NewGuid().ToString();
            }

            ViewModel viewModel;
            var controller = ControllerFor(type);
            if (controller != null)
            {
                viewModel = controller.Create(identifier);
            }
            else if (!type.IsAbstract)
            {
                viewModel = (ViewModel)uFrameKernel.Container.CreateInstance(type);
                viewModel.Identifier = identifier;
                uFrameKernel.Container.RegisterInstance(type, viewModel, identifier, false);
            }
            else
            {
                return null;
            }

            view.InitializeNewViewModel(viewModel);
            return viewModel;
        }

        /// <summary>The registered controller whose CreateEmpty makes view models of that type.</summary>
        public static Controller ControllerFor(Type viewModelType)
        {
            // Answers are kept while the set of registered controllers stays the same.
            var controllers = uFrameKernel.Container.ResolveAll<Controller>().ToList();
            if (!controllers.SequenceEqual(_controllersSeen))
            {
                _controllersSeen = controllers;
                Controllers.Clear();
            }

            Controller found;
            if (!Controllers.TryGetValue(viewModelType, out found))
            {
                found = FindController(controllers, viewModelType);
                Controllers[viewModelType] = found;
            }

            return found;
        }

        private static Controller FindController(List<Controller> controllers, Type viewModelType)
        {
            var expected = MVVMKernelExtensions.ShortName(viewModelType.Name) + "Controller";
            foreach (var controller in controllers)
            {
                for (var type = controller.GetType(); type != null && type != typeof(Controller); type = type.BaseType)
                {
                    if (type.Name == expected || type.Name == expected + "Base")
                    {
                        return controller;
                    }
                }
            }

            foreach (var controller in controllers)
            {
                ViewModel probe;
                try
                {
                    probe = controller.CreateEmpty();
                }
                catch (Exception)
                {
                    continue;
                }

                if (probe != null && probe.GetType() == viewModelType)
                {
                    return controller;
                }
            }

            return null;
        }

        /// <summary>
        /// Creates a view for the view model under parent: a copy of prefab, or of the Resources prefab named after the
        /// view model ("XViewModel" as "X"), or else a new object with the view class "XView".
        /// </summary>
        public static ViewBase InstantiateView(ViewModel model, GameObject prefab, Transform parent)
        {
            var name = MVVMKernelExtensions.ShortName(model.GetType().Name);
            if (prefab == null)
            {
                prefab = Resources.Load<GameObject>(name);
            }

            GameObject instance;
            if (prefab != null)
            {
                instance = UnityEngine.Object.Instantiate(prefab, parent);
            }
            else
            {
                var viewType = ViewTypeFor(model.GetType());
                if (viewType == null)
                {
                    throw new InvalidOperationException("No view prefab or view class for " + model.GetType().FullName);
                }

                instance = new GameObject(name);
                instance.transform.SetParent(parent, false);
                instance.AddComponent(viewType);
            }

            var view = instance.GetComponent<ViewBase>();
            if (view != null)
            {
                view.ViewModelObject = model;
            }

            return view;
        }

        private static Type ViewTypeFor(Type viewModelType)
        {
            Type viewType;
            if (ViewTypes.TryGetValue(viewModelType, out viewType))
            {
                return viewType;
            }

            var expected = MVVMKernelExtensions.ShortName(viewModelType.Name) + "View";
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try
                {
                    types = assembly.GetTypes();
                }
                catch (System.Reflection.ReflectionTypeLoadException e)
                {
                    types = e.Types.Where(t => t != null).ToArray();
                }

                viewType = types.FirstOrDefault(t => t.Name == expected && typeof(ViewBase).IsAssignableFrom(t) && !t.IsAbstract);
                if (viewType != null)
                {
                    break;
                }
            }

            ViewTypes[viewModelType] = viewType;
            return viewType;
        }
    }
}
