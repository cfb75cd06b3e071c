// Stand-in for uFrame.MVVM.Bindings.ViewBindings (uFrame MVVM): the property, command and collection bindings the generated views call; each binding is undone when the view unbinds.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UniRx;
using UnityEngine;

namespace uFrame.MVVM.Bindings
{
    public static class ViewBindings
    {
        /// <summary>
        /// Calls changed with every value set on the property. With onlyWhenChanged, the current value is not passed at
        /// bind time and a set that keeps the value is skipped; otherwise changed also gets the current value at once.
        /// </summary>
        public static IDisposable BindProperty<TBindingType>(this ViewBase view, P<TBindingType> property, Action<TBindingType> changed, bool onlyWhenChanged = true)
        {
            var last = property.Value;
            var subscription = property.Subscribe(value =>
            {
                if (onlyWhenChanged && EqualityComparer<TBindingType>.Default.Equals(last, value))
                {
                    return;
                }

                last = value;
                changed(value);
            });
            view.AddDisposable(subscription);
            if (!onlyWhenChanged)
            {
                changed(property.Value);
            }

            return subscription;
        }

        /// <summary>Calls executed each time the command is sent (after its controller handler).</summary>
        public static IDisposable BindCommandExecuted<TCommand>(this ViewBase view, Signal<TCommand> command, Action<TCommand> executed) where TCommand : IViewModelCommand
        {
            var subscription = command.Subscribe(executed);
            view.AddDisposable(subscription);
            return subscription;
        }

        /// <summary>
        /// Keeps one view per item of the collection under parent (the view itself when null): createView makes it, added
        /// and removed are told. With viewFirst, the views already under parent put their view models into the collection.
        /// </summary>
        public static IDisposable BindToViewCollection<TViewModel>(this ViewBase view, ModelCollection<TViewModel> collection,
            Func<ViewModel, ViewBase> createView, Action<ViewBase> added, Action<ViewBase> removed,
            Transform parent, bool viewFirst = false) where TViewModel : ViewModel
        {
            var container = parent != null ? parent : view.transform;
            var views = new List<ViewBase>();

            Action<ViewModel> add = viewModel =>
            {
                var item = createView(viewModel);
                if (item == null)
                {
                    return;
                }

                if (item.transform.parent != container)
                {
                    item.transform.SetParent(container, false);
                }

                if (item.ViewModelObject == null)
                {
                    item.ViewModelObject = viewModel;
                }

                views.Add(item);
                if (added != null)
                {
                    added(item);
                }
            };

            Action<ViewBase> remove = item =>
            {
                views.Remove(item);
                if (removed != null)
                {
                    removed(item);
                }

                if (item != null)
                {
                    UnityEngine.Object.Destroy(item.gameObject);
                }
            };

            if (viewFirst)
            {
                foreach (var existing in container.GetComponentsInChildren<ViewBase>(true))
                {
                    if (existing == view || existing.transform.parent != container)
                    {
                        continue;
                    }

                    var viewModel = ViewService.FetchViewModel(existing) as TViewModel;
                    if (viewModel != null && !collection.Contains(viewModel))
                    {
                        views.Add(existing);
                        collection.Add(viewModel);
                    }
                }
            }

            foreach (var viewModel in collection)
            {
                if (!views.Exists(v => v != null && v.ViewModelObject == viewModel))
                {
                    add(viewModel);
                }
            }

            NotifyCollectionChangedEventHandler handler = (sender, e) =>
            {
                if (e.Action == NotifyCollectionChangedAction.Reset)
                {
                    foreach (var item in views.ToArray())
                    {
                        remove(item);
                    }

                    return;
                }

                if (e.OldItems != null)
                {
                    foreach (ViewModel viewModel in e.OldItems)
                    {
                        var item = views.Find(v => v != null && v.ViewModelObject == viewModel);
                        if (item != null)
                        {
                            remove(item);
                        }
                    }
                }

                if (e.NewItems != null)
                {
                    foreach (ViewModel viewModel in e.NewItems)
                    {
                        if (!views.Exists(v => v != null && v.ViewModelObject == viewModel))
                        {
                            add(viewModel);
                        }
                    }
                }
            };

            collection.CollectionChanged += handler;
            var subscription = System.Reactive.Disposables.Disposable.Create(() => collection.CollectionChanged -= handler);
            view.AddDisposable(subscription);
            return subscription;
        }

        /// <summary>The component of that type on the object, added when there is none.</summary>
        public static T EnsureComponent<T>(this GameObject gameObject) where T : Component
        {
            var component = gameObject.GetComponent<T>();
            return component != null ? component : gameObject.AddComponent<T>();
        }
    }
}
