// Stand-in for uFrame.MVVM.Views.ViewBase (uFrame MVVM): a view component; once the kernel is loaded it gets its view model (set from outside, found by identifier, or created new through its controller), then runs Bind, the view components' Bind and AfterBind.
using System;
using System.Collections.Generic;
using uFrame.Kernel;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using UnityEngine;

namespace uFrame.MVVM.Views
{
    public class ViewBase : uFrameComponent
    {
        /// <summary>The identifier of the view model to use; empty means DefaultIdentifier, and none at all means a new view model.</summary>
        public string _ViewModelIdentifier;

        private readonly List<IDisposable> _bindings = new List<IDisposable>();
        private ViewModel _viewModel;
        private bool _binding;
        private bool _kernelReady;

        public virtual string DefaultIdentifier
        {
            get { return null; }
        }

        public virtual string Identifier
        {
            get { return string.IsNullOrEmpty(_ViewModelIdentifier) ? DefaultIdentifier : _ViewModelIdentifier; }
        }

        public virtual Type ViewModelType
        {
            get { return typeof(ViewModel); }
        }

        public bool IsBound { get; private set; }

        /// <summary>An event the creator of this view may publish after creating it; null unless set.</summary>
        public ViewCreatedEvent? CreateEventData { get; set; }

        /// <summary>The view model. Setting another one on a bound view unbinds it and binds to the new one.</summary>
        public ViewModel ViewModelObject
        {
            get { return _viewModel; }
            set
            {
                if (ReferenceEquals(_viewModel, value))
                {
                    return;
                }

                if (IsBound)
                {
                    Unbind();
                }

                _viewModel = value;
                if (_kernelReady && _viewModel != null)
                {
                    BindToViewModel();
                }
            }
        }

        public override void KernelLoaded()
        {
            base.KernelLoaded();
            _kernelReady = true;
            if (_viewModel == null)
            {
                _viewModel = ViewService.ResolveViewModel(this);
            }

            if (!IsBound && _viewModel != null)
            {
                BindToViewModel();
            }
        }

        /// <summary>Copies the view's inspector values into a view model the view created.</summary>
        protected virtual void InitializeViewModel(ViewModel model)
        {
        }

        internal void InitializeNewViewModel(ViewModel model)
        {
            InitializeViewModel(model);
        }

        /// <summary>The generated views override this to bind their properties, collections and commands.</summary>
        public virtual void Bind()
        {
        }

        public virtual void AfterBind()
        {
        }

        public virtual void Unbind()
        {
            foreach (var component in GetComponents<ViewComponent>())
            {
                component.Unbind(this);
            }

            foreach (var binding in _bindings.ToArray())
            {
                binding.Dispose();
            }

            _bindings.Clear();
            IsBound = false;
        }

        private void BindToViewModel()
        {
            _binding = true;
            try
            {
                Bind();
                foreach (var component in GetComponents<ViewComponent>())
                {
                    component.View = this;
                    component.Bind(this);
                }

                IsBound = true;
                AfterBind();
            }
            finally
            {
                _binding = false;
            }
        }

        /// <summary>A binding made while binding is undone on Unbind; any other subscription lives as long as the view.</summary>
        public override void AddDisposable(IDisposable disposable)
        {
            if (_binding)
            {
                _bindings.Add(disposable);
            }
            else
            {
                base.AddDisposable(disposable);
            }
        }

        /// <summary>Creates the view for a view model (from the prefab named after it, or a new object with the matching view class) under this view.</summary>
        public ViewBase InstantiateView(ViewModel model)
        {
            return ViewService.InstantiateView(model, null, transform);
        }

        public ViewBase InstantiateView(GameObject prefab, ViewModel model)
        {
            return ViewService.InstantiateView(model, prefab, transform);
        }

        // The binding helpers called on the view itself with the view as first argument, as some generated views do.
        public IDisposable BindProperty<TBindingType>(ViewBase view, P<TBindingType> property, Action<TBindingType> changed, bool onlyWhenChanged = true)
        {
            return ViewBindings.BindProperty(view, property, changed, onlyWhenChanged);
        }

        public IDisposable BindToViewCollection<TViewModel>(ViewBase view, ModelCollection<TViewModel> collection, Func<ViewModel, ViewBase> createView,
            Action<ViewBase> added, Action<ViewBase> removed, Transform parent, bool viewFirst = false) where TViewModel : ViewModel
        {
            return ViewBindings.BindToViewCollection(view, collection, createView, added, removed, parent, viewFirst);
        }

        public IDisposable BindTextToProperty<T>(ViewBase view, UnityEngine.UI.Text text, P<T> property)
        {
            return UGUIExtensions.BindTextToProperty(view, text, property);
        }

        public IDisposable BindToggleToProperty(ViewBase view, UnityEngine.UI.Toggle toggle, P<bool> property)
        {
            return UGUIExtensions.BindToggleToProperty(view, toggle, property);
        }

        protected override void OnDestroy()
        {
            if (IsBound)
            {
                Unbind();
            }

            base.OnDestroy();
        }
    }

    /// <summary>The event a view can carry in CreateEventData.</summary>
    public struct ViewCreatedEvent
    {
        public ViewBase View;
        public ViewModel ViewModel;
    }
}
