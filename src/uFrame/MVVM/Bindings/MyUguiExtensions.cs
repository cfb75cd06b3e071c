/*
 * Extension methods that make a view send a new command, with its view model as Sender, to a
 * Signal whenever a target GameObject is clicked or pressed.
 */
using System;
using Assets.Scripts.Bindings;
using FensaBex.Common;
using UniRx;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using uFrame.MVVM.Views;
using uFrame.Kernel;

namespace uFrame.MVVM.Bindings
{
    public static class MyUguiExtensions
    {

        public static IDisposable BindGameObjectToCommand<TSignalType>(this ViewBase viewBase, GameObject target, Signal<TSignalType> command)
            where TSignalType : IViewModelCommand, new()
        {
            // Each click builds a fresh command, and the subscription is disposed together with
            // the view.
            var cachedDisposable = EventTriggerListener.Get(target).AsObservableOfClick()
                .Subscribe(_ =>
                {
                    var cmd = new TSignalType
                    {
                        Sender = viewBase.ViewModelObject
                    };
                    command.OnNext(cmd);
                })
                .DisposeWith(viewBase);

            return cachedDisposable;
        }

        public static IDisposable BindGameObjectPressToCommand<TSignalType>(this ViewBase viewBase, GameObject target, Signal<TSignalType> command)
            where TSignalType : IViewModelCommand, new()
        {

            // The callback is assigned, so it replaces any press callback set earlier on this
            // listener, and nothing is subscribed that could be disposed.
            PressEventTriggerListener.Get(target).OnPressCallback = go =>
                {
                    var cmd = new TSignalType
                    {
                        Sender = viewBase.ViewModelObject
                    };
                    command.OnNext(cmd);
                };
            // Callers receive null rather than a disposable; the binding is undone only by
            // replacing the callback.
            return null;
        }

        public static IDisposable BindGameObjectPointPressToCommand<TSignalType>(this ViewBase viewBase, GameObject target, Signal<TSignalType> command)
            where TSignalType : IViewModelCommand, new()
        {

            // Same pattern as the press binding, applied to the separate point-press callback.
            PressEventTriggerListener.Get(target).OnPointPressCallback = go =>
            {
                var cmd = new TSignalType
                {
                    Sender = viewBase.ViewModelObject
                };
                command.OnNext(cmd);
            };
            return null;
        }

    }
}
